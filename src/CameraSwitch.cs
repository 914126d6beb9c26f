/*
 * Switches to first-person view by deactivating the third-person camera object and activating the
 * first-person one.
 */
using UnityEngine;

public class CameraSwitch : MonoBehaviour {

	public GameObject thirdPersonCamera;
	public GameObject firstPersonCamera;

	public void SwitchTo1stPersonView(){
		thirdPersonCamera.SetActive(false);
		firstPersonCamera.SetActive(true);
	}
}
