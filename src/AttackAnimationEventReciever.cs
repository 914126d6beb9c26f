/*
 * Switches the player's hand objects: enableComponent activates only the one at the given index
 * (none if out of range), and the other two methods hide slots 0 and 1.
 */
using UnityEngine;

public class AttackAnimationEventReciever : MonoBehaviour {

	public WeaponCollisionCheck weapon;
	public GameObject[] playerHandComponents;

	public void enableComponent(int index){
		for (int i = 0; i < playerHandComponents.Length; i++) {
			playerHandComponents[i].SetActive(i == index);
		}
	}

	public void disable_fire_exting_E(){
		playerHandComponents[0].SetActive(false);
	}

	public void disable_fire_hose_E(){
		playerHandComponents[1].SetActive(false);
	}
}
