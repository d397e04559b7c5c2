/*
 * Shows the player's police officer on menu screens: it plays step and salute animations through a
 * UIAnimator, applies skin, nose, ear and hair materials, and shows one cosmetic at a time. Awake
 * caches the animator and every CosmeticItem below it, then subscribes to events that show it on
 * the start screen, hide it when the game starts, swap cosmetics and change tones; OnDestroy
 * removes those same four handlers. Start restores the saved cosmetic and tones from
 * CosmeticManager and CharacterSelectionManager.
 */
using KWCore.Utils;
using KWGameplay;
using System;
using UnityEngine;
using UnityEngine.UI;

public class PoliceOfficer : MonoBehaviour
{
    /// <summary>
    /// Of these names, this class plays only step forward, step back and salute.
    /// </summary>
    private const string ANIM_CHARACTER_IDLE_01 = "Character_Idle_01";
    private const string ANIM_CHARACTER_IDLE_02 = "Character_Idle_02";
    private const string ANIM_CHARACTER_ARRESTED_INNOCENT = "Character_Arrested_Innocent";
    private const string ANIM_CHARACTER_ARRESTED_GUILTY = "Character_Arrested_Guilty";
    private const string ANIM_INNOCENTOLD = "innocentold";
    private const string ANIM_MONSTERMASH = "monstermash";
    private const string ANIM_CHARACTER_STEPBACK = "Character_StepBack";
    private const string ANIM_CHARACTER_STEPBACK_SLIDE = "Character_StepBack_Slide";
    private const string ANIM_CHARACTER_PEEK = "Character_Peek";
    private const string ANIM_GRU = "gru";
    private const string ANIM_CHARACTER_IDLE_DESK = "Character_Idle_Desk";
    private const string ANIM_CHARACTER_IDLE_CHAIR_COP = "Character_Idle_Chair_Cop";
    private const string ANIM_CHARACTER_IDLE_CHAIR_INTERVIEWEE = "Character_Idle_Chair_Interviewee";
    private const string ANIM_WALK = "Walk";
    private const string ANIM_CHARACTER_STEPFOWARD = "Character_StepFoward";
    private const string ANIM_CHARACTER_ARRESTED_IDLE = "Character_Arrested_Idle";
    private const string ANIM_CHARACTER_ARRESTED_INNOCENT_IDLE = "Character_Arrested_Innocent_Idle";
    private const string ANIM_CHARACTER_IDLE_03 = "Character_Idle_03";
    private const string ANIM_CHARACTER_IDLE_04 = "Character_Idle_04";
    private const string ANIM_CHARACTERMUGSHOT = "CharacterMugshot";
    private const string ANIM_CHARACTER_SAD_INNOCENT = "Character_Sad_Innocent";
    private const string ANIM_CHARACTER_ANGRY_GUILTY = "Character_Angry_Guilty";
    private const string ANIM_CHARACTER_HAPPY = "Character_Happy";
    private const string ANIM_CHARACTER_WITNESS_WALK = "Character_Witness_Walk";
    private const string ANIM_CHARACTER_VIP_POSE = "Character_VIP_Pose";
    private const string ANIM_CHARACTER_SALUTE = "Character_Salute";

    [SerializeField]
    private SkinnedMeshRenderer[] m_skin;

    [SerializeField]
    private MeshRenderer[] m_noses;

    [SerializeField]
    private MeshRenderer[] m_ears;

    [SerializeField]
    private MeshRenderer[] m_hair;

    /// <summary>
    /// Collected with includeInactive true, so hidden items can be found and shown later.
    /// </summary>
    private CosmeticItem[] m_cosmetics;
    private KWCore.UI.UIAnimator m_anim;

    private void Awake()
    {
        m_anim = GetComponent<KWCore.UI.UIAnimator>();
        m_cosmetics = GetComponentsInChildren<CosmeticItem>(true);

        // Subscribed in Awake rather than OnEnable, so the handlers still run while the object is
        // inactive; that is what lets ShowStartScreen turn it back on.
        UnlockManager.CosmeticEquipped += UnlockManager_CosmeticEquipped;
        GameplayEvents.GameStarted += GameplayEvents_GameStarted;
        GameplayEvents.ShowStartScreen += GameplayEvents_ShowStartScreen;
        GameplayEvents.SkinToneChanged += ChangeSkinTone;
    }

    public void StepForward(Action callback = null)
    {
        m_anim.PlayAnimation(ANIM_CHARACTER_STEPFOWARD, callback);
    }

    public void StepBack(Action callback = null)
    {
        m_anim.PlayAnimation(ANIM_CHARACTER_STEPBACK, callback);
    }

    public void Selected(Action callback = null)
    {
        m_anim.PlayAnimation(ANIM_CHARACTER_SALUTE, callback);
    }

    private void ChangeSkinTone(Material skinTone, Material nose, Material ears, Material hair)
    {
        // Each material is applied only when it is set, so a caller can change one part and leave
        // the rest as they are.
        if (skinTone)
        {
            foreach (SkinnedMeshRenderer item in m_skin)
            {
                item.material = skinTone;
            }
        }

        if (nose)
        {
            foreach (MeshRenderer item in m_noses)
            {
                item.material = nose;
            }
        }

        if (ears)
        {
            foreach (MeshRenderer item in m_ears)
            {
                item.material = ears;
            }
        }

        if (hair)
        {
            foreach (MeshRenderer item in m_hair)
            {
                item.material = hair;
            }
        }
    }

    private void GameplayEvents_ShowStartScreen()
    {
        gameObject.SetActive(true);
    }

    private void GameplayEvents_GameStarted()
    {
        gameObject.SetActive(false);
    }

    private void Start()
    {
        // The same ChangeSkinTone also serves as the SkinToneChanged handler, so startup and later
        // changes share one path.
        WearCosmetic(CosmeticManager.Instance.GetClientIDOfCurrentCosmetic());
        Material skin = CharacterSelectionManager.Instance.GetSkinTone();
        Material ears = CharacterSelectionManager.Instance.GetEarsTone();
        Material nose = CharacterSelectionManager.Instance.GetNoseTone();
        Material hair = CharacterSelectionManager.Instance.GetHairTone();
        ChangeSkinTone(skin, nose, ears, hair);
    }
    public void WearCosmetic(string clientID)
    {
        // All items are hidden first, so the previous cosmetic goes away even when no item matches
        // the new ID; each item is then handed the ID through CheckEnable.
        foreach (CosmeticItem item in m_cosmetics)
        {
            item.gameObject.SetActive(false);
        }

        foreach (CosmeticItem item in m_cosmetics)
        {
            item.CheckEnable(clientID);
        }
    }

    private void UnlockManager_CosmeticEquipped(string clientID)
    {
        WearCosmetic(clientID);
    }

    private void OnDestroy()
    {
        UnlockManager.CosmeticEquipped -= UnlockManager_CosmeticEquipped;
        GameplayEvents.GameStarted -= GameplayEvents_GameStarted;
        GameplayEvents.ShowStartScreen -= GameplayEvents_ShowStartScreen;
        GameplayEvents.SkinToneChanged -= ChangeSkinTone;
    }
}
