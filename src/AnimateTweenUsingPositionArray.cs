/*
 * Activates the object and slides it to positions[1] to show it, or slides it to positions[0] to
 * hide it, over animationTime seconds.
 */
using UnityEngine;

public class AnimateTweenUsingPositionArray : MonoBehaviour {

	public Vector3[] positions;
	public float animationTime = 0.5f;

	public void InAnimation(){
		gameObject.SetActive(true);
		LeanTween.moveLocal(gameObject, positions[1], animationTime);
	}

	public void OutAnimation(){
		LeanTween.moveLocal(gameObject, positions[0], animationTime);
	}
}
