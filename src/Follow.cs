/*
 * Keeps this object at the offset from target measured in Start, moving it only while State is
 * ENABLED.
 */
using UnityEngine;

public class Follow : MonoBehaviour {

	public enum ObjecState {
		ENABLED,
		DISABLED
	}

	public ObjecState State;
	public Transform target;
	Vector3 offset;

	void Start () {
		offset = transform.position - target.position;
	}

	void Update () {
		if (State == ObjecState.ENABLED) {
			transform.position = target.position + offset;
		}
	}
}
