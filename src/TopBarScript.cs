/*
 * Copies the current energy count into the top bar's text.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopBarScript : MonoBehaviour {

	public Text energyText;

	public void setEnergyBar(){
		energyText.text = EnergyManager.EnergyValue.ToString();
	}
}
