/*
 * Reflects whether a tool is unlocked each time the object is enabled. The button is interactable
 * only when the tool is unlocked, the object hides itself once unlocked, and an optional animator
 * plays the matching animation.
 */
using KWCore.UI;
using KWCore.Utils;
using UnityEngine;
using UnityEngine.UI;

public class LockedTool : MonoBehaviour
{
	[SerializeField]
	private ToolsManager.Tool m_tool;

	[SerializeField]
	private Button m_button;

	[SerializeField]
	private UIAnimator m_anim;
	[SerializeField]
	private string m_lockedAnim;
	[SerializeField]
	private string m_unlockedAnim;

	private void OnEnable()
	{
		UpdateUnlockedState();
	}

	public void UpdateUnlockedState()
	{
		bool isUnlocked = MonoSingleton<ToolsManager>.Instance.HasUnlocked(m_tool);
		m_button.interactable = isUnlocked;
		gameObject.SetActive(!isUnlocked);

		if (m_anim)
		{
			m_anim.PlayAnimation(isUnlocked ? m_unlockedAnim : m_lockedAnim);
		}
	}
}
