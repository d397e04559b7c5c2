// Stand-in for the studio framework's settings (KWGameSettings.GameSettings, KWCore.Umbrella.GameSettings) and level server (GameRequests): the settings are the defaults the host loads; no server is called. Written from the game's calls.
using System;

namespace KWGameSettings.GameSettings
{
	public class GameSettings
	{
		public GameplaySettings gameplaySettings = new GameplaySettings();

		public class GameplaySettings
		{
			public int spawnFlatbedTruckEveryx;
			public int loopXLevels;
			public LevelTheme[] levelThemes = new LevelTheme[0];
			public int changeThemeEveryx;
			public string flatBedUnlockClientID;
			/// <summary>
			/// Money earned for a stage.
			/// </summary>
			public int stageReward;
		}
	}

	/// <summary>
	/// Not static, so KWCore.Umbrella.GameSettings.GameSettingsEvents can derive from it and both
	/// names reach the one event.
	/// </summary>
	public class GameSettingsEvents
	{
		public static event Action GameSettingsUpdated;
	}

	public class LevelTheme
	{
		public int unlockedOnLevel;
		public string themeName;
	}
}

namespace KWCore.Umbrella
{
	public static class GameSettings
	{
		private static global::KWGameSettings.GameSettings.GameSettings s_settings = new global::KWGameSettings.GameSettings.GameSettings();

		public static global::KWGameSettings.GameSettings.GameSettings GetGameSettings()
		{
			return s_settings;
		}

		/// <summary>
		/// Host: the settings the game ships.
		/// </summary>
		public static void SetDefaultSettings(global::KWGameSettings.GameSettings.GameSettings settings)
		{
			s_settings = settings;
		}

		public class GameSettingsEvents : global::KWGameSettings.GameSettings.GameSettingsEvents
		{
		}
	}
}

namespace GameRequests
{
	/// <summary>
	/// The level server is not called here; the levels are the ones in the scene.
	/// </summary>
	public class LevelServer
	{
		public interface IDelegate
		{
		}
	}
}
