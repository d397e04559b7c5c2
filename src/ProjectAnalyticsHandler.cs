using UnityEngine;

/// <summary>
/// Analytics calls of the game. There is no analytics service here: each call writes one
/// "analytics: Event key=value ..." line to the log.
/// </summary>
public static class ProjectAnalyticsHandler
{
	public enum RewardChoice
	{
		NULL,
		COLLECT
	}

	public static void SendStageStarted()
	{
		Debug.Log("analytics: StageStarted");
	}

	/// <summary>
	/// completed is true when the stage was passed; score is the verdict's reward (0 to 2), or the
	/// preferred tool when sent at the start of an investigation.
	/// </summary>
	public static void SendStageOverEvent(RewardChoice rewardChoice, ToolsManager.Tool tool, bool completed, int score)
	{
		Debug.Log($"analytics: StageOver rewardChoice={rewardChoice} tool={tool} completed={completed} score={score}");
	}

	public static void CarScanned()
	{
		Debug.Log("analytics: CarScanned");
	}

	public static void CarPulledOver()
	{
		Debug.Log("analytics: CarPulledOver");
	}

	public static void CorrectlyPulledOver()
	{
		Debug.Log("analytics: CorrectlyPulledOver");
	}

	public static void CarSearched()
	{
		Debug.Log("analytics: CarSearched");
	}

	public static void SpeedingCarMissed()
	{
		Debug.Log("analytics: SpeedingCarMissed");
	}
}
