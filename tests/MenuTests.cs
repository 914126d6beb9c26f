/*
 * Tests for the main menu. They cover episode locking by the saved LATEST_LEVEL, the level list an
 * episode opens, energy regain and refill, the panel shown after a refill, the gun store tutorial,
 * the tutorial preference flags and the sound manager. Most tests load the menu, call its handlers
 * and check texts, interactable flags and panel positions after short Waits. Store.Purchase
 * answers false unless a test calls AnswerPaidForTest(true), which the energy test does to get a
 * paid refill.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void EpisodePanelsStayLockedUpToTheirLevelAndOpenAboveIt()
	{
		// With LATEST_LEVEL at 10, episode 2 still needs one mission, so it reads "Complete 1
		// Missions" and stays locked. At 11 it opens.
		PlayerPrefs.SetInt("LATEST_LEVEL", 10);
		Scenes.Menu();
		GameModes modes = Find<GameModes>("GameModes");
		EpisodePanelData first = modes.episodes[0];
		EpisodePanelData second = modes.episodes[1];
		modes.setEpisodeStates();
		modes.Initializer();
		Assert.Equal("Play", first.Title.text);
		Assert.True(first.EpisodeButton.interactable);
		Assert.True(first.ActivePanel.activeSelf);
		Assert.Equal("Complete 1 Missions", second.remainingLevelsToUnLock.text);
		Assert.True(second.lockLevel.activeSelf);
		Assert.False(second.EpisodeButton.interactable);
		Assert.False(second.ActivePanel.activeSelf);

		PlayerPrefs.SetInt("LATEST_LEVEL", 11);
		// setEpisodeStates and Initializer run again, in the same order, so the panels reflect the
		// new saved level.
		modes.setEpisodeStates();
		modes.Initializer();
		Assert.Equal("Play", second.Title.text);
		Assert.False(second.lockLevel.activeSelf);
		Assert.True(second.EpisodeButton.interactable);
		Assert.True(second.ActivePanel.activeSelf);
		Assert.False(second.InActivePanel.activeSelf);
		// initialize(2) replaces the "Play" title with "EPISODE 2".
		second.initialize(2);
		Assert.Equal("EPISODE 2", second.Title.text);
	}

	[Fact]
	public void ChoosingAnEpisodeOpensItsLevels()
	{
		PlayerPrefs.SetInt("LATEST_LEVEL", 12);
		Scenes.Menu();
		Wait(0.2f);
		// Episode index 1 lists levels from 11. With LATEST_LEVEL at 12, levels 11 and 12 are
		// open, 13 is locked, and only buttons 0 to 9 are shown.
		GameObject.Find("GameModes").SendMessage("OnEpisode", 1);
		Wait(0.6f);
		Button[] buttons = Find<Sniper3DLevelManager>("Sniper3DLevelManager").levelButtons;
		Assert.Equal("11", buttons[0].GetComponentInChildren<Text>().text);
		Assert.True(buttons[1].interactable);
		Assert.False(buttons[2].interactable);
		Assert.True(buttons[9].gameObject.activeSelf);
		Assert.False(buttons[10].gameObject.activeSelf);
		// Opening an episode puts LevelModes at its first position and LevelsEpisode at its
		// second. It also sets the play flag, clears the episode flag and plays the button sound.
		MainMenuManager menu = MainMenuManager.Instance;
		Assert.Equal(menu.LevelModes.positions[0], menu.LevelModes.transform.localPosition);
		Assert.Equal(menu.LevelsEpisode.positions[1], menu.LevelsEpisode.transform.localPosition);
		Assert.True(menu.isPlayButtonPressed);
		Assert.False(menu.isEpisodeButtonPressed);
		Assert.True(SoundManager.GetInstance().ButtonPress.isPlaying);
	}

	[Fact]
	public void EnergyComesBackEvery600SecondsAndARefillNeedsPayment()
	{
		Scenes.Menu();
		GetMoreEnergyScript energy = Find<GetMoreEnergyScript>("EnergyScreen");
		// With one second left, after 1.1 seconds energy rises from 3 to 4, and the timer text
		// then reads "10".
		EnergyManager.EnergyValue = 3;
		EnergyManager.RemainingSeconds = 1;
		Wait(1.1f);
		Assert.Equal(4, EnergyManager.EnergyValue);
		energy.UpdateEnergyStats();
		Assert.Equal("10", energy.energyTime.text);
		Assert.True(energy.energyFillButton.activeSelf);
		// The unpaid refill changes nothing. Once the store answers paid, the refill fills energy
		// to 10.
		energy.OnEnergyRefillPressed();
		Assert.Equal(4, EnergyManager.EnergyValue);
		Store.AnswerPaidForTest(true);
		energy.OnEnergyRefillPressed();
		Assert.Equal(10, EnergyManager.EnergyValue);
		// At full energy the countdown stops, so RemainingSeconds keeps its value across a second.
		float remaining = EnergyManager.RemainingSeconds;
		Wait(1);
		Assert.Equal(remaining, EnergyManager.RemainingSeconds);
		energy.UpdateEnergyStats();
		Assert.Equal("YOUR ENERGY IS CURRENTLY FULL", energy.energyFillText.text);
		Assert.False(energy.energyFillButton.activeSelf);
	}

	/// <summary>
	/// Each row sets the two flags and names the one panel expected at its second position. The
	/// play flag takes priority over the episode flag, and with neither set the bottom bar returns.
	/// </summary>
	[Theory]
	[InlineData(true, false, "LevelsEpisode")]
	[InlineData(false, true, "GameModes")]
	[InlineData(false, false, "MainMenuBottomBar")]
	public void RefillingAFullEnergyGoesBackTheWayTheFlagsSay(bool play, bool episode, string shown)
	{
		Scenes.Menu();
		Wait(0.2f);
		MainMenuManager menu = MainMenuManager.Instance;
		// Before refilling, the menu is put in the energy screen layout: level modes and top bar
		// out, energy in.
		menu.LevelModes.OutAnimation();
		menu.TopBar.OutAnimation();
		menu.Energy.InAnimation();
		Wait(0.6f);
		menu.isPlayButtonPressed = play;
		menu.isEpisodeButtonPressed = episode;
		// Console output is captured to see whether an interstitial request was logged. Only the
		// return to the bottom bar is expected to log one.
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		Find<GetMoreEnergyScript>("EnergyScreen").OnEnergyRefillPressed();
		Wait(0.6f);
		foreach (AnimateTweenUsingPositionArray panel in new AnimateTweenUsingPositionArray[] { menu.LevelsEpisode, menu.LevelModes, menu.MainMenuBottomBar })
			Assert.Equal(panel.name == shown, panel.transform.localPosition == panel.positions[1]);
		Assert.Equal(shown == "MainMenuBottomBar", log.ToString().Contains("Tapdaq"));
		Assert.Equal("10", menu.TopBar.GetComponent<TopBarScript>().energyText.text);
		Assert.Equal(menu.TopBar.positions[1], menu.TopBar.transform.localPosition);
		Assert.Equal(menu.Energy.positions[0], menu.Energy.transform.localPosition);
	}

	[Fact]
	public void GunStoreTutorialShowsOneStepAtATimeUntilItIsDone()
	{
		Scenes.Menu();
		GunBuyStoreTutorial tutorial = Find<GunBuyStoreTutorial>("GunBuyStoreTutorial");
		GameObject buyPanel = tutorial.BuyButton.transform.parent.gameObject;
		// The steps run in order. First the welcome; 1.1 seconds later the buy hint, the buy panel
		// and the pointing hand at its set local position; then the play panel.
		tutorial.enforceWelcomeDialogue();
		Assert.True(tutorial.Welcome.gameObject.activeSelf);
		Assert.False(buyPanel.activeSelf);
		tutorial.EnforceGunBuy();
		Wait(1.1f);
		Assert.False(tutorial.Welcome.gameObject.activeSelf);
		Assert.True(tutorial.ClickBuy.gameObject.activeSelf && buyPanel.activeSelf && tutorial.HandAnimation.activeSelf);
		Assert.Equal(new Vector3(-64.5f, 136.4f, -18f), tutorial.HandAnimation.transform.localPosition);
		// enforcePlay hides the buy hint, the hand and both shop buttons. Half a second later the
		// episode 1 start button has grown past 1.05 times its size.
		tutorial.enforcePlay();
		Assert.False(tutorial.ClickBuy.gameObject.activeSelf || tutorial.HandAnimation.activeSelf || tutorial.ShopButtonEp1.activeSelf || tutorial.ShopButtonEp2.activeSelf);
		Assert.True(tutorial.PlayPanel.gameObject.activeSelf);
		Wait(0.5f);
		Assert.True(tutorial.StartButtonEp1.transform.localScale.x > 1.05f);

		// Once the buy-gun step is marked done, the equip hint stays hidden and the play panel
		// shows.
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughStoreTutorialBuyGun(true);
		tutorial.EnforceGunEquip();
		Assert.False(tutorial.EquipGun.gameObject.activeSelf);
		Assert.True(tutorial.PlayPanel.gameObject.activeSelf);
	}

	[Fact]
	public void TutorialFlagsReadBackWhatWasSetAndDefaultToFalse()
	{
		foreach (MethodInfo get in typeof(Sniper3DTutorialPreferenceManager).GetMethods(BindingFlags.Public | BindingFlags.Static))
		{
			if (!get.Name.StartsWith("Get"))
				continue;
			// Each public static Get method is paired with its setter by swapping the leading G
			// for S, so "GetX" becomes "SetX". A getter without a matching setter leaves set null,
			// and the Invoke call then fails.
			MethodInfo set = typeof(Sniper3DTutorialPreferenceManager).GetMethod("S" + get.Name.Substring(1));
			// Each flag must read false at first, true after setting true, and false again after
			// setting false.
			Assert.False((bool)get.Invoke(null, null), get.Name);
			set.Invoke(null, new object[] { true });
			Assert.True((bool)get.Invoke(null, null), get.Name);
			set.Invoke(null, new object[] { false });
			Assert.False((bool)get.Invoke(null, null), get.Name);
		}
	}

	[Fact]
	public void SoundsPlayAndStop()
	{
		Scenes.Menu();
		SoundManager sounds = SoundManager.GetInstance();
		// GetInstance is expected to return the SoundManager object in the scene.
		Assert.Same(Find<SoundManager>("SoundManager"), sounds);
		sounds.Play(SoundManager.Sound.THUNDER);
		// THUNDER plays one of three thunder sources, so the check accepts any of them.
		Assert.True(sounds.Thunder1.isPlaying || sounds.Thunder2.isPlaying || sounds.Thunder3.isPlaying);
		sounds.Play(SoundManager.Sound.MENU_BG);
		sounds.Play(SoundManager.Sound.RAIN);
		// Stopping RAIN leaves the menu music playing. StopAllSounds then stops the music and all
		// three thunder sources.
		sounds.StopSound(SoundManager.Sound.RAIN);
		Assert.False(sounds.Rain.isPlaying);
		Assert.True(sounds.MenusBG.isPlaying);
		sounds.StopAllSounds();
		Assert.False(sounds.MenusBG.isPlaying || sounds.Thunder1.isPlaying || sounds.Thunder2.isPlaying || sounds.Thunder3.isPlaying);
	}
}
