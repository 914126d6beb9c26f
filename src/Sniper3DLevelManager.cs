/*
 * Fills the level buttons for an episode numbered from 1. Each level gets a shown, labelled button
 * that can be pressed only up to the saved latest level, and spare buttons are hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sniper3DLevelManager : MonoBehaviour {

	public Sniper3dEpisodeInfo _EpisodeInfo;
	public Button[] levelButtons;

	public void GenerateLevelsPanelForEpisode(int episode){
		int[] levels = _EpisodeInfo._EpisodeData[episode - 1]._LevelData;
		int latestLevel = PreferenceManager.getLatestLevel();
		for (int i = 0; i < levelButtons.Length; i++) {
			levelButtons[i].gameObject.SetActive(i < levels.Length);
			if (i < levels.Length) {
				levelButtons[i].GetComponentInChildren<Text>().text = levels[i].ToString();
				// For example, with latest level 3, episode 1 enables levels 1 to 3 and locks
				// levels 4 to 10.
				levelButtons[i].interactable = levels[i] <= latestLevel;
			}
		}
	}
}
