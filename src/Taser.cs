/*
 * Animates a two-wire taser shot. Attack stores the target and starts a coroutine that extends
 * both line renderers out to the target over 0.3 s, invokes the hit callback, waits 2 s, then
 * pulls the wires back and hides them. On each line, point 0 stays at its own transform and point
 * 1 moves along a lerp eased by an AnimationCurve. The target is read once when the coroutine
 * begins and is cleared when it ends.
 */
using System;
using System.Collections;
using UnityEngine;

public class Taser : MonoBehaviour
{
    private const string ANIM_TASERGUN_FIRES = "TaserGun-Fires";

    private const string TASER_IDLE = "ThiefTaserIdle";

    private const int END_TASER_INDEX = 1;
    private const int START_TASER_INDEX = 0;
    private const float TASER_TO_TARGET_TIME = 0.3f;
    private const int TASERED_ANIM_LENGTH = 2;

    [SerializeField]
    private float m_heightOffset = 1;

    [SerializeField]
    private float m_enemyWidth = 1;

    [SerializeField]
    private LineRenderer m_lrLeft;

    [SerializeField]
    private LineRenderer m_lrRight;

    [SerializeField]
    private AnimationCurve m_movementLerp;

    [SerializeField]
    private AnimationCurve m_returnMovementLerp;

    [SerializeField]
    private KWCore.UI.UIAnimator m_uiAnim;

    private Transform m_currentTarget;
    private float m_minAttackDistance;
    
    public void Awake()
    {
        // The wires stay hidden until a shot starts.
        EnableLineRender(false);
        m_uiAnim.PlayAnimation(TASER_IDLE);

    }

    private void EnableLineRender(bool show)
    {
        m_lrLeft.gameObject.SetActive(show);
        m_lrRight.gameObject.SetActive(show);
    }

    private void SetStartPos()
    {
        m_lrRight.SetPosition(START_TASER_INDEX, m_lrRight.transform.position);
        m_lrLeft.SetPosition(START_TASER_INDEX, m_lrLeft.transform.position);
    }

    private IEnumerator StartAtack(Action hitCallback)   
    {
        EnableLineRender(true);
        SetStartPos();

        // Vector3.left is negated for the right wire, so the two ends are spread along world x.
        // Example: width 1, height 1, target at (0,0,5) gives endRight (1,1,5) and endLeft
        // (-1,1,5).
        Vector3 width = Vector3.left * m_enemyWidth;
        Vector3 offset = Vector3.up * m_heightOffset;

        // The end points are computed once, so a target that moves during the shot is not
        // followed.
        Vector3 endRight = m_currentTarget.position + offset - width;
        Vector3 endLeft = m_currentTarget.position + offset + width;

        float duration = TASER_TO_TARGET_TIME;
        float delta = 0;
        Vector3 linePosRight;
        Vector3 linePosLeft;
        // The time check runs before delta is added, so the last frame can push time past 1;
        // Vector3.Lerp clamps t to the 0 to 1 range.
        while (delta <= duration)
        {
            delta += Time.deltaTime;
            float time = (delta / duration);

            time = m_movementLerp.Evaluate(time);

            linePosRight = Vector3.Lerp(m_lrRight.transform.position, endRight, time);
            linePosLeft = Vector3.Lerp(m_lrLeft.transform.position, endLeft, time);
            m_lrRight.SetPosition(END_TASER_INDEX, linePosRight);
            m_lrLeft.SetPosition(END_TASER_INDEX, linePosLeft);
            yield return null;
        }

        hitCallback.Invoke();

        // This wait covers the tasered animation before the wires are pulled back.
        yield return new WaitForSeconds(TASERED_ANIM_LENGTH);

        delta = 0;

        while (delta <= duration)
        {
            delta += Time.deltaTime;
            float time = (delta / duration);
            // Point 0 is reset on every frame of the retract, so the wires track the taser if it
            // has moved.
            SetStartPos();
            time = m_returnMovementLerp.Evaluate(time);
            linePosRight = Vector3.Lerp(endRight, m_lrRight.transform.position, time);
            linePosLeft = Vector3.Lerp(endLeft, m_lrLeft.transform.position, time);
            m_lrRight.SetPosition(END_TASER_INDEX, linePosRight);
            m_lrLeft.SetPosition(END_TASER_INDEX, linePosLeft);
            yield return null;
        }

        EnableLineRender(false);
        
        m_currentTarget = null;
    }

    public void Attack(Transform enemy, Action hitCallback)
    {
        m_currentTarget = enemy;
        // AnimEvent_Fire uses whatever target is stored, so the target has to be set first.
        AnimEvent_Fire(hitCallback);
    }

    public void AnimEvent_Fire(System.Action hitCallback)
    {
        StartCoroutine(StartAtack(hitCallback));
    }
}
