/*
 * Freezes a character by disabling its navigation agent and its Animator.
 */
using UnityEngine;

public class AIController : MonoBehaviour {

	public void freeze(){
		GetComponent<NavMeshAgent>().enabled = false;
		GetComponent<Animator>().enabled = false;
	}
}
