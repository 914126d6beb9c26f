/*
 * Runs the energy refill panel. UpdateEnergyStats writes the minutes until the next refill and
 * shows or hides the refill button from EnergyManager's values. OnEnergyRefillPressed starts a
 * purchase offer while energy is below full. OnCancel closes the panel and animates back whichever
 * menu screen the MainMenuManager flags point to.
 */
using UnityEngine;
using UnityEngine.UI;


public class GetMoreEnergyScript : MonoBehaviour {

	public AudioSource energyRefillSound;
	public IAPScreenManager inapp;
	public Text energyTime;
	public Text energyFillText;
	public GameObject energyFillButton;
	 

	public bool canRefill = false;
	// Use this for initialization

	void Start () {
		// Registers this panel's tween only when none is set, so an earlier registration is kept.
		if(MainMenuManager.Instance.Energy == null)
			MainMenuManager.Instance.Energy = GetComponent<AnimateTweenUsingPositionArray> ();
	}

	public void UpdateEnergyStats()
	{
		// The cast truncates and one is added, so 125 seconds shows 3 and 0 seconds shows 1.
		int RemainingMinutes = (int)(EnergyManager.RemainingSeconds / 60f) + 1;

		energyTime.text =  RemainingMinutes.ToString () ;

		energyFillButton.SetActive(EnergyManager.EnergyValue < 10f);

		// This is an exact comparison: above 10 the button hides but the text and time are not
		// replaced.
		if(EnergyManager.EnergyValue == 10f)
        {
            energyFillText.text = "YOUR ENERGY IS CURRENTLY FULL";
            energyTime.text = " ";
        }
	}

	// Update is called once per frame
	void Update () {
	}
	public void OnCancel()
	{
		// The play-button flag is checked before the episode flag, so it wins when both are set.
		if (MainMenuManager.Instance.isPlayButtonPressed) {
			MainMenuManager.Instance.BackButton.InAnimation();
			MainMenuManager.Instance.LevelsEpisode.InAnimation();
			MainMenuManager.Instance.LevelScreenBottomBar.InAnimation();
		} else if (MainMenuManager.Instance.isEpisodeButtonPressed) {
			MainMenuManager.Instance.BackButton.InAnimation();
			MainMenuManager.Instance.LevelModes.InAnimation();
			MainMenuManager.Instance.LevelScreenBottomBar.InAnimation();
		} 
		else
		{
			MainMenuManager.Instance.MainMenuBottomBar.InAnimation();
            MainMenuManager.Instance.showTapdaqAd();
        }
		// The energy bar refresh and the panel animations below run on every path.
		MainMenuManager.Instance.TopBar.gameObject.GetComponent<TopBarScript>().setEnergyBar();
		MainMenuManager.Instance.TopBar.InAnimation();
		MainMenuManager.Instance.Energy.OutAnimation();
		MainMenuManager.Instance.playClickSound();
	}

	public void OnEnergyRefillPressed()
	{
		if(EnergyManager.EnergyPercentage < 1f)
		{
			inapp.Offer1Selected();
			MainMenuManager.Instance.playClickSound();
		}
		else
		{
			OnCancel();
		}
	}
	

}
