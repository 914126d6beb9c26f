/*
 * Tracks a living enemy close enough for a melee kill, and kills it on request.
 */
using UnityEngine;

public class KillEnemyRange : MonoBehaviour {

	public const int STRANGLED = 1;
	public GameObject EnemyInKillRange;
	public float range = 1.5f;

	void Update () {
		// Recomputed every frame. When several enemies qualify, the last one in search order wins,
		// not the nearest.
		EnemyInKillRange = null;
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY)) {
			if (enemy.GetComponent<HealthController>().health > 0 && Vector3.Distance(enemy.transform.position, transform.position) < range) {
				EnemyInKillRange = enemy;
			}
		}
	}

	public void KillEnemy(int killType){
		// Needs an enemy in range. The Animator's deathType is set to killType, for example
		// STRANGLED.
		EnemyInKillRange.GetComponent<HealthController>().health = 0;
		EnemyInKillRange.GetComponent<Animator>().SetInteger("deathType", killType);
		EnemyInKillRange = null;
	}
}
