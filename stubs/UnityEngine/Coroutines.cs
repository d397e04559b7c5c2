// Stand-in for the Unity engine: coroutines and the yield instructions. Not Unity's code; written from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	/// <summary>
	/// A running routine: a stack of enumerators (a yielded IEnumerator runs nested) and what the top one
	/// waits for. Its owner's destruction or deactivation ends it.
	/// </summary>
	public sealed class Coroutine : YieldInstruction
	{
		private enum Wait { None, Frame, Seconds }

		internal readonly MonoBehaviour m_owner;
		internal bool m_done;
		private readonly List<IEnumerator> m_stack = new List<IEnumerator>();
		private Wait m_wait;
		private int m_frame;
		private double m_until;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_owner = owner;
			m_stack.Add(routine);
		}

		/// <summary>Resumes the routine if what it waits for is over, until its next wait.</summary>
		internal void Advance()
		{
			while (!m_done)
			{
				if (m_owner == null)
				{
					m_done = true;
					return;
				}
				if (!Ready())
				{
					return;
				}
				IEnumerator top = m_stack[m_stack.Count - 1];
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					m_done = true;
					EngineLoop.Report(e);
					return;
				}
				if (m_done)
				{
					return;
				}
				if (!more)
				{
					m_stack.RemoveAt(m_stack.Count - 1);
					m_done = m_stack.Count == 0;
					m_wait = Wait.None;
					continue;
				}
				SetWait(top.Current);
			}
		}

		private void SetWait(object y)
		{
			m_wait = Wait.Frame;
			m_frame = Time.frameCount;
			if (y is WaitForSeconds s)
			{
				m_wait = Wait.Seconds;
				m_until = Time.s_time + s.m_seconds;
			}
			else if (y is IEnumerator e)
			{
				m_wait = Wait.None;
				m_stack.Add(e);
			}
		}

		private bool Ready()
		{
			switch (m_wait)
			{
				case Wait.Frame:
					return Time.frameCount > m_frame;
				case Wait.Seconds:
					return Time.s_time + 1e-5 >= m_until;
				default:
					return true;
			}
		}
	}

	/// <summary>Resumes once this many seconds of scaled time have passed.</summary>
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_seconds;

		public WaitForSeconds(float seconds)
		{
			m_seconds = seconds;
		}
	}

	/// <summary>A wait that is checked every frame: the routine resumes once keepWaiting is false.</summary>
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current => null;

		public bool MoveNext() => keepWaiting;

		public virtual void Reset()
		{
		}
	}

	/// <summary>Resumes once this many seconds of unscaled time have passed since the first check.</summary>
	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		private double m_until = -1;

		public WaitForSecondsRealtime(float time)
		{
			waitTime = time;
		}

		public float waitTime { get; set; }

		public override bool keepWaiting
		{
			get
			{
				if (m_until < 0)
				{
					m_until = Time.s_unscaledTime + waitTime;
				}
				if (Time.s_unscaledTime + 1e-5 < m_until)
				{
					return true;
				}
				m_until = -1;
				return false;
			}
		}
	}
}
