/*
 * Remembers the latest round outcome, set by pull-over, spike, crash and escape events or by
 * SetAction, together with an investigation type. ShowEmoji broadcasts both along with a text.
 */
using UnityEngine;
using KWCore.Utils;
using KWGameplay;

public class EmojisController : MonoSingleton<EmojisController>
{
	private RoundResults   m_action;
	private AppropriatePunishment m_investigation;

	private void Awake()
	{
		GameplayEvents.PullOverButtonPressed	+= Gameplay_PulledOver;
		GameplayEvents.SpikesButtonPressed		+= Gameplay_Spiked;
		GameplayEvents.PlayerCrashedEvent		+= Gameplay_Crashed;
		GameplayEvents.EscapedEvent             += Gameplay_Escaped;
	}

	private void Gameplay_Escaped()
	{
		m_action = RoundResults.ESCAPED;
	}

	private void Gameplay_PulledOver()
	{
		m_action = RoundResults.PULLED_OVER;
	}

	private void Gameplay_Spiked()
	{
		m_action = RoundResults.SPIKED;
	}

	private void Gameplay_Crashed()
	{
        m_action = RoundResults.CRASHED_INTO;
	}

    public void SetAction(RoundResults action)
    {
        m_action = action;
    }

	public void SetInvestigationType(AppropriatePunishment investigation) {
		m_investigation = investigation;
	}

	public void ShowEmoji(string text)
	{
		GameplayEvents.SendShowEmojiEvent(m_action, m_investigation, text);
	}

	/// <summary>
	/// Both values go back to NONE; GameManager.ResetScene calls this so a new round does not reuse
	/// the previous outcome.
	/// </summary>
	public void ResetActions()
	{
		m_action = RoundResults.NONE;
		m_investigation = AppropriatePunishment.NONE;
	}

	protected override void Init ()
	{}
}
