/*
 * Moves through patrolPoints in order at speed units per second, heads for the next point once
 * within 0.1 units of the current one, and loops back to the first after the last.
 */
using UnityEngine;

public class EnemyPetrol : MonoBehaviour {

	public Transform[] patrolPoints;
	public float speed = 1.5f;
	int currentPoint;

	void Update () {
		Vector3 target = patrolPoints[currentPoint].position;
		transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		if (Vector3.Distance(transform.position, target) < 0.1f) {
			currentPoint = (currentPoint + 1) % patrolPoints.Length;
		}
	}
}
