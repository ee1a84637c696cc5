// Stand-in of the ad service (not the service): no ad is shown, and a video counts as watched to its
// end unless a test's own call chose another result. See README.md.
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
		// The stand-in's own: how the next videos end, and the placement last asked for.
		public static ShowResult result = ShowResult.Finished;
		public static string lastShown;

		public static bool IsReady(string placementId) { return true; }

		public static void Show(string placementId) { Show(placementId, new ShowOptions()); }

		public static void Show(string placementId, ShowOptions options)
		{
			lastShown = placementId;
			options.resultCallback?.Invoke(result);
		}
	}
}
