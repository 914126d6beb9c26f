/*
 * Drives one episode button in the episode list. initialize numbers the panel and sets its title.
 * initialize_Data compares a level count with the episode's unlock threshold, then either enables
 * the button or shows a lock overlay with a count of missions still needed. The episode data comes
 * from a Sniper3dEpisodeInfo in the scene, looked up one second after Start or on demand.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EpisodePanelData : MonoBehaviour {
	public IAPScreenManager inAppScreenManager;
	public int EpiNum;
	public Text Title;
	public GameObject ActivePanel;
	public GameObject InActivePanel;
	public Button EpisodeButton;
	public Sniper3dEpisodeInfo episodeinfo;	
	public int levelsRequiredToUnLock;
	public GameObject lockLevel;
	public Text remainingLevelsToUnLock;
	// Use this for initialization
	IEnumerator Start () {
		// The one-second wait gives the scene time to create the episode info; initialize_Data
		// repeats the lookup if it runs before this finishes.
		yield return new WaitForSeconds(1);
		episodeinfo = FindObjectOfType<Sniper3dEpisodeInfo> ();
        if (episodeinfo != null)
        {
        }
	}
	// Update is called once per frame
	void Update () {
	
	}

	public void initialize(int i){
		EpiNum = i;
		Title.text = "EPISODE "+i;
	}

	public void initialize_Data(int unlockedLevels)
    {
        if(episodeinfo == null)
            episodeinfo = FindObjectOfType<Sniper3dEpisodeInfo>();
        if (episodeinfo != null)
        {
    		// EpNum must be a valid index into _EpisodeData, so initialize must run first; the
    		// episode counts as open only when the count is strictly greater than
    		// LevelToUnlockEpisode.
    		if(unlockedLevels > episodeinfo._EpisodeData [EpiNum].LevelToUnlockEpisode){
    			if(unlockedLevels > episodeinfo._EpisodeData [EpiNum].LevelToUnlockEpisode + episodeinfo._EpisodeData [EpiNum]._LevelData.Length){
    			Title.text = "Play";
    			lockLevel.SetActive(false);
    			Title.enabled =true;
    			}
    			else
    			{
    				Title.text = "Play";
    				lockLevel.SetActive(false);
    				Title.enabled =true;
    			}					
    			EpisodeButton.interactable = true;
    		}
    		else{
                int unlockedLevel = PreferenceManager.getEscapeLevel();
                // Example: levelsRequiredToUnLock 10 with an escape level of 4 shows "Complete 7
                // Missions".
                remainingLevelsToUnLock.text = "Complete " + (levelsRequiredToUnLock - unlockedLevel + 1).ToString() + " Missions";
    			lockLevel.SetActive(true);
    			EpisodeButton.interactable = false;
    		}
        }
	}

	public void UnlockEpisode()
    {		
		InActivePanel.SetActive(false);
		ActivePanel.SetActive(true);
	}
}
