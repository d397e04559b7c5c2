/*
 * Tracks which themes are unlocked and which of their scenes plays next. Init subscribes to level
 * completion and settings updates, and Start loads the gameplay settings and then replays unlock
 * checks for every level up to the next one. Each unlock inserts the theme's scenes into
 * m_unlockedScenes at the current scene position, and a countdown advances m_sceneIndex, wrapping
 * around, once every changeThemeEveryx checks. Lookups match LevelTheme.themeName to
 * ThemeData.name, ignoring case.
 */
using KWCore.Utils;
using KWGameplay;
using KWGameSettings.GameSettings;
using NaughtyAttributes;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ThemeManager : MonoSingleton<ThemeManager>
{
    [Serializable]
    public class ThemeData
    {
        public string name;
        [Scene]
        public string[] scenes;
        public string localisationKey;
        public Sprite displayImage;
        public Sprite unlockScreenImage;
    }
    [SerializeField]
    private List<ThemeData> m_themes = new List<ThemeData>();

    [SerializeField]
    private List<string> m_unlockedScenes = new List<string>();

    [SerializeField]
    private List<string> m_unlockedThemes = new List<string>();

    /// <summary>
    /// Null until Start or a settings update has run; TryUnlockNextTheme does nothing while it is
    /// null.
    /// </summary>
    private GameSettings.GameplaySettings m_gamplaySettings;
    private int m_levelsToChangeScene;
    private int m_sceneIndex;

    protected override void Init()
    {
        GameplayEvents.LevelComplete += GameplayEvents_LevelComplete;
        GameSettingsEvents.GameSettingsUpdated += GameSettingsEvents_GameSettingsUpdated;
    }

    private void Start()
    {
        GameSettings gameSettings = KWCore.Umbrella.GameSettings.GetGameSettings();
        m_gamplaySettings = gameSettings.gameplaySettings;
        InitializeUnlockedThemes();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        GameplayEvents.LevelComplete -= GameplayEvents_LevelComplete;
        GameSettingsEvents.GameSettingsUpdated -= GameSettingsEvents_GameSettingsUpdated;
    }

    public string CurrentScene()
    {
        if (m_unlockedScenes.Count <= 0)
        {
            // An empty list gives an empty string instead of an index error.
            return ""; 
        }
        return m_unlockedScenes[m_sceneIndex];
    }

    public ThemeData[] Themes
    {
        get
        {
            // A new array is built on every read.
            return m_themes.ToArray();
        }
    }

    public List<string> Scenes
    {
        get
        {
            // All themes' scenes are listed in theme order, locked themes included.
            List<string> scenes = new List<string>();
            foreach (ThemeData theme in m_themes)
            {
                scenes.AddRange(theme.scenes);
            }

            return scenes;
        }
    }

    public LevelTheme UnlockedThemeThisLevel(int level)
    {
        LevelTheme[] levelThemes = m_gamplaySettings.levelThemes;

        for (int i = 0; i < levelThemes.Length; i++)
        {
            LevelTheme levelTheme = levelThemes[i];
            // A theme whose unlockedOnLevel is 0 never counts as unlocked on a level; the first
            // match is returned.
            if (levelTheme.unlockedOnLevel == level && levelTheme.unlockedOnLevel != 0)
            {
                return levelTheme;
            }
        }

        return null;
    }

    /// <summary>
    /// levelTheme.themeName is matched to a ThemeData name, ignoring case. With no match these
    /// return null.
    /// </summary>
    public string GetTitleTextKey(LevelTheme levelTheme)
    {
        return m_themes.Find(theme => theme.name.Equals(levelTheme.themeName, StringComparison.InvariantCultureIgnoreCase))?.localisationKey;
    }

    public Sprite GetDisplayImage(LevelTheme levelTheme)
    {
        return m_themes.Find(theme => theme.name.Equals(levelTheme.themeName, StringComparison.InvariantCultureIgnoreCase))?.displayImage;
    }

    public Sprite GetUnlockScreenImage(LevelTheme levelTheme)
    {
        return m_themes.Find(theme => theme.name.Equals(levelTheme.themeName, StringComparison.InvariantCultureIgnoreCase))?.unlockScreenImage;
    }

    public LevelTheme[] GetUnlockedThemesThisWeek(int firstDayOfWeek)
    {
        return GetUnlockedThemes(firstDayOfWeek, GameManager.DAYS_OF_THE_WEEK);
    }

    public LevelTheme[] GetUnlockedThemes(int startDay, int length)
    {
        List<LevelTheme> unlockedThemes = new List<LevelTheme>();
        // The range is inclusive: startDay 8 and length 7 cover days 8 to 14. Themes with
        // unlockedOnLevel 0 are again left out.
        int endDay = startDay + length - 1;
        LevelTheme[] levelThemes = m_gamplaySettings.levelThemes;

        foreach (LevelTheme levelTheme in levelThemes)
        {
            if (levelTheme.unlockedOnLevel >= startDay && levelTheme.unlockedOnLevel <= endDay)
            {
                if(levelTheme.unlockedOnLevel != 0)
                {
                    unlockedThemes.Add(levelTheme);
                }
            }
        }
        return unlockedThemes.ToArray();
    }

    private void GameSettingsEvents_GameSettingsUpdated()
    {
        GameSettings gameSettings = KWCore.Umbrella.GameSettings.GetGameSettings();
        // Only the cached settings are refreshed here; unlocks are not re-run.
        m_gamplaySettings = gameSettings.gameplaySettings;
    }

    private void GameplayEvents_LevelComplete()
    {
        TryUnlockNextTheme();
    }

    private void InitializeUnlockedThemes()
    {
        int completedLevel = GameProgressManager.CurrentLevel;
        int nextLevel = completedLevel + 1;

        // Example: CurrentLevel 2 runs checks for levels 1, 2 and 3. Each check also ticks the
        // scene countdown, so the starting scene reflects how many checks were replayed.
        for (int i = 1; i <= nextLevel; i++)
        {
            TryUnlockNextTheme(i);
        }
    }

    private void TryUnlockNextTheme()
    {
        int completedLevel = GameProgressManager.CurrentLevel;
        int nextLevel = completedLevel + 1;
        TryUnlockNextTheme(nextLevel);
    }

    private void TryUnlockNextTheme(int level)
    {
        if (m_gamplaySettings == null)
        {
            return;
        }

        // New scenes are inserted at the current index, which pushes the current scene forward.
        // Example: [A,B] at index 1 (B), then a theme with [C,D] unlocks; the list becomes
        // [A,C,D,B] and CurrentScene returns C.
        int unlockSceneIndex = m_sceneIndex;
        LevelTheme[] levelThemes = m_gamplaySettings.levelThemes;

        for (int i = 0; i < levelThemes.Length; i++)
        {
            LevelTheme levelTheme = levelThemes[i];
            ThemeData themeData = m_themes.Find(theme => theme.name.Equals(levelTheme.themeName, StringComparison.InvariantCultureIgnoreCase));

            // A theme unlocks once the level before the checked level has passed its
            // unlockedOnLevel; for level 1 that means unlockedOnLevel 0 or less. Names with no
            // ThemeData are skipped, and the name list stops a theme being added twice.
            if (levelTheme.unlockedOnLevel <= level - 1 && themeData != null && !m_unlockedThemes.Contains(themeData.name))
            {
                m_unlockedThemes.Add(themeData.name);
                m_unlockedScenes.InsertRange(unlockSceneIndex, themeData.scenes);
                unlockSceneIndex += themeData.scenes.Length;
                // Any unlock restarts the countdown, so the new scenes get a full period.
                m_levelsToChangeScene = m_gamplaySettings.changeThemeEveryx;
            }
        }

        // Example: with changeThemeEveryx 3, an unlock sets the count to 3 and this check lowers
        // it to 2; two more checks bring it to 0, which advances the scene index and resets the
        // count.
        m_levelsToChangeScene--;
        if(m_levelsToChangeScene == 0)
        {
            m_levelsToChangeScene = m_gamplaySettings.changeThemeEveryx;
            m_sceneIndex++;
            m_sceneIndex %= m_unlockedScenes.Count;
        }
    }
}
