/*
 * A coroutine that counts the timer text down from timerSeconds once per second and ends on "0";
 * it must be run with StartCoroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class HudScript : MonoBehaviour {

	public Text timerText;
	public int timerSeconds = 60;

	public IEnumerator startTimer(){
		for (int seconds = timerSeconds; seconds > 0; seconds--) {
			timerText.text = seconds.ToString();
			yield return new WaitForSeconds(1);
		}
		timerText.text = "0";
	}
}
