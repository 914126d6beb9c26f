/*
 * Fires at most once per fireRate seconds, taking damage off the health of the nearest
 * Enemy-tagged object within range. Delay starts that cooldown without firing.
 */
using UnityEngine;

public class FireController : MonoBehaviour {

	public AudioSource shotSound;
	public float fireRate = 0.5f;
	public float range = 30f;
	public float damage = 25f;
	float nextShotTime;

	public void Delay(){
		nextShotTime = Time.time + fireRate;
	}

	public void fireBullets(){
		if (Time.time < nextShotTime) {
			return;
		}
		nextShotTime = Time.time + fireRate;
		shotSound.Play();
		GameObject target = null;
		float nearest = range;
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY)) {
			float distance = Vector3.Distance(enemy.transform.position, transform.position);
			if (distance < nearest) {
				nearest = distance;
				target = enemy;
			}
		}
		if (target != null) {
			// The target must have a HealthController, or this line throws.
			target.GetComponent<HealthController>().health -= damage;
		}
	}
}
