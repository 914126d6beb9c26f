/*
 * Runs the main menu: it publishes itself as Instance, plays the button sound, slides from the
 * mode panel to the episode's levels panel and shows an interstitial ad.
 */
using UnityEngine;

public class MainMenuManager : MonoBehaviour {

	public static MainMenuManager Instance;
	public AnimateTweenUsingPositionArray LevelModes;
	public AnimateTweenUsingPositionArray Energy;
	public AnimateTweenUsingPositionArray BackButton;
	public AnimateTweenUsingPositionArray LevelsEpisode;
	public AnimateTweenUsingPositionArray LevelScreenBottomBar;
	public AnimateTweenUsingPositionArray MainMenuBottomBar;
	public AnimateTweenUsingPositionArray TopBar;
	public bool isPlayButtonPressed;
	public bool isEpisodeButtonPressed;

	void Awake () {
		// Set in Awake, so Instance stays unset until a frame has run after the menu is built.
		Instance = this;
	}

	public void playClickSound(){
		SoundManager.GetInstance().Play(SoundManager.Sound.ButtonPress);
	}

	public void OnEpisode(int EpNum){
		LevelModes.OutAnimation();
		LevelsEpisode.InAnimation();
	}

	public void showTapdaqAd(){
		Tapdaq.AdManager.ShowInterstitial("MainMenu");
	}
}
