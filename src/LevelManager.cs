/*
 * Holds the current level and stage for gameplay. It maps the saved level number onto its list of
 * level assets, resolves stage names to stage assets, and tracks the stage index, the stages
 * completed and a progress value kept between 0 and 1. Game flow adds progress through
 * IncrementProgress and closes stages through IncrementStage. IncrementStage raises the
 * stage-complete event and, once progress reaches 1, switches to the level complete screen instead
 * of the next stage. The class also records which minigame is active and when it started, and
 * remembers which police-chase levels have been shown.
 */
using GameRequests;
using KWCore.Umbrella;
using KWCore.Utils;
using KWGameplay;
using NaughtyAttributes;
using System.Collections.Generic;
using UnityEngine;

public class LevelManager : MonoSingleton<LevelManager>, LevelServer.IDelegate
{
    private const float TARGET_COMPLETION = 1f;
    private const float DISTANCE_FALL_BACK = 35; //distance from car to pull over point at which the car is sent away
    [SerializeField] private StageScriptable[] m_allStages;
    [SerializeField, ReadOnly] private Level m_currentLevelData;
    [SerializeField, ReadOnly] private StageScriptable m_currentStageData;
    private int m_currentStageIdx;
    private int m_stagesCompleted;
    private float m_progress;
    private LevelServer m_levelServer;

    [SerializeField] private List<LevelDataScriptable> m_levels;
    /// <summary>
    /// Swapped in for m_levels on stage completion whenever it holds any entries.
    /// </summary>
    private List<LevelDataScriptable> m_updatedLevels;

    private DriverAttribute[] m_drivers;
    public enum MiniGame { HIGHWAY, LAPTOP, SEARCH, APPROACHING_CAR }
    private MiniGame m_currentMinigame;

    private long m_levelStartTime;

    public void HighwayMiniGameStarted()
    {
        SetMiniGame(MiniGame.HIGHWAY);
        MiniGameStartedCommon();
    }

    public void LaptopMiniGameStarted()
    {
        SetMiniGame(MiniGame.LAPTOP);
        MiniGameStartedCommon();
    }

    private void MiniGameStartedCommon()
    {
        // Starting any minigame resets the stage timer that GetStageTime reads, in epoch
        // milliseconds.
        m_levelStartTime = TimeUtils.GetEpochTimeMills();
        ProjectAnalyticsHandler.SendStageStarted();
    }

    public long GetStageTime()
    {
        return TimeUtils.GetEpochTimeMills() - m_levelStartTime;
    }

    protected override void Init()
    {
    }

    private void Awake()
    {
        GameplayEvents.GameOver += GameplayEvents_GameOver;
        GameplayEvents.StageComplete += GameplayEvents_StageComplete;

        m_updatedLevels = new List<LevelDataScriptable>();

        // Level data is loaded for the saved level after loop mapping, so m_levels needs an entry
        // at that index.
        m_currentLevelData = m_levels[GetLevel()].level;
        Debug.Log(GetLevel());

        m_currentStageData = GetCurrentStage();
        m_drivers = m_currentStageData.GetDrivers();
    }

    public MiniGame GetCurrentMinigame() => m_currentMinigame;
    public void SetMiniGame(MiniGame minigame) => m_currentMinigame = minigame;

    private void GameplayEvents_StageComplete()
    {
        if (m_updatedLevels.Count > 0)
        {
            m_levels = m_updatedLevels;
        }

        m_currentStageData = GetCurrentStage();
    }

    private void GameplayEvents_GameOver()
    {
        // Drivers are reshuffled in place on game over, so the next attempt receives them in a
        // reshuffled order.
        m_drivers.Shuffle();
    }

    public DriverAttribute[] GetDrivers()
    {
        return m_drivers;
    }

    public int StageCountPerLevel(int level)
    {
        level = GetLevel(level);
        return m_levels[level].level.stages.Length;
    }
    public StageScriptable GetCurrentStage()
    {
        // Stage names listed in the level are matched against clientID. If none matches, the first
        // entry of m_allStages is returned.
        StageScriptable result = m_allStages[0];
        string name = m_currentLevelData.stages[m_currentStageIdx];

        foreach (StageScriptable stage in m_allStages)
        {
            if (stage.clientID == name)
            {
                return stage;
            }
        }

        return result;
    }

    /// <summary>
    /// Same lookup, for an explicit stage index.
    /// </summary>
    public StageScriptable GetCurrentStage(int stageIndex)
    {
        StageScriptable result = m_allStages[0];
        string name = m_currentLevelData.stages[stageIndex];

        foreach (StageScriptable stage in m_allStages)
        {
            if (stage.clientID == name)
            {
                return stage;
            }
        }

        return result;
    }

    public Level GetCurrentLevel()
    {
        return m_currentLevelData;
    }

    public void UpdateLevel()
    {
        m_currentLevelData = m_levels[GetLevel()].level;
        // Reloading the level restarts at stage 0 with no stages completed. Progress is left as it
        // is and is cleared only by ResetProgress.
        m_stagesCompleted = 0;
        m_currentStageIdx = 0;
        m_currentStageData = GetCurrentStage();
        m_drivers = m_currentStageData.GetDrivers();
    }

    [Button]
    public bool IncrementStage()
    {
        bool result = false;
        m_stagesCompleted++;
        // The index wraps: with 5 stages, index 4 goes back to 0, while m_stagesCompleted keeps
        // counting.
        m_currentStageIdx++;
        m_currentStageIdx %= m_currentLevelData.stages.Length;
        // The event fires after the index moves, so its handler already resolves the new stage;
        // the explicit lookup below gives the same stage.
        GameplayEvents.SendStageCompleteEvent();
        m_currentStageData = GetCurrentStage(m_currentStageIdx);

        // Progress, not the stage count, decides level completion. The return value tells
        // GameStateController which path was taken.
        if (m_progress >= TARGET_COMPLETION)
        {
            result = true;
            GameScreenManager.ReplaceScreen(GameScreenManager.ScreenID.LEVEL_COMPLETE);
            GameStateController.Instance.SetLevelComplete();
        }
        else
        {
            SceneController.Instance.NextStageTransition();
        }

        m_drivers = m_currentStageData.GetDrivers();
        // Reports the stage to GameProgressManager with the level's stage count, whether or not
        // the level just ended.
        MonoSingleton<GameProgressManager>.Instance.CompleteStage(m_currentLevelData.stages.Length, -1);
        return result;
    }

    /// <summary>
    /// Levels past the end replay the last loopXLevels entries. For example, with 10 levels and a
    /// loop of 3, level 10 maps to 7, level 12 to 9 and level 13 to 7 again.
    /// </summary>
    public int GetLevel()
    {
        var settings = GameSettings.GetGameSettings();

        int level = GameProgressManager.CurrentLevel;

        int loop = settings.gameplaySettings.loopXLevels;
        int levelsCount = m_levels.Count;
        if (GameProgressManager.CurrentLevel >= levelsCount)
        {
            int startLoop = levelsCount - loop;
            level = Mathf.Clamp(((GameProgressManager.CurrentLevel - levelsCount) % loop) + startLoop, 0, levelsCount - 1);
        }
        return level;
    }

    /// <summary>
    /// Applies the same looping to a given level number; StageCountPerLevel uses it.
    /// </summary>
    public int GetLevel(int level)
    {
        var settings = GameSettings.GetGameSettings();
        int loop = settings.gameplaySettings.loopXLevels;

        int levelsCount = m_levels.Count;
        if (level >= levelsCount)
        {
            int startLoop = levelsCount - loop;
            level = Mathf.Clamp(((level - levelsCount) % loop) + startLoop, 0, levelsCount - 1);
        }

        return level;
    }

    public int GetStagesCompleted()
    {
        return m_stagesCompleted;
    }

    public int GetCurrentStageIndex()
    {
        // Reports GameProgressManager's stage counter, not the local wrapping m_currentStageIdx.
        return GameProgressManager.CurrentStage;
    }

    public StageScriptable GetCurrentStageData()
    {
        return m_currentStageData;
    }

    public int GetDriverCount()
    {
        return m_currentStageData.GetDrivers().Length;
    }

    public int GetStageSpeedLimit()
    {
        return m_currentLevelData.speedLimit;
    }

    public float GetSpawnSpeed()
    {
        long min = m_currentLevelData.spawnRateMin / 1000L;
        long max = m_currentLevelData.spawnRateMax / 1000L;
        float seconds = Random.Range(min, max);

        return seconds;
    }

    public float GetPullOverMaxDistance()
    {
        float dist = m_currentLevelData.escapeDistance;
        // An unset escape distance of 0 falls back to DISTANCE_FALL_BACK, which is 35.
        if (Mathf.Approximately(dist, 0))
            dist = DISTANCE_FALL_BACK;
        return dist;
    }

    public void IncrementProgress(float amount)
    {
        m_progress += amount;

        // Progress stays within 0 to 1: 0.9 plus 0.25 stores 1, and the update event carries the
        // clamped value.
        if (m_progress < 0)
        {
            m_progress = 0;
        }
        else if (m_progress > 1)
        {
            m_progress = 1;
        }
        GameplayEvents.SendProgressUpdatedEvent(m_progress);
    }

    public void ResetProgress()
    {
        m_progress = 0;
    }

    public void ResetStages()
    {
        m_stagesCompleted = 0;
        m_currentStageIdx = 0;
    }

    public void GetLevelsFail(System.Collections.Hashtable error)
    {
    }

    public float GetSpeedModifier()
    {
        return m_currentLevelData.carMovementSpeedModifier;
    }

    public bool IsLevelPoliceChase()
    {
        // A police chase is reported only for flagged levels whose number is not yet in the
        // POLICE_CHASE_SEEN_LEVELS list. After MarkAsSeenPoliceChase runs for a level, that
        // level's chase is no longer reported.
        bool isPoliceChase = m_currentLevelData.policeChase;

        List<int> seenLevels = Ellavio.GetList<int>("POLICE_CHASE_SEEN_LEVELS");
        int currentLevel = GameProgressManager.CurrentLevel;
        bool hasSeenPoliceChase = seenLevels.Contains(currentLevel);

        return isPoliceChase && !hasSeenPoliceChase;
    }

    public void MarkAsSeenPoliceChase()
    {
        int currentLevel = GameProgressManager.CurrentLevel;
        var seenLevels = Ellavio.GetList<int>("POLICE_CHASE_SEEN_LEVELS");
        // Adding does not check for duplicates; IsLevelPoliceChase only tests membership, so
        // repeats make no difference.
        seenLevels.Add(currentLevel);
        Ellavio.SetList<int>("POLICE_CHASE_SEEN_LEVELS", seenLevels);
    }
}
