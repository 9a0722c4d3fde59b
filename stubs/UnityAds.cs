// Ad stand-in for Unity Ads: a video is announced on standard output and always watched to the
// end.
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
		public static void Show (string placementId, ShowOptions showOptions)
		{
			Console.WriteLine ("video ad " + placementId);
			showOptions.resultCallback (ShowResult.Finished);
		}
	}
}
