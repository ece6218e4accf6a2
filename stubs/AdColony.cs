// Stand-in for the AdColony ad network SDK: no network and nothing drawn. A requested ad is ready at
// once unless Ads.noFill says the network has none; showing one reports it opened.
using System;

namespace AdColony
{
	public enum AdOrientationType { AdColonyOrientationPortrait, AdColonyOrientationLandscape }

	public class AppOptions
	{
		public string UserId;
		public AdOrientationType AdOrientation;
	}

	public class AdOptions
	{
		public bool ShowPrePopup, ShowPostPopup;
	}

	public class InterstitialAd
	{
		public string ZoneId;
	}

	public static class Ads
	{
		/// <summary>The network's one switch: true when it has no ad to give.</summary>
		public static bool noFill;

		public static event Action<InterstitialAd> OnRequestInterstitial;
		public static event Action<InterstitialAd> OnOpened;
		public static event Action<string, bool, string, int> OnRewardGranted;

		public static void Configure(string appId, AppOptions appOptions, params string[] zoneIds) { }

		public static void RequestInterstitialAd(string zoneId, AdOptions adOptions)
		{
			if (!noFill)
				OnRequestInterstitial?.Invoke(new InterstitialAd { ZoneId = zoneId });
		}

		public static void ShowAd(InterstitialAd ad) => OnOpened?.Invoke(ad);
	}
}
