/*
 * Holds health, starting at 100; FireController lowers it and KillEnemyRange sets it to zero.
 */
using UnityEngine;

public class HealthController : MonoBehaviour {

	public float health = 100f;
}
