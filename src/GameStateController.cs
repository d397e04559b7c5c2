/*
 * Runs the gameplay state machine for a pull-over round. Public Set methods perform their side
 * effects (analytics, fades, payouts, coroutines) and then call SetState, which stores the new
 * GameStates value and raises the state-changed event only when the value differs. The verdict
 * methods SetLetGoState, SetFinedState and SetArrestState judge the player's choice against the
 * car's appropriate punishment and store the outcome in m_incrementStage and m_reward. After
 * NEXT_ROUND_TIME they call SetRoundComplete, which reads that stored outcome after an
 * interstitial ad. It then either advances the level stage or ends the round as a game over and
 * moves to the next stage.
 */
using KWCore.UI;
using KWCore.Utils;
using System;
using System.Collections;
using UnityEngine;

public class GameStateController : MonoSingleton<GameStateController>
{
	const float NEXT_ROUND_TIME = 2.5f;
	const int TARGET_CAR_PROGRESSION_BONUS = 2;

	LevelCompleteTextGenerator m_textGenerator;
	GameStates m_currentState;
	/// <summary>
	/// Set by the verdict methods or by the two-argument SetRoundComplete. The one-argument
	/// overload, reached later from the delayed coroutines, branches on it.
	/// </summary>
	bool m_incrementStage = false;
    /// <summary>
    /// Outcome of the latest verdict; its integer value (0, 1 or 2) is what stage-over analytics
    /// receive.
    /// </summary>
    private Reward m_reward = Reward.NEGATIVE;

	private enum Reward
    {
		NEGATIVE = 0,
		AVERAGE = 1,
		PERFECT = 2
	}

	private void Awake()
    {
		m_textGenerator = new LevelCompleteTextGenerator();
	}

	#region STATE CHANGE EVENTS
	public void SetIntro()
	{
		SetState(GameStates.INTRO);
	}

	public void SetCharacterSelect()
	{
		SetState(GameStates.CHARACTER_SELECT);
	}

	public void SetMissionIntroState()
    {
		var level = MonoSingleton<LevelManager>.Instance;
		var currentStageData = level.GetCurrentStageData();
		// The mission intro is shown for a police-chase level not yet seen, or for a stage whose
		// target vehicle type is not GENERIC; otherwise the flow goes straight to the cop scene.
		bool showMissionIntro = level.IsLevelPoliceChase() || currentStageData.targetVehicleType != CarType.GENERIC;

		if (showMissionIntro)
		{
			SetState(GameStates.MISSION_INTRO);
		}
		else
		{
			SetCopScene();
		}
	}

	public void SetCopScene()
	{
		SetState(GameStates.COP_SCENE);
	}

	public void SetInvestigationState(bool wasSpiked)
	{
		DriverAttribute car = MonoSingleton<GameManager>.Instance.GetInteractedCarData();
		AppropriatePunishment appropriatePunishment = car.GetAppropriatePunishment();
		// Reported to analytics as the preferred tool: 0 when the car should be let go, 2 for any
		// punishment.
		int preferredTool = 0;

		if (appropriatePunishment != AppropriatePunishment.LET_GO)
		{
			preferredTool = 2;
		}

		ToolsManager.Tool tool = wasSpiked ? ToolsManager.Tool.TIRES : ToolsManager.Tool.PULL_OVER;
		ProjectAnalyticsHandler.SendStageOverEvent(ProjectAnalyticsHandler.RewardChoice.COLLECT, tool, false, preferredTool);
		MonoSingleton<LevelManager>.Instance.LaptopMiniGameStarted();
		ProjectAnalyticsHandler.CarPulledOver();

		if (car.GetAppropriatePunishment() != AppropriatePunishment.LET_GO)
		{
			ProjectAnalyticsHandler.CorrectlyPulledOver();
		}

		var fade = PopUpBase.ShowPopup<PopUpFadeTransition>("Prefabs/Popups/PopUpFadeTransition");

		// The state changes inside the fade's callback rather than immediately, so listeners react
		// only when DoFade invokes it.
		fade.DoFade(() => 
		{
			SetState(GameStates.INVESTIGATION_SCENE);
		});
	}

	public void SetApproachingCarState()
    {
		ProjectAnalyticsHandler.CarPulledOver();

		if (MonoSingleton<GameManager>.Instance.GetInteractedCarData().GetAppropriatePunishment() != AppropriatePunishment.LET_GO)
		{
			ProjectAnalyticsHandler.CorrectlyPulledOver();
		}

		var fade = PopUpBase.ShowPopup<PopUpFadeTransition>("Prefabs/Popups/PopUpFadeTransition");

		fade.DoFade(() =>
		{
			SetState(GameStates.APPROACHING_CAR);
		});
	}
	
	public GameStates GetCurrentState()
	{
		return m_currentState;
	}

	public void SetRoundFailed(float nextRoundDelay = 3f)
    {
		// The coroutine is started first but yields straight away. After nextRoundDelay seconds (3
		// by default) it triggers the next stage transition and restarts the highway minigame.
		StartCoroutine(DelayedRoundFailed(nextRoundDelay));
		SetState(GameStates.ROUND_FAILED);
		ProjectAnalyticsHandler.SendStageOverEvent(ProjectAnalyticsHandler.RewardChoice.NULL, ToolsManager.Tool.PULL_OVER, false, 0);
	}

	public void DebugForceLevelComplete()
    {
		// IncrementProgress clamps at 1, so 1000 just fills the progress bar. IncrementStage in
		// SetRoundCompleteInternal then reports the level as complete.
		MonoSingleton<LevelManager>.Instance.IncrementProgress(1000);
		MonoSingleton<KWGameplay.GameProgressManager>.Instance.OverrideStage(10);
		SetRoundCompleteInternal(ToolsManager.Tool.LET_GO);
	}

	public void SetRoundComplete(ToolsManager.Tool tool, bool incrementStage)
	{
		m_incrementStage = incrementStage;
		SetRoundComplete(tool);
	}

	public void SetRoundComplete(ToolsManager.Tool tool)
    {
		// Progressing rounds take the level-stage path after a stage-complete ad. Failed rounds
		// show a stage-fail ad, send a game over and move to the next stage without calling
		// IncrementStage.
		if (m_incrementStage)
		{
			MonoSingleton<InterstitialManager>.Instance.TryShowAd(AdLocations.STAGE_COMPLETE, () =>
			{
				SetRoundCompleteInternal(tool);
			});
		}
		else
		{
			MonoSingleton<InterstitialManager>.Instance.TryShowAd(AdLocations.STAGE_FAIL, () =>
			{
				ProjectAnalyticsHandler.SendStageOverEvent(ProjectAnalyticsHandler.RewardChoice.NULL, tool, false, (int)m_reward);
				GameplayEvents.SendGameOverEvent();
				MonoSingleton<SceneController>.Instance.NextStageTransition();
				MonoSingleton<LevelManager>.Instance.HighwayMiniGameStarted();
			});
		}
	}

	void SetRoundCompleteInternal(ToolsManager.Tool tool)
    {
		// IncrementStage returns true only when progress has reached 1. When it returns false, the
		// stage transition has already happened inside it, so only analytics and the highway
		// minigame restart remain.
		if (!MonoSingleton<LevelManager>.Instance.IncrementStage())
		{
			ProjectAnalyticsHandler.SendStageOverEvent(ProjectAnalyticsHandler.RewardChoice.NULL, tool, true, (int)m_reward);
			MonoSingleton<LevelManager>.Instance.HighwayMiniGameStarted();
		}
		else if (MonoSingleton<KWUserInterface.ScreenManager>.Instance.GetCurrentScreen().gameObject
			.TryGetComponent<LevelCompleteScreen>(out var levelCompleteScreen))
        { 
			// Reached only on level completion, when the current screen carries a
			// LevelCompleteScreen component; the screen is told which tool closed the level.
			levelCompleteScreen.SetToolUsed(tool);
		}
		SetState(GameStates.ROUND_COMPLETE);
	}

	/// <summary>
	/// Maps the car's appropriate punishment and the player's choice to (can progress, reward). The
	/// exact punishment gives PERFECT, and one step more lenient gives AVERAGE (LET_GO for FINE,
	/// FINE for ARREST). Anything else, including a harsher choice, fails with NEGATIVE. LET_GO
	/// cars accept only LET_GO, which earns AVERAGE. For example, ARREST judged with FINE yields
	/// (true, AVERAGE).
	/// </summary>
	Tuple<bool, Reward> CanPlayerMoveForward(AppropriatePunishment appropriatePunishment, AppropriatePunishment userSelected)
    {
		bool canProgress = false;
		Reward reward = Reward.NEGATIVE;

		switch (appropriatePunishment)
		{
			case AppropriatePunishment.LET_GO:
				if (userSelected == AppropriatePunishment.LET_GO)
				{
					canProgress = true;
					reward = Reward.AVERAGE;
				}
				break;
			case AppropriatePunishment.FINE:
				switch (userSelected)
				{
					case AppropriatePunishment.LET_GO:
						canProgress = true;
						reward = Reward.AVERAGE;
						break;
					case AppropriatePunishment.FINE:
						canProgress = true;
						reward = Reward.PERFECT;
						break;
				}
				break;
			case AppropriatePunishment.ARREST:
				switch (userSelected)
				{
					case AppropriatePunishment.FINE:
						canProgress = true;
						reward = Reward.AVERAGE;
						break;
					case AppropriatePunishment.ARREST:
						canProgress = true;
						reward = Reward.PERFECT;
						break;
				}
				break;
		}

		return new Tuple<bool, Reward>(canProgress, reward);
	}

	public void SetLetGoState()
    {
		DriverAttribute car = MonoSingleton<GameManager>.Instance.GetInteractedCarData();
		var canProgress = CanPlayerMoveForward(car.GetAppropriatePunishment(), AppropriatePunishment.LET_GO);

		m_incrementStage = canProgress.Item1;
		m_reward = canProgress.Item2;
        // AVERAGE outcomes set the reduced-reward flag passed to Economy.
        bool reducedReward = canProgress.Item2 == Reward.AVERAGE;

        RatingTypes rating = RatingTypes.BAD;
		string commentaryText = "";

		// The rating is separate from progression: a FINE car that is let go still progresses with
		// AVERAGE but is rated BAD here.
		if (car.GetAppropriatePunishment() == AppropriatePunishment.LET_GO) 
		{
			rating = RatingTypes.GOOD;
		}

		long moneyEarned;
        // Commentary is the car's own localised let-go text when it has one. Otherwise it is a
        // random entry from the config list, and it stays empty if that list is empty.
        if (!string.IsNullOrEmpty(car.GetLetGoText()))
            commentaryText = Ellavio.GetLocalisedText(car.GetLetGoText());
        else if (GameplayConfig.Instance.letGoTexts.Count > 0)
        {
            int rng = UnityEngine.Random.Range(0, GameplayConfig.Instance.letGoTexts.Count);
            commentaryText = GameplayConfig.Instance.letGoTexts[rng];
        }

		// The target-vehicle payout applies only when the stage has a non-GENERIC target type and
		// this car is the target. The amount is computed even for a failed verdict and still sent
		// in the rating event, but it is added to earnings only when progressing.
		moneyEarned = Economy.GetMoneyEarnedPerStage(MonoSingleton<LevelManager>.Instance.GetCurrentStageData().targetVehicleType != CarType.GENERIC && car.targetVehicle, reducedReward);
		if (m_incrementStage)
        {
			MonoSingleton<GameManager>.Instance.IncrementMoneyEarned(moneyEarned);
			// Each correct verdict adds an equal share of the bar. With 4 stages that share is
			// 0.25, so four correct stages reach 1 and the following IncrementStage ends the
			// level.
			float progressAmount = 1f / MonoSingleton<LevelManager>.Instance.GetCurrentLevel().stages.Length;
			MonoSingleton<LevelManager>.Instance.IncrementProgress(progressAmount);
		}

		GameplayEvents.SendAnswerRatingEvent(rating, moneyEarned, commentaryText);
		StartCoroutine(DoLetGoRoutine());
		SetState(GameStates.LET_GO);
	}

	int ResponseToInt(Reward reward)
    {
		switch (reward)
        {
			case Reward.NEGATIVE:
				return 0;
			case Reward.AVERAGE:
				return 1;
			case Reward.PERFECT:
				return 2;
			default:
				return 0;
		}
	}

	public void SetFinedState()
    {
		DriverAttribute car = MonoSingleton<GameManager>.Instance.GetInteractedCarData();
		var canProgress = CanPlayerMoveForward(car.GetAppropriatePunishment(), AppropriatePunishment.FINE);
        bool reducedReward = canProgress.Item2 == Reward.AVERAGE;


		m_incrementStage = canProgress.Item1;
		m_reward = canProgress.Item2;

		RatingTypes rating = RatingTypes.BAD;
		string commentaryText = "";

		// Fining is rated GOOD for both FINE and ARREST cars, the same cases in which
		// CanPlayerMoveForward lets a FINE choice progress.
		if (car.GetAppropriatePunishment() == AppropriatePunishment.FINE || car.GetAppropriatePunishment() == AppropriatePunishment.ARREST) 
		{
			rating = RatingTypes.GOOD;
		}

		long moneyEarned;
		if (!string.IsNullOrEmpty(car.GetFinedText())) commentaryText = Ellavio.GetLocalisedText(car.GetFinedText());
		else if (GameplayConfig.Instance.finedTexts.Count > 0)
		{
			int rng = UnityEngine.Random.Range(0, GameplayConfig.Instance.finedTexts.Count);
			commentaryText = GameplayConfig.Instance.finedTexts[rng];
		}

		moneyEarned = Economy.GetMoneyEarnedPerStage(MonoSingleton<LevelManager>.Instance.GetCurrentStageData().targetVehicleType != CarType.GENERIC && car.targetVehicle, reducedReward);
		if (m_incrementStage)
		{
			MonoSingleton<GameManager>.Instance.IncrementMoneyEarned(moneyEarned);
			float progressAmount = 1f / MonoSingleton<LevelManager>.Instance.GetCurrentLevel().stages.Length;
			MonoSingleton<LevelManager>.Instance.IncrementProgress(progressAmount);
		}

		GameplayEvents.SendAnswerRatingEvent(rating, moneyEarned, commentaryText);
		StartCoroutine(DoFinedRoutine());
		SetState(GameStates.FINED);
	}

	public void SetArrestState()
    {
		DriverAttribute car = MonoSingleton<GameManager>.Instance.GetInteractedCarData();
		var canProgress = CanPlayerMoveForward(car.GetAppropriatePunishment(), AppropriatePunishment.ARREST);

		m_incrementStage = canProgress.Item1;
		m_reward = canProgress.Item2;
        bool reducedReward = canProgress.Item2 == Reward.AVERAGE;

        RatingTypes rating = RatingTypes.BAD;
		string commentaryText = "";

		// Rated GOOD for FINE or ARREST cars; progression and reward still come from
		// CanPlayerMoveForward.
		if (car.GetAppropriatePunishment() == AppropriatePunishment.FINE || car.GetAppropriatePunishment() == AppropriatePunishment.ARREST) 
		{
			rating = RatingTypes.GOOD;
		}

		long moneyEarned;
        if (!string.IsNullOrEmpty(car.GetArrestText()))
            commentaryText = Ellavio.GetLocalisedText(car.GetArrestText());
        else if (GameplayConfig.Instance.arrestedTexts.Count > 0)
        {
            int rng = UnityEngine.Random.Range(0, GameplayConfig.Instance.arrestedTexts.Count);
            commentaryText = GameplayConfig.Instance.arrestedTexts[rng];
        }

		moneyEarned = Economy.GetMoneyEarnedPerStage(MonoSingleton<LevelManager>.Instance.GetCurrentStageData().targetVehicleType != CarType.GENERIC && car.targetVehicle, reducedReward);
		if (m_incrementStage)
        {
			MonoSingleton<GameManager>.Instance.IncrementMoneyEarned(moneyEarned);
			float progressAmount = 1f / MonoSingleton<LevelManager>.Instance.GetCurrentLevel().stages.Length;
			MonoSingleton<LevelManager>.Instance.IncrementProgress(progressAmount);
		} 

		GameplayEvents.SendAnswerRatingEvent(rating, moneyEarned, commentaryText);
		StartCoroutine(DoArrestRoutine());
		SetState(GameStates.ARRESTED);
	}

	public void SetMissionFailedState()
	{
		StartCoroutine(DelayedMissionFailedReload());
		SetState(GameStates.MISSION_FAILED);
	}

	public void SetLevelComplete()
    {
		SetState(GameStates.LEVEL_COMPLETE);
	}

	/// <summary>
	/// Each verdict coroutine waits NEXT_ROUND_TIME (2.5 s) so the verdict state can play out
	/// before the round is closed with the matching tool.
	/// </summary>
	IEnumerator DoLetGoRoutine()
	{
		yield return new WaitForSeconds(NEXT_ROUND_TIME);
		SetRoundComplete(ToolsManager.Tool.LET_GO);
	}

	IEnumerator DoFinedRoutine()
	{
		yield return new WaitForSeconds(NEXT_ROUND_TIME);
		SetRoundComplete(ToolsManager.Tool.FINE);
	}

	IEnumerator DoArrestRoutine()
	{
		yield return new WaitForSeconds(NEXT_ROUND_TIME);
		SetRoundComplete(ToolsManager.Tool.ARREST);
	}

	/// <summary>
	/// Waits one second, records a fixed failure entry in the level-complete details, then reloads
	/// the level.
	/// </summary>
	private IEnumerator DelayedMissionFailedReload()
	{
		yield return new WaitForSeconds(1f);
		string missionResult = "Mission Failed/¥0";
		MonoSingleton<GameManager>.Instance.AddLevelCompleteDetailsBad(missionResult);
		MonoSingleton<SceneController>.Instance.ReloadLevelTransition();
	}

	IEnumerator DelayedRoundFailed(float nextRoundDelay)
    {
		yield return new WaitForSeconds(nextRoundDelay);
		MonoSingleton<SceneController>.Instance.NextStageTransition();
		MonoSingleton<LevelManager>.Instance.HighwayMiniGameStarted();
	}
	#endregion

	/// <summary>
	/// Requests for the state already current are ignored, so listeners never receive a duplicate
	/// change event.
	/// </summary>
	private void SetState(GameStates state)
    {
		if (m_currentState != state)
        {
			m_currentState = state;
			GameplayEvents.SendGameStateChangedEvent(m_currentState);
		}
	}

	protected override void Init()
	{
	}
}
