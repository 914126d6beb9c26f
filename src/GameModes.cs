/*
 * Builds the episode-mode screen. Start waits 0.2 seconds, then registers this object's tween with
 * MainMenuManager and finds the level manager. Initializer unlocks child episode panels against
 * the latest level, and setEpisodeStates passes the escape level to every panel in episodes.
 * OnEpisode(int) sets the menu flags, builds the level list for the chosen episode and hands
 * control to the menu.
 */
using UnityEngine;
using System.Collections;

public class GameModes : MonoBehaviour {

	public EpisodePanelData[] episodes;
	public int numOfEpisodes = 1;	
	public Object EpisodePanelPrefab;
	public GameObject ContentPanel;
	private Sniper3DLevelManager _LevelScreenManager;
	public int panelSizeForContent =320;
	public int Modes = 0;
	public IAPScreenManager inAppScreenManager;
	private MainMenuManager menuScript;
	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds(0.2f);
		menuScript = MainMenuManager.Instance;
		menuScript.LevelModes = GetComponent<AnimateTweenUsingPositionArray>();
		_LevelScreenManager = FindObjectOfType<Sniper3DLevelManager> ();
	}

	public void Initializer(){
		_LevelScreenManager = FindObjectOfType<Sniper3DLevelManager> ();
		numOfEpisodes = _LevelScreenManager._EpisodeInfo._EpisodeData.Length;
		int unlockedLevel =  PreferenceManager.getLatestLevel();
		EpisodePanelData[] episodePanels = GetComponentsInChildren<EpisodePanelData>();       
        for (int i = 0; i < episodePanels.Length; i++)
        {
			// Child panel i is paired with episode data entry i, so there must be at least as many
			// data entries as child panels. The test is strict: a threshold of 5 unlocks at latest
			// level 6, not at 5.
			if(_LevelScreenManager._EpisodeInfo._EpisodeData[i].LevelToUnlockEpisode < unlockedLevel)
			{
                episodePanels[i].UnlockEpisode();
			}
		}
	}


	// Update is called once per frame
	void Update () {
	
	}

	public void OnTraining(){
	}

	public void OnCampaign(){
	}

	public void OnSurvival(){
	}
	public void OnEpisode1(){
	}

	public void OnEpisode(){
	}

	public void setEpisodeStates () {
		int unlockedLevel = PreferenceManager.getEscapeLevel();
        for (int i = 0; i < episodes.Length; i++)
        {
            episodes[i].initialize_Data(unlockedLevel);
        }
	}
		
	
	public void OnEpisode(int EpNum){
		MainMenuManager.Instance.isPlayButtonPressed = true;
		MainMenuManager.Instance.isEpisodeButtonPressed = false;
		MainMenuManager.Instance.playClickSound();
		// The level manager receives EpNum+1, while the menu receives EpNum unchanged; menuScript
		// is only set once Start's delay has passed.
		_LevelScreenManager.GenerateLevelsPanelForEpisode(EpNum+1);
		menuScript.OnEpisode(EpNum);
	}
}
