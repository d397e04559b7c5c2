/*
 * Maps each ScreenID to a prefab resource path and forwards push, replace and pop calls to
 * ScreenManager with that path.
 */
using UnityEngine;
using KWUserInterface;
using KWCore.Utils;

public static class GameScreenManager
{
	/// <summary>
	/// Indexed by the ScreenID's integer value, so the order must match the enum: GAME_SCREEN is 2,
	/// giving Prefabs/Screens/GameScreen. Adding an ID needs a path at the same position.
	/// </summary>
	public static string[] ScreenDir = new string[]
	{
		"NONE",
		"Prefabs/Screens/StartScreen",
		"Prefabs/Screens/GameScreen",
		"Prefabs/Screens/LevelCompleteScreen",
		"Prefabs/Screens/GameOverScreen",
        "Prefabs/Screens/LevelSelectScreen",
        "Prefabs/Screens/CharacterSelectScreen",
        "Prefabs/Screens/UpgradeScreen"
    };

	public enum ScreenID
	{
		NONE,
		START_SCREEN,
		GAME_SCREEN,
		LEVEL_COMPLETE,
		GAME_OVER,
        LEVEL_SELECT,
        CHARACTER_SELECTION_SCREEN,
        UPGRADE_SCREEN
	}

	public static KWUserInterface.Screen PushScreen(ScreenID screen, bool pushBehind = false)
	{
		string screenDir = GetScreenDir(screen);
		return ScreenManager.Instance.PushScreen(screenDir, pushBehind);
	}

	public static KWUserInterface.Screen ReplaceScreen(ScreenID screen, bool pushBehind = false)
	{
		string screenDir = GetScreenDir(screen);
		return ScreenManager.Instance.ReplaceScreen(screenDir, pushBehind);
	}

	public static void PopScreen()
	{
		ScreenManager.Instance.PopScreen();
	}

	private static string GetScreenDir(ScreenID screen)
	{
		return ScreenDir[(int)screen];
	}
}
