// Stand-in for the Unity engine: Animator (clips as host data) and AnimationCurve. Not Unity's code; written from the game's calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Plays named clips from a table the host fills (DefineClip): a clip has a length and may switch
	/// objects under the animator on or off when it starts. Time runs on while the animator is enabled.
	/// </summary>
	public class Animator : Behaviour
	{
		private sealed class Clip
		{
			public float Length;
			public string[] Effects;
		}

		private static readonly Dictionary<string, Clip> s_clips = new Dictionary<string, Clip>();

		[NonSerialized] private string m_clip;
		[NonSerialized] private float m_time;

		/// <summary>Host side: a clip of that length; effects "+Child/Path" switch that child on, "-Child/Path" off ("+" or "-" alone: this object).</summary>
		public static void DefineClip(string name, float length, params string[] effects)
		{
			s_clips[name] = new Clip { Length = length, Effects = effects ?? new string[0] };
		}

		/// <summary>Seconds; 0 for an unknown clip, which ends at once.</summary>
		public static float GetClipLength(string name) => s_clips.TryGetValue(name, out Clip c) ? c.Length : 0f;

		internal static void ResetClips()
		{
			s_clips.Clear();
		}

		/// <summary>The last clip played (not a Unity member); null until one plays, and again after a disable.</summary>
		public string CurrentClip => m_clip;

		public float speed { get; set; } = 1f;

		/// <summary>
		/// Starts a clip and applies its effects. The same clip still running goes on where it is (a
		/// finished one starts over, as there are no transitions here).
		/// </summary>
		public void Play(string stateName)
		{
			if (stateName == m_clip && m_time < GetClipLength(stateName))
			{
				return;
			}
			m_clip = stateName;
			m_time = 0f;
			if (!s_clips.TryGetValue(stateName, out Clip clip))
			{
				return;
			}
			foreach (string effect in clip.Effects)
			{
				if (string.IsNullOrEmpty(effect))
				{
					continue;
				}
				Transform target = effect.Length == 1 ? transform : transform.Find(effect.Substring(1));
				if (target != null)
				{
					target.gameObject.SetActive(effect[0] == '+');
				}
			}
		}

		internal void Tick()
		{
			if (m_clip != null)
			{
				m_time += Time.deltaTime * speed;
			}
		}

		// A disabled or deactivated animator starts over from no clip, as Unity's returns to its default state.
		private void OnDisable()
		{
			m_clip = null;
			m_time = 0f;
		}
	}

	/// <summary>How a curve goes on past its last key: Default holds the last value.</summary>
	public enum WrapMode
	{
		Default,
		PingPong
	}

	[Serializable]
	public struct Keyframe
	{
		public float time;
		public float value;
		public float inTangent;
		public float outTangent;

		public Keyframe(float time, float value) : this(time, value, 0f, 0f)
		{
		}

		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time;
			this.value = value;
			this.inTangent = inTangent;
			this.outTangent = outTangent;
		}
	}

	/// <summary>Keys joined by cubic Hermite segments using their tangents (slope tangents give straight lines).</summary>
	[Serializable]
	public class AnimationCurve
	{
		private Keyframe[] m_keys;

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys ?? new Keyframe[0];
		}

		public AnimationCurve() : this(new Keyframe[0])
		{
		}

		public Keyframe[] keys
		{
			get { return (Keyframe[])m_keys.Clone(); }
			set
			{
				m_keys = (Keyframe[])value.Clone();
				Array.Sort(m_keys, (a, b) => a.time.CompareTo(b.time));
			}
		}

		public WrapMode postWrapMode { get; set; }

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			float slope = timeEnd != timeStart ? (valueEnd - valueStart) / (timeEnd - timeStart) : 0f;
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, slope), new Keyframe(timeEnd, valueEnd, slope, 0f));
		}

		public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
		}

		public float Evaluate(float time)
		{
			if (m_keys.Length == 0)
			{
				return 0f;
			}
			if (m_keys.Length == 1)
			{
				return m_keys[0].value;
			}
			float start = m_keys[0].time;
			float end = m_keys[m_keys.Length - 1].time;
			float span = end - start;
			if (time < start)
			{
				time = start;
			}
			else if (time > end)
			{
				time = Wrap(postWrapMode, time, start, span);
			}
			int i = 1;
			while (i < m_keys.Length - 1 && m_keys[i].time < time)
			{
				i++;
			}
			Keyframe k0 = m_keys[i - 1], k1 = m_keys[i];
			float dt = k1.time - k0.time;
			if (dt <= 0f)
			{
				return time >= k1.time ? k1.value : k0.value;
			}
			float s = Mathf.Clamp01((time - k0.time) / dt);
			float s2 = s * s, s3 = s2 * s;
			return (2f * s3 - 3f * s2 + 1f) * k0.value + (s3 - 2f * s2 + s) * k0.outTangent * dt + (-2f * s3 + 3f * s2) * k1.value + (s3 - s2) * k1.inTangent * dt;
		}

		private static float Wrap(WrapMode mode, float time, float start, float span)
		{
			if (span <= 0f)
			{
				return start;
			}
			if (mode == WrapMode.PingPong)
			{
				return start + Mathf.PingPong(time - start, span);
			}
			return Mathf.Clamp(time, start, start + span);
		}
	}
}
