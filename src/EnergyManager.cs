/*
 * Regains one energy every 600 seconds while below the cap of 10, and time left over carries into
 * the next wait. EnergyPercentage turns 7 into 0.7.
 */
using UnityEngine;

public class EnergyManager : MonoBehaviour {

	public static int EnergyValue = 10;
	public static float RemainingSeconds = 600f;

	public static float EnergyPercentage {
		get { return EnergyValue / 10f; }
	}

	void Update () {
		if (EnergyValue < 10) {
			RemainingSeconds -= Time.deltaTime;
			if (RemainingSeconds <= 0) {
				EnergyValue += 1;
				RemainingSeconds += 600f;
			}
		}
	}
}
