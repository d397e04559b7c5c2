// Stand-in for the publisher SDK's ads and toasts (welvabex.LyAds, LyGames): no ad is ever available. Written from the game's calls.
using UnityEngine;

namespace welvabex
{
	public delegate void OpenAdResultCallback(bool isSuccess);

	public delegate void OnAdClosedCallback(bool isReward);

	public class LyAds
	{
		private static bool s_answerNextAdAsWatched;

		/// <summary>
		/// No ad is available: openResult gets false and nothing is rewarded, unless a test has asked
		/// for the next ad to be watched to the end.
		/// </summary>
		public static void openAd(string adId, OpenAdResultCallback openResult = null, OnAdClosedCallback onClosed = null)
		{
			if (s_answerNextAdAsWatched)
			{
				s_answerNextAdAsWatched = false;
				EngineLoop.Print("ad: " + adId + " (watched)");
				openResult?.Invoke(true);
				onClosed?.Invoke(true);
				return;
			}

			EngineLoop.Print("ad: " + adId + " (none available)");
			openResult?.Invoke(false);
		}

		/// <summary>
		/// Tests only: the next openAd answers as an ad that opened and was watched, with its reward.
		/// </summary>
		public static void AnswerNextAdAsWatched()
		{
			s_answerNextAdAsWatched = true;
		}
	}

	public class LyGames
	{
		public static void showToast(string message)
		{
			EngineLoop.Print("toast: " + message);
		}
	}
}
