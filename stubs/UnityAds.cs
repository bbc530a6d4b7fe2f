// Stand-in for Unity Ads: every video is watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static void Show (string placementId, ShowOptions showOptions) => showOptions.resultCallback (ShowResult.Finished);
	}
}
