// Stand-in for the studio framework (KWCore, KWGameplay): the coroutine host, the move and scale tweens with their eases, and the clock. Written from the game's calls.
using System;
using System.Collections;
using KWGameplay;
using UnityEngine;

namespace KWCore.Utils
{
	/// <summary>
	/// A scene object that runs coroutines for static helpers such as the tweens.
	/// </summary>
	public class CoroutineHelper : MonoSingleton<CoroutineHelper>
	{
		protected override void Init()
		{
		}
	}

	public static class AutoExtensions
	{
		/// <summary>
		/// Moves the world position from one point to another over the duration, then calls back.
		/// Runs on CoroutineHelper, so the returned coroutine is stopped through it.
		/// </summary>
		public static Coroutine AutoMoveTo(this Transform target, Vector3 from, Vector3 to, float duration, KWEase.Type? ease = null, Action onComplete = null, bool unscaledTime = false)
		{
			return CoroutineHelper.Instance.StartCoroutine(Tween(target, false, from, to, duration, ease ?? KWEase.Type.LINEAR, onComplete, unscaledTime));
		}

		/// <summary>
		/// Scales (local scale) from one size to another over the duration, then calls back.
		/// </summary>
		public static Coroutine AutoScaleTo(this Transform target, Vector3 from, Vector3 to, float duration, KWEase.Type? ease = null, Action onComplete = null, bool unscaledTime = false)
		{
			return CoroutineHelper.Instance.StartCoroutine(Tween(target, true, from, to, duration, ease ?? KWEase.Type.LINEAR, onComplete, unscaledTime));
		}

		/// <summary>
		/// Ends exactly on the target value. A target destroyed on the way ends the tween without the
		/// callback.
		/// </summary>
		private static IEnumerator Tween(Transform target, bool scale, Vector3 from, Vector3 to, float duration, KWEase.Type ease, Action onComplete, bool unscaledTime)
		{
			float time = 0f;
			while (time < duration)
			{
				if (target == null)
				{
					yield break;
				}
				Apply(target, scale, from + (to - from) * KWEase.Evaluate(ease, time / duration));
				yield return null;
				time += unscaledTime ? Time.unscaledDeltaTime : Time.deltaTime;
			}

			if (target == null)
			{
				yield break;
			}
			Apply(target, scale, to);
			onComplete?.Invoke();
		}

		private static void Apply(Transform target, bool scale, Vector3 value)
		{
			if (scale)
			{
				target.localScale = value;
			}
			else
			{
				target.position = value;
			}
		}
	}

	public static class TimeUtils
	{
		public static long GetEpochTimeMills()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		}
	}
}

namespace KWGameplay
{
	public static class KWEase
	{
		public enum Type
		{
			LINEAR,
			OUT_BACK
		}

		/// <summary>
		/// Eased progress for t from 0 to 1. OUT_BACK overshoots past 1 before settling on 1.
		/// </summary>
		public static float Evaluate(Type type, float t)
		{
			switch (type)
			{
				case Type.OUT_BACK:
					const float overshoot = 1.70158f;
					float u = t - 1f;
					return 1f + (overshoot + 1f) * u * u * u + overshoot * u * u;
				default:
					return t;
			}
		}
	}
}
