/*
 * Holds a flag saying whether this weapon belongs to the player.
 */
using UnityEngine;

public class WeaponCollisionCheck : MonoBehaviour {

	public bool isPlayer;

	public void SetIsPlayer(bool value){
		isPlayer = value;
	}
}
