// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no network and nothing drawn. Every
// placement is ready unless Advertisement.noFill says there is none; a shown ad is watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		/// <summary>The network's one switch: true when it has no ad to give.</summary>
		public static bool noFill;

		public static bool IsReady(string placementId = null) => !noFill;

		public static void Show() => Show(null, null);

		public static void Show(string placementId, ShowOptions options) => options?.resultCallback?.Invoke(ShowResult.Finished);
	}
}
