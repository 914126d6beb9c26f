/*
 * Shows or hides the flame object to turn the thrower on and off.
 */
using UnityEngine;

public class Firethrow : MonoBehaviour {

	public GameObject flame;

	public void throwFire(){
		flame.SetActive(true);
	}

	public void stopFire(){
		flame.SetActive(false);
	}
}
