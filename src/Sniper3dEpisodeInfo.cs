/*
 * Lists the episodes, each with its unlock level and its level numbers.
 */
using UnityEngine;

public class Sniper3dEpisodeInfo : MonoBehaviour {

	[System.Serializable]
	public class EpisodeData {
		public int LevelToUnlockEpisode;
		public int[] _LevelData;
	}

	public EpisodeData[] _EpisodeData;
}
