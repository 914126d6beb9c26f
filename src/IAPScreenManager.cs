/*
 * Refills energy to the full 10 when the energy purchase succeeds.
 */
using UnityEngine;

public class IAPScreenManager : MonoBehaviour {

	public void Offer1Selected(){
		if (Store.Purchase("energy_refill")) {
			EnergyManager.EnergyValue = 10;
		}
	}
}
