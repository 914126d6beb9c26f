// Stand-in for the Tapdaq ads SDK: shows no ad, it only logs the request.
namespace Tapdaq
{
	public static class AdManager
	{
		public static void ShowInterstitial(string tag)
		{
			// Only logs; the Tapdaq call shows an interstitial ad.
			UnityEngine.Debug.Log("Tapdaq: interstitial ad requested for " + tag + ", none shown");
		}
	}
}
