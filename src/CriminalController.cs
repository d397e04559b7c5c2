/*
 * Drives a character's reactions through UIAnimator states by name. It moves the character with
 * AutoMoveTo for walks and hides the held weapon on disarm.
 */
using System;
using KWCore.UI;
using KWCore.Utils;
using UnityEngine;

public class CriminalController : MonoBehaviour
{
    [SerializeField] private Transform m_weaponPivot;

    private UIAnimator m_uiAnimator;
    private Coroutine  m_walkCo;

    void Awake()
    {
        m_uiAnimator = GetComponent<UIAnimator>();
    }

    public void PlayDisarm()
    {
        // Only the first child of the weapon pivot is hidden; Transform.GetChild throws if the
        // pivot has no children.
        m_weaponPivot.GetChild(0).gameObject.SetActive(false);
    }

    public void PlayWalkTo(Vector3 position, float duration, Action finishedCallback)
    {
        m_uiAnimator.PlayAnimation("Walk");
        // The walk coroutine is kept so PlayStun can stop it through CoroutineHelper.
        m_walkCo = transform.AutoMoveTo(transform.position, position, duration,
                                        KWGameplay.KWEase.Type.LINEAR, finishedCallback, true);
    }

    public void PlayStun(Action finishedCallback)
    {
        if (m_walkCo != null)
        {
            CoroutineHelper.Instance.StopCoroutine(m_walkCo);
        }

        // Any walk is stopped first, so the character stays where the stun caught it.
        m_uiAnimator.PlayAnimation("GuardTasered", finishedCallback);
    }

    public void PlayArrest()
    {
        m_uiAnimator.PlayAnimation("Character_Arrested_Guilty");
    }

    public void PlaySurrender()
    {
        m_uiAnimator.PlayAnimation("Character_HandsUp");
    }
}
