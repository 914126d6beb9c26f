/*
 * Holds tutorial state: a shared climb step, a lion flag and a black screen object.
 */
using UnityEngine;

public class tutorialScripts : MonoBehaviour {

	public static int climbStep;
	public static bool isLion;
	public GameObject blackScreen;
}
