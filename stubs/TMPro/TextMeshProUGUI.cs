// Stand-in for the TextMesh Pro add-on: the one UI text component the game names, reporting its text like UnityEngine.UI.Text.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
	public abstract class TMP_Text : MaskableGraphic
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

	public class TextMeshProUGUI : TMP_Text
	{
	}
}
