// Stand-in for the studio framework's small helpers (PrilaLia.CoroutineUtils and the list extensions). Written from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PrilaLia
{
	public static class CoroutineUtils
	{
		/// <summary>
		/// Calls back after the seconds have passed in scaled time.
		/// </summary>
		public static IEnumerator Delay(float seconds, Action callback)
		{
			yield return new WaitForSeconds(seconds);
			callback?.Invoke();
		}

		/// <summary>
		/// Calls back after the seconds have passed in real (unscaled) time.
		/// </summary>
		public static IEnumerator DelayRealTime(float seconds, Action callback)
		{
			yield return new WaitForSecondsRealtime(seconds);
			callback?.Invoke();
		}
	}
}

public static class ListExtensions
{
	public static bool IsValidIndex<T>(this IList<T> list, int index)
	{
		return index >= 0 && index < list.Count;
	}

	/// <summary>
	/// Shuffles in place with UnityEngine.Random, so a seeded run repeats.
	/// </summary>
	public static void Shuffle<T>(this IList<T> list)
	{
		for (int i = list.Count - 1; i > 0; i--)
		{
			int j = UnityEngine.Random.Range(0, i + 1);
			T swap = list[i];
			list[i] = list[j];
			list[j] = swap;
		}
	}

	public static T GetRandom<T>(this IList<T> list)
	{
		return list[UnityEngine.Random.Range(0, list.Count)];
	}
}
