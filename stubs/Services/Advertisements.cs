// Stand-in for the Unity Ads video-ad service: initialising and showing an ad print a line, and
// the show answers the caller's callback as a finished view.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported { get { return true; } }
		public static bool allowPrecache;

		public static void Initialize(string appId, bool testMode)
		{
			Host.Print("ads: initialised " + appId + (testMode ? " (test mode)" : ""));
		}

		public static void Show(string placement, ShowOptions options)
		{
			Host.Print("ads: video ad shown (" + (placement ?? "default placement") + ")");
			if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
		}
	}
}
