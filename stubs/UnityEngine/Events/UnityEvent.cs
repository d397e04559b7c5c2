// Stand-in for the Unity engine: UnityEvent and UnityAction. Not Unity's code; written from the game's calls.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	/// <summary>Listeners called in the order added; Instantiate copies them, pointing listeners on copied objects at the copies.</summary>
	[Serializable]
	public class UnityEvent
	{
		private List<UnityAction> m_calls = new List<UnityAction>();

		public void AddListener(UnityAction call) => m_calls.Add(call);

		public void Invoke()
		{
			foreach (UnityAction call in m_calls.ToArray())
			{
				call();
			}
		}
	}
}
