// Stand-in for the Chartboost ad SDK: it logs each request for an ad and shows none.
namespace ChartboostSDK
{
	public enum CBLocation { Default }

	public static class Chartboost
	{
		public static void showInterstitial (CBLocation location)
		{
			UnityEngine.Debug.Log ("Chartboost: interstitial requested at " + location + "; no ad is shown.");
		}
	}
}
