// Stand-in for the Unity engine: Canvas, CanvasGroup and the UI components (nothing is drawn). Not Unity's code; written from the game's calls.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public sealed class Canvas : Behaviour
	{
	}

	/// <summary>Alpha and whether the UI below it takes input (Selectable.IsInteractable looks up the groups).</summary>
	public sealed class CanvasGroup : Behaviour
	{
		private float m_alpha = 1f;

		public float alpha
		{
			get { return m_alpha; }
			set { m_alpha = Mathf.Clamp01(value); }
		}

		public bool interactable { get; set; } = true;
		public bool blocksRaycasts { get; set; } = true;
	}
}

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		private Color m_color = Color.white;

		public virtual Color color
		{
			get { return m_color; }
			set { m_color = value; }
		}
	}

	public abstract class MaskableGraphic : Graphic
	{
	}

	public class Image : MaskableGraphic
	{
		private float m_fillAmount = 1f;

		public Sprite sprite { get; set; }

		public float fillAmount
		{
			get { return m_fillAmount; }
			set { m_fillAmount = Mathf.Clamp01(value); }
		}
	}

	/// <summary>A new value raises EngineLoop.TextSet (the host prints it).</summary>
	public class Text : MaskableGraphic
	{
		private string m_text = "";

		public virtual string text
		{
			get { return m_text; }
			set
			{
				value = value ?? "";
				if (value == m_text)
				{
					return;
				}
				m_text = value;
				EngineLoop.RaiseTextSet(this, value);
			}
		}
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;

		/// <summary>Interactable, and no enabled CanvasGroup above it says otherwise.</summary>
		public virtual bool IsInteractable()
		{
			if (!interactable)
			{
				return false;
			}
			for (Transform t = transform; t != null; t = t.parent)
			{
				foreach (CanvasGroup g in t.GetComponents<CanvasGroup>())
				{
					if (!g.enabled)
					{
						continue;
					}
					if (!g.interactable)
					{
						return false;
					}
				}
			}
			return true;
		}
	}

	public class Button : Selectable
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}
}
