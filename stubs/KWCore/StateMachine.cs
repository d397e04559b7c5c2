// Stand-in for the studio framework (KWCore): the enum-driven state machine. Written from the game's calls (Car).
using System;

namespace KWCore.Utils
{
	/// <summary>
	/// States are the values of an enum, registered with enter, update and exit callbacks (any may be
	/// null). Setting the state already current does nothing.
	/// </summary>
	public class StateMachine
	{
		private readonly Action[] m_onEnter;
		private readonly Action[] m_onUpdate;
		private readonly Action[] m_onExit;
		private int m_current = -1;

		public StateMachine(Enum stateCount)
		{
			int count = Convert.ToInt32(stateCount);
			m_onEnter = new Action[count];
			m_onUpdate = new Action[count];
			m_onExit = new Action[count];
		}

		public void RegisterState(Enum state, Action onEnter, Action onUpdate, Action onExit)
		{
			int index = Convert.ToInt32(state);
			m_onEnter[index] = onEnter;
			m_onUpdate[index] = onUpdate;
			m_onExit[index] = onExit;
		}

		/// <summary>
		/// Runs the old state's exit, then the new state's enter.
		/// </summary>
		public void SetState(Enum state)
		{
			int next = Convert.ToInt32(state);
			if (next == m_current)
			{
				return;
			}

			if (m_current >= 0)
			{
				m_onExit[m_current]?.Invoke();
			}
			m_current = next;
			m_onEnter[next]?.Invoke();
		}

		public void Update()
		{
			if (m_current >= 0)
			{
				m_onUpdate[m_current]?.Invoke();
			}
		}
	}
}
