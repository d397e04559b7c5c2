/*
 * One selectable officer on the character select screen. A click steps it forward and broadcasts
 * OfficerSelected, and each listening officer steps back if a different type was chosen while it
 * stood forward. Confirmation freezes every officer and calls Selected on the matching
 * PoliceOfficer.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CharacterSelectionOfficer : MonoBehaviour
{
    public enum OfficerType
	{
		NONE,
		MALE,
		FEMALE
	}

	[SerializeField] private OfficerType m_teacherType;
	[SerializeField] private PoliceOfficer m_policeOfficer;

	private bool m_selected;
	private bool m_selectedPrev;

	private bool m_isOver;

	void Awake()
	{
		GameplayEvents.OfficerSelected += GameplayEvents_OfficerSelected;
		GameplayEvents.CharacterSelectConfirmed += GameplayEvents_CharacterSelectConfirmed;
	}

	void OnDestroy()
	{
		GameplayEvents.OfficerSelected -= GameplayEvents_OfficerSelected;
		GameplayEvents.CharacterSelectConfirmed -= GameplayEvents_CharacterSelectConfirmed;
	}

	private void GameplayEvents_CharacterSelectConfirmed(OfficerType type, bool active)
	{
		m_isOver = true;

		if (type == m_teacherType)
		{
			m_policeOfficer.Selected();
		}
	}

	private void GameplayEvents_OfficerSelected(OfficerType type, bool active)
	{
		// Example: A stands forward and B is clicked. B's broadcast reaches A with another type
		// and active set, so A steps back.
		if ((type != m_teacherType) && active && m_selectedPrev && m_selected)
		{
			m_selected = false;
			PlayAnim(m_selected);
		}

		m_selectedPrev = true;
	}

	public void Selected()
	{
		bool popupActive = PopUpBase.IsTherePopupActive();

		// An officer that is already forward ignores clicks, so clicking it again does not step it
		// back.
		if (!m_selected && !IsOverUIButton() && !m_isOver && !popupActive)
		{
			m_selected = !m_selected;
			PlayAnim(m_selected);

			GameplayEvents.SendOfficerSelected(m_teacherType, m_selected);
		}
	}

	bool IsOverUIButton() 
	{
		return EventSystem.current.currentSelectedGameObject != null;
	}

	private void PlayAnim(bool selected)
	{
		if (selected)
		{
			m_policeOfficer.StepForward();
		}
		else
		{
			m_policeOfficer.StepBack();
		}
	}
}
