// Stand-in for Unity Ads (UnityEngine.Advertisements) - not the real ad service. Every placement
// is ready; Show reports, once the ad has played and the finger has left the screen, the result held
// in Advertisement.ResultForTests (Finished unless a test sets another).
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		/// <summary>The result every shown ad reports.</summary>
		public static ShowResult ResultForTests = ShowResult.Finished;

		/// <summary>No ad is on screen while the game's own code runs.</summary>
		public static bool isShowing { get { return false; } }

		public static bool IsReady(string placementId)
		{
			return true;
		}

		public static void Show(string placementId, ShowOptions showOptions)
		{
			if (showOptions != null && showOptions.resultCallback != null)
			{
				ShowResult result = ResultForTests;
				EngineHost.AnswerLater(() => showOptions.resultCallback(result));
			}
		}
	}
}
