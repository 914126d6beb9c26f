/*
 * Flags whether a person tagged Enemy is really a civilian.
 */
using UnityEngine;

public class EnemiesType : MonoBehaviour {

	public bool isCivilian;
}
