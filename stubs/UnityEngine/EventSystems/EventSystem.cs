// Stand-in for the Unity engine: the EventSystem's selection. Not Unity's code; written from the game's calls.
using UnityEngine;

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive() => isActiveAndEnabled;
	}

	/// <summary>Holds the selected object: EngineLoop.Click selects a button, a fresh mouse press clears it.</summary>
	public class EventSystem : UIBehaviour
	{
		private GameObject m_currentSelected;

		/// <summary>The last EventSystem enabled.</summary>
		public static EventSystem current { get; set; }

		public GameObject currentSelectedGameObject => m_currentSelected;

		public void SetSelectedGameObject(GameObject selected)
		{
			m_currentSelected = selected;
		}

		private void OnEnable()
		{
			current = this;
		}

		private void OnDisable()
		{
			if (current == this)
			{
				current = null;
			}
		}
	}
}
