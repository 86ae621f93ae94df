// Stand-in for Unity Ads (UnityEngine.Advertisements): records requests; every video is watched to the end.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static List<string> shown = new List<string>();

		public static void Show(string placementId, ShowOptions options)
		{
			shown.Add(placementId);
			Debug.Log("Unity Ads: " + placementId + " watched to the end");
			options.resultCallback(ShowResult.Finished);
		}
	}
}
