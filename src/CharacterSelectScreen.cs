/*
 * Runs the officer selection screen. It cycles a skin-tone index with wraparound, broadcasts the
 * matching materials, and tracks the selected officer to show or hide the continue button.
 * Continue saves the tone and officer, locks the screen, and starts level one after a delay.
 */
using KWCore.Utils;
using UnityEngine;
using KWUserInterface;

public class CharacterSelectScreen : KWUserInterface.Screen
{
    /// <summary>
    /// Seconds from confirming the selection to starting level one.
    /// </summary>
    private const float SELECT_DELAY = 1.5f;
    
    private const int STARTING_SKIN_TONE_INDEX = 0;

    [SerializeField] private GameObject m_continueButton;
    [SerializeField] private GameObject[] m_skinToneButtons;

    /// <summary>
    /// NONE when no officer is selected, which hides the continue button.
    /// </summary>
    private CharacterSelectionOfficer.OfficerType m_selected;
    /// <summary>
    /// Set once on continue; afterwards the tone buttons and continue do nothing.
    /// </summary>
    private bool m_hasSelected;

    private int m_skinToneIndex;

    private void Awake()
    {
        GameplayEvents.OfficerSelected += OfficerSelected;

        // Broadcasts the starting tone right away, so listeners have a tone before any press.
        m_skinToneIndex = STARTING_SKIN_TONE_INDEX;
        ChangeTone();
    }

    private void OnDestroy()
    {
        GameplayEvents.OfficerSelected -= OfficerSelected;
    }

    public void LeftPressed()
    {
        Ellavio.PlayOneShotSFX(KWCore.Umbrella.Audio.AudioSoundList.Button, 1f, 2);
        if (!m_hasSelected)
        {
            m_skinToneIndex--;
            // Wraps below zero to the last tone: with 4 tones, left at 0 gives 3.
            if (m_skinToneIndex < 0)
            {
                m_skinToneIndex = KWCore.Utils.MonoSingleton<CharacterSelectionManager>.Instance.GetSkinToneCount() - 1;
            }

            ChangeTone();
        }
    }

    public void RightPressed()
    {
        Ellavio.PlayOneShotSFX(KWCore.Umbrella.Audio.AudioSoundList.Button, 1f, 2);
        if (!m_hasSelected)
        {
            m_skinToneIndex++;
            // Wraps past the last tone back to 0.
            if (m_skinToneIndex >= KWCore.Utils.MonoSingleton<CharacterSelectionManager>.Instance.GetSkinToneCount())
            {
                m_skinToneIndex = 0;
            }

            ChangeTone();
        }
    }

    private void ChangeTone()
    {
        // All four materials use one index, so skin, ears, nose and hair change together.
        Material skinMaterial = KWCore.Utils.MonoSingleton<CharacterSelectionManager>.Instance.GetSkinMaterialFromIndex(m_skinToneIndex);
        Material earsMaterial = KWCore.Utils.MonoSingleton<CharacterSelectionManager>.Instance.GetEarsMaterialFromIndex(m_skinToneIndex);
        Material noseMaterial = KWCore.Utils.MonoSingleton<CharacterSelectionManager>.Instance.GetNoseMaterialFromIndex(m_skinToneIndex);
        Material hairMaterial = KWCore.Utils.MonoSingleton<CharacterSelectionManager>.Instance.GetHairMaterialFromIndex(m_skinToneIndex);
        GameplayEvents.SendSkinToneChanged(skinMaterial, noseMaterial, earsMaterial, hairMaterial);
    }

    private void OfficerSelected(CharacterSelectionOfficer.OfficerType type, bool active)
    {
        // A deselect event clears the selection to NONE whichever officer type it carries.
        if (active)
        {
            m_selected = type;
        }
        else
        {
            m_selected = CharacterSelectionOfficer.OfficerType.NONE;
        }
        m_continueButton.SetActive(m_selected != CharacterSelectionOfficer.OfficerType.NONE);

    }

    public void OnContinuePressed()
    {
        if (!m_hasSelected)
        {
            m_continueButton.SetActive(false);
            HideSkinToneButtons();
            // The tone and character are both stored before the confirmation event is sent.
            KWCore.Utils.MonoSingleton<CharacterSelectionManager>.Instance.SaveSkinTone(m_skinToneIndex);
            KWCore.Utils.MonoSingleton<CharacterSelectionManager>.Instance.SelectCharacter(m_selected);
            GameplayEvents.SendCharacterSelectConfirmed(m_selected, true);
            m_hasSelected = true;
            // The flag set just above stops a second press from scheduling another level start.
            StartCoroutine(PrilaLia.CoroutineUtils.Delay(SELECT_DELAY, OnSelectDelay));
        }
    }

    private void HideSkinToneButtons()
    {
        foreach (GameObject toneButton in m_skinToneButtons)
        {
            toneButton.SetActive(false);
        }
    }

    private void OnSelectDelay()
    {
        KWCore.Utils.MonoSingleton<GameManager>.Instance.StartLevelOne();
    }
}
