// Stand-in for the TextMesh Pro add-on: the one UI text component the game names, reporting its text like UnityEngine.UI.Text.
using UnityEngine.UI;

namespace TMPro
{
	public class TextMeshProUGUI : Text
	{
	}
}
