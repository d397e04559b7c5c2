using System;

/// <summary>
/// One level's rules. Stages are StageScriptable clientIDs, spawn rates are milliseconds, and an
/// escape distance of 0 means the LevelManager fallback.
/// </summary>
[Serializable]
public class Level
{
	public string[] stages;
	public int speedLimit;
	public int spawnRateMin;
	public int spawnRateMax;
	public float escapeDistance;
	public bool policeChase;
	public float carMovementSpeedModifier = 1f;
}
