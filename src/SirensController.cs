/*
 * Switches the siren lights between a flashing animation and idle; Stop also deactivates every
 * direct child of the animator's transform.
 */
using KWCore.Utils;
using UnityEngine;

public class SirensController : MonoBehaviour
{
    private const string ANIM_LIGHTS = "Lights";
    private const string ANIM_LIGHTS_IDLE = "Lights_Idle";

    [SerializeField]
    private KWCore.UI.UIAnimator m_animator;

    public void Play()
    {
        m_animator.PlayAnimation(ANIM_LIGHTS);
    }

    public void Stop()
    {
        m_animator.PlayAnimation(ANIM_LIGHTS_IDLE);

        foreach (Transform lights in m_animator.transform)
        {
            lights.gameObject.SetActive(false);
        }
    }
}
