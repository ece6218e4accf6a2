// Stand-in for the Google Mobile Ads (AdMob) SDK: no network and nothing drawn. A loaded ad is ready at
// once unless AdNetwork.noFill says there is none; a shown ad is watched to the end and closed.
using System;

namespace GoogleMobileAds.Common
{
	public static class AdNetwork
	{
		/// <summary>The network's one switch: true when it has no ad to give.</summary>
		public static bool noFill;
	}
}

namespace GoogleMobileAds.Api
{
	using GoogleMobileAds.Common;

	public static class MobileAds
	{
		public static void Initialize(string appId) { }
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class Reward : EventArgs
	{
		public string Type = "hint";
		public double Amount = 1;
	}

	public class InterstitialAd
	{
		bool loaded;

		public InterstitialAd(string adUnitId) { }

		public event EventHandler<EventArgs> OnAdClosed;

		public void LoadAd(AdRequest request) => loaded = !AdNetwork.noFill;
		public bool IsLoaded() => loaded;

		public void Show()
		{
			loaded = false;
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}

		public void Destroy() => loaded = false;
	}

	public class RewardBasedVideoAd
	{
		bool loaded;

		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd(AdRequest request, string adUnitId) => loaded = !AdNetwork.noFill;
		public bool IsLoaded() => loaded;

		public void Show()
		{
			loaded = false;
			OnAdRewarded?.Invoke(this, new Reward());
		}
	}
}
