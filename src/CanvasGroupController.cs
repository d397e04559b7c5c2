/*
 * Shows, hides and fades a UI panel through its CanvasGroup, switching raycast blocking and
 * interactability along with alpha. A fade runs as a LerpFloatRoutine coroutine, and its handle is
 * kept so only one fade runs at a time.
 */
using System.Collections;
using NaughtyAttributes;
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class CanvasGroupController : MonoBehaviour
{
    [SerializeField] private CanvasGroup m_canvasGroup;

    /// <summary>
    /// Non-null while a fade runs; SetAlpha ignores new requests until it is cleared.
    /// </summary>
    private Coroutine m_alphaFadeRoutine;

    [Button]
    public void Activate()
    {
        gameObject.SetActive(true);
        m_canvasGroup.alpha = 1f;
        m_canvasGroup.blocksRaycasts = true;
        m_canvasGroup.interactable = true;
    }

    public void SetAlpha(float alpha, float duration)
    {
        // A call made during a running fade is dropped, not queued, so the panel keeps heading to
        // the earlier target.
        if (m_alphaFadeRoutine == null)
        {
            m_alphaFadeRoutine = StartCoroutine(LerpFloatRoutine(m_canvasGroup.alpha, alpha, duration, x =>
            {
                m_canvasGroup.alpha = x;
            }, x =>
            {
                StopCoroutine(m_alphaFadeRoutine);
                m_alphaFadeRoutine = null;
            }));
        }
    }
    
    /// <summary>
    /// Steps by unscaled time, so it keeps going while timeScale is zero.
    /// </summary>
    public static IEnumerator LerpFloatRoutine(float startValue, float endValue, float duration, System.Action<float> valueChangedCallback, System.Action<float> finishedCallback = null, AnimationCurve curve = null, bool clamp = true)
    {
        float delta = 0.0f;
        float result = 0.0f;

        // The body runs once more after delta passes duration, and with clamping that pass sends
        // exactly endValue: duration 0.5 with 0.2 s frames gives t of 0.4, 0.8, then 1.
        while (delta <= duration)
        {
            delta += Time.unscaledDeltaTime;
            float t = clamp ? Mathf.Clamp01(delta / duration) : (delta / duration);

            if (curve != null)
            {
                // With clamp off, t can pass 1 on the final frame and overshoot endValue.
                result = clamp ? Mathf.Lerp(startValue, endValue, curve.Evaluate(t)) : Mathf.LerpUnclamped(startValue, endValue, curve.Evaluate(t));
            }
            else
            {
                result = clamp ? Mathf.Lerp(startValue, endValue, t) : Mathf.LerpUnclamped(startValue, endValue, t);
            }

            valueChangedCallback(result);

            yield return null;
        }

        // The finished callback receives endValue even if the last reported value overshot.
        result = endValue;
        
        if (finishedCallback != null)
        {
            finishedCallback(result);
        }
    }
    
    /// <summary>
    /// Leaves alpha alone, so a visible panel can be made non-interactive.
    /// </summary>
    public void SetInteractable(bool interactable)
    {
        m_canvasGroup.blocksRaycasts = interactable;
        m_canvasGroup.interactable = interactable;
    }
    
    public void SetAlpha(float alpha)
    {
        m_canvasGroup.alpha = alpha;
    }

    [Button]
    public void Deactive()
    {
        gameObject.SetActive(false);
        // Deactivating stops a running fade, so its handle is cleared for the next SetAlpha.
        m_alphaFadeRoutine = null;
        m_canvasGroup.alpha = 0f;
        m_canvasGroup.blocksRaycasts = false;
        m_canvasGroup.interactable = false;
    }
}
