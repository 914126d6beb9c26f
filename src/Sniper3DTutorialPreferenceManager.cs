/*
 * Records whether the player has finished each tutorial as an integer flag in PlayerPrefs, with a
 * Get and Set pair for each of nine keys. Getters default to 0, so a flag that was never written
 * reads as false. Setters write 1 for true and 0 for false.
 */
using UnityEngine;

/// <summary>
/// A helper with only static members and no instance state; every value lives in PlayerPrefs.
/// </summary>
public class Sniper3DTutorialPreferenceManager
{
	/// <summary>
	/// These strings are the saved keys. Changing one makes progress saved under the old key read
	/// as not finished.
	/// </summary>
	const string SNIPER3D_GAMEPLAY_TUTORIAL = "SNIPER3D_GAMEPLAY_TUTORIAL";
	const string SNIPER3D_GAMEPLAY_TUTORIAL2 = "SNIPER3D_GAMEPLAY_TUTORIAL2";
	const string SNIPER3D_GAMEPLAY_TUTORIAL3 = "SNIPER3D_GAMEPLAY_TUTORIAL3";
	const string SNIPER3D_MENU_TUTORIAL = "SNIPER3D_MENU_TUTORIAL";
	const string SNIPER3D_STORE_TUTORIAL = "SNIPER3D_STORE_TUTORIAL";
	const string SNIPER3D_STORE_TUTORIAL_BUY_GUN = "SNIPER3D_STORE_TUTORIAL_BUY_GUN";
	const string SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD = "SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD"; 
	const string SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL = "SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL";
	const string SNIPER3D_GAMEPLAY_MOVEMENTTUTORIAL = "SNIPER3D_GAMEPLAY_MOVEMENTTUTORIAL";

	public static bool GetHasBeenThroughGamePlayTutorial()
	{
		// Any non-zero stored value counts as true, not only 1.
		int getValue = PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_TUTORIAL, 0);
		return getValue == 0 ? false : true;
	}

	public static void SetHasBeenThroughGamePlayTutorial(bool flag)
	{
		if(flag)
		{
			// No PlayerPrefs.Save call follows. The value stays in Unity's preference store until
			// Unity writes it out, as it does on a normal quit.
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL, 1);
		}
		else
		{
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL, 0);
		}
	}

	public static bool GetHasBeenThroughGamePlayTutorial2()
	{
		int getValue = PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_TUTORIAL2, 0);
		return getValue == 0 ? false : true;
	}
	
	public static void SetHasBeenThroughGamePlayTutorial2(bool flag)
	{
		if(flag)
		{
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL2, 1);
		}
		else
		{
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL2, 0);
		}
	}

	public static bool GetHasBeenThroughGamePlayTutorial3()
	{
		int getValue = PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_TUTORIAL3, 0);
		return getValue == 0 ? false : true;
	}
	
	public static void SetHasBeenThroughGamePlayTutorial3(bool flag)
	{
		if(flag)
		{
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL3, 1);
		}
		else
		{
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL3, 0);
		}
	}
	
	public static bool GetHasBeenThroughMenuTutorial()
	{
		int getValue = PlayerPrefs.GetInt(SNIPER3D_MENU_TUTORIAL, 0);
		return getValue == 0 ? false : true;
	}
	
	public static void SetHasBeenThroughMenuTutorial(bool flag)
	{
		if(flag)
		{
			PlayerPrefs.SetInt(SNIPER3D_MENU_TUTORIAL, 1);
		}
		else
		{
			PlayerPrefs.SetInt(SNIPER3D_MENU_TUTORIAL, 0);
		}
	}
	
	public static bool GetHasBeenThroughStoreTutorial()
	{
		int getValue = PlayerPrefs.GetInt(SNIPER3D_STORE_TUTORIAL, 0);
		return getValue == 0 ? false : true;
	}
	
	public static void SetHasBeenThroughStoreTutorial(bool flag)
	{
		if(flag)
		{
			PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL, 1);
		}
		else
		{
			PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL, 0);
		}
	}
	
	/// <summary>
	/// GunBuyStoreTutorial checks this flag and skips its guided steps once it is set.
	/// </summary>
	public static bool GetHasBeenThroughStoreTutorialBuyGun()
	{
		int getValue = PlayerPrefs.GetInt(SNIPER3D_STORE_TUTORIAL_BUY_GUN, 0);
		return getValue == 0 ? false : true;
	}
	
	public static void SetHasBeenThroughStoreTutorialBuyGun(bool flag)
	{
		if(flag)
		{
			PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL_BUY_GUN, 1);
		}
		else
		{
			PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL_BUY_GUN, 0);
		}
	}
	
	public static bool GetHasBeenThroughStoreTutorialHireSquad()
	{
		int getValue = PlayerPrefs.GetInt(SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD, 0);
		return getValue == 0 ? false : true;
	}
	
	public static void SetHasBeenThroughStoreTutorialHireSquad(bool flag)
	{
		if(flag)
		{
			PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD, 1);
		}
		else
		{
			PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD, 0);
		}
	}

	/// <summary>
	/// Reads the SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL key, as the setter below writes it.
	/// </summary>
	public static bool GetHasBeenThroughSquadChangeTutorial()
	{
		int getValue = PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL, 0);
		return getValue == 0 ? false : true;
	}

	public static void SetHasBeenThroughSquadChangeTutorial(bool flag)
	{
		if(flag)
		{
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL, 1);
		}
		else
		{
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL, 0);
		}
	}


	/// <summary>
	/// Reads the movement tutorial key; a missing key gives false.
	/// </summary>
	public static bool GetHasBeenThroughGamePlayMovementTutorial()
	{
		int getValue = PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_MOVEMENTTUTORIAL, 0);
		return getValue == 0 ? false : true;
	}
	
	public static void SetHasBeenThroughGamePlayMovementTutorial(bool flag)
	{
		if(flag)
		{
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_MOVEMENTTUTORIAL, 1);
		}
		else
		{
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_MOVEMENTTUTORIAL, 0);
		}
	}
}
