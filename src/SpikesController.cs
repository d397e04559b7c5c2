/*
 * Raises a spike strip by playing its animation when the spikes button event fires, and returns it
 * to idle when the game restarts. The subscriptions last from Awake until OnDestroy.
 */
using KWCore.Utils;
using UnityEngine;

public class SpikesController : MonoBehaviour
{
    private const string ANIM_SPIKESTRIP = "SpikeStrip";
    private const string ANIM_SPIKESIDLE = "SpikesIdle";

    [SerializeField]
    private KWCore.UI.UIAnimator m_animator;

    private void Awake()
    {
        GameplayEvents.SpikesButtonPressed += Gameplay_Spikes;
        GameplayEvents.RestartedGame += GameplayEvents_RestartedGame;
    }

    private void GameplayEvents_RestartedGame()
    {
        DeActivate();
    }

    private void OnDestroy()
    {
        GameplayEvents.SpikesButtonPressed -= Gameplay_Spikes;
        GameplayEvents.RestartedGame -= GameplayEvents_RestartedGame;
    }

    private void Gameplay_Spikes()
    {
        Activate();
    }

    public void Activate()
    {
        // Checking the current animation keeps repeated presses from restarting the strip part way
        // through.
        if(m_animator.GetCurrentAnim() != ANIM_SPIKESTRIP)
        {
            m_animator.PlayAnimation(ANIM_SPIKESTRIP);
        }
    }

    public void DeActivate()
    {
        m_animator.PlayAnimation(ANIM_SPIKESIDLE);
    }
}
