/*
 * Plays the game's audio through one AudioSource per effect or track, and maps each Sound enum
 * value to its source. GetInstance finds the scene object on first use and caches it in INSTANCE.
 * Start keeps that object alive across scene loads. Play starts a source and guards longer tracks
 * against restarting, while StopSound and StopAllSounds stop sources. The sources are used without
 * null checks, so any that is played or stopped must be assigned in the inspector.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public static SoundManager INSTANCE;
	public AudioSource Rain;
	public AudioSource Thunder1;
	public AudioSource Thunder2;
	public AudioSource Thunder3;
	public AudioSource MenusBG;
	public AudioSource BGMusic2;
	public AudioSource Complete;
	public AudioSource SillyLaugh;
	public AudioSource coin;
	public AudioSource CrowdPanic;
	public AudioSource ZoomOn;
	public AudioSource ZoomIn;
	public AudioSource ZoomOff;
	public AudioSource HitImpact;
	public AudioSource PartsScatter;
	public AudioSource typeSound;
	public AudioSource ButtonPress;
	public AudioSource FireSound;
    public AudioSource CrowdCheer;
    public AudioSource HoverStart;
    public AudioSource Hover;    
    public AudioSource HoverStop;    
    public AudioSource CheckPoint;
    
    /// <summary>
    /// Each value selects one AudioSource in Play and StopSound, except THUNDER, which picks among
    /// three.
    /// </summary>
    public enum Sound{
		RAIN,
		THUNDER,
		MENU_BG,
		COMPLETE,
		BG_MUSIC2,
		SILLYLAUGH,
		COIN,
		PANIC,
		ZOOMON,
		ZOOMIN,
		ZOOMOFF,
		HITIMPACT,
		PARTSSCATTER,
		ButtonPress,
		FireSound,
		CROWDCHEER,
		HOVERSTART, 
		HOVER,
		HOVERSTOP,
		CHECKPOINT
        }

	public static SoundManager GetInstance()
	{
		// Returns null while no SoundManager exists in the loaded scenes, and searches again on
		// the next call.
		if(INSTANCE == null) 
			INSTANCE = FindObjectOfType<SoundManager> ();
		return INSTANCE;
	}

	void Start () {
		DontDestroyOnLoad (this.gameObject);	
	}

	public void Play(Sound sound)
	{
		if (Sound.RAIN == sound) {
			Rain.Play ();
		} else if (Sound.THUNDER == sound) {
			// The integer form of Random.Range excludes 10, giving 1 to 9. Three values fall on
			// each remainder, so each thunder source has a one-in-three chance. Example: 4 gives
			// remainder 1 and plays Thunder2.
			int random = Random.Range (1, 10);
			if (random % 3 == 0) {
				Thunder1.Play ();
			} else if (random % 3 == 1) {
				Thunder2.Play ();
			} else if (random % 3 == 2) {
				Thunder3.Play ();
			}
		} else if (Sound.MENU_BG == sound) {
			// The isPlaying guard keeps a track that is already playing from restarting from its
			// start.
			if (!MenusBG.isPlaying)
				MenusBG.Play ();
		} else if (Sound.BG_MUSIC2 == sound) {
			if (!BGMusic2.isPlaying)
				BGMusic2.Play ();
		} else if (Sound.COMPLETE == sound) {
			if (!Complete.isPlaying)
				Complete.Play ();
		} else if (Sound.SILLYLAUGH == sound) {
			if (!SillyLaugh.isPlaying)
				SillyLaugh.Play ();
		} else if (Sound.COIN == sound) {
			if (!coin.isPlaying)
				coin.Play ();
		} else if (Sound.PANIC == sound) {
			if (!CrowdPanic.isPlaying)
				CrowdPanic.Play ();
		} else if (Sound.ZOOMON == sound) {
			if (!ZoomOn.isPlaying)
				ZoomOn.Play ();
		} else if (Sound.ZOOMIN == sound) {
			if (!ZoomIn.isPlaying)
				ZoomIn.Play ();
		} else if (Sound.ZOOMOFF == sound) {
			if (!ZoomOff.isPlaying)
				ZoomOff.Play ();
		} else if (Sound.HITIMPACT == sound) {
				// From here on there is no isPlaying check, so repeated calls restart the clip.
				HitImpact.Play ();
		} else if (Sound.PARTSSCATTER == sound) {				
			PartsScatter.Play ();
		} else if(Sound.ButtonPress == sound){
			ButtonPress.Play();
		} else if(Sound.FireSound == sound){
			FireSound.Play();
		} else if(Sound.CROWDCHEER == sound){
            CrowdCheer.Play();
        } else if(Sound.HOVERSTART == sound){
            HoverStart.Play();
        } else if(Sound.HOVER == sound){
            Hover.Play();
        }else if(Sound.HOVERSTOP == sound){
            HoverStop.Play();
        } else if(Sound.CHECKPOINT == sound){
            CheckPoint.Play();
        }
	}

	public void StopSound(Sound sound)
	{
		// Values with no branch here, namely HITIMPACT, PARTSSCATTER, ButtonPress and FireSound,
		// are ignored.
		if (Sound.RAIN == sound) {
			Rain.Stop ();
		}
		else if (Sound.THUNDER == sound) {
			// The thunder source to stop is chosen with the same 1 to 9 roll used in Play.
			int random = Random.Range(1, 10);
			if (random % 3 == 0) {
				Thunder1.Stop ();
			} else if (random % 3 == 1) {
				Thunder2.Stop ();
			} else if (random % 3 == 2) {
				Thunder3.Stop ();
			}
		}
		else if (Sound.MENU_BG == sound) {
			MenusBG.Stop();
		} else if (Sound.COMPLETE == sound) {
			Complete.Stop();
		} else if (Sound.BG_MUSIC2 == sound) {
			BGMusic2.Stop();
		} else if(Sound.SILLYLAUGH == sound)
		{
			SillyLaugh.Stop();
		}else if(Sound.COIN == sound)
		{ 
			coin.Stop();
		}else if(Sound.PANIC == sound)
		{
			CrowdPanic.Stop();
		}else if(Sound.ZOOMON == sound)
		{
			ZoomOn.Stop();
		}else if(Sound.ZOOMIN == sound)
		{
			ZoomIn.Stop();
		}else if(Sound.ZOOMOFF == sound)
		{
			ZoomOff.Stop();
		}else if(Sound.CROWDCHEER == sound)
		{
            CrowdCheer.Stop();
        }else if(Sound.HOVERSTART == sound)
        {
            HoverStart.Stop();
        }else if(Sound.HOVER == sound)
        {
            Hover.Stop();
        }else if(Sound.HOVERSTOP == sound)
        {
            HoverStop.Stop();
        }else if(Sound.CHECKPOINT == sound)
        {
            CheckPoint.Stop();
        }
	}
	
	public void StopAllSounds()
	{
		// HitImpact, PartsScatter, FireSound and the three hover sources are not stopped here.
		Rain.Stop();
		Thunder1.Stop();
		Thunder2.Stop();
		Thunder3.Stop();
		MenusBG.Stop();
		Complete.Stop();
		BGMusic2.Stop();
		SillyLaugh.Stop();
		coin.Stop();
		CrowdPanic.Stop();
		ZoomOn.Stop();
		ZoomIn.Stop();
		ZoomOff.Stop();
        ButtonPress.Stop();
        CrowdCheer.Stop();
        CheckPoint.Stop();
    }
}
