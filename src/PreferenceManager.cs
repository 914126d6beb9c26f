/*
 * Reads saved progress from PlayerPrefs with defaults: latest level 1, equipped item 1 and climb
 * tutorial 0. The escape level is the same as the latest level.
 */
using UnityEngine;

public class PreferenceManager
{
	const string LATEST_LEVEL = "LATEST_LEVEL";
	const string ITEM_EQUIPPED = "ITEM_EQUIPPED";
	const string CLIMB_TUTORIAL = "CLIMB_TUTORIAL";

	public static int getLatestLevel()
	{
		return PlayerPrefs.GetInt(LATEST_LEVEL, 1);
	}

	public static int getEscapeLevel()
	{
		return getLatestLevel();
	}

	public static int getItemEquipped()
	{
		return PlayerPrefs.GetInt(ITEM_EQUIPPED, 1);
	}

	public static int getClimbTutorial()
	{
		return PlayerPrefs.GetInt(CLIMB_TUTORIAL, 0);
	}
}
