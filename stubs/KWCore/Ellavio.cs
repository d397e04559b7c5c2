// Stand-in for the studio framework's facade (Ellavio, Audio, KWCore.Umbrella.Audio, KWHaptics.Haptics): saved values, localised text, and sounds and haptics reported on the console. Written from the game's calls.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using KWCore.Umbrella.Audio;
using UnityEngine;

namespace KWCore.Umbrella.Audio
{
	public enum AudioSoundList
	{
		MusicMain,
		Button,
		Detention,
		ElectricShock,
		Crash,
		Error,
		FindWeapon,
		Pass,
		PoliceCar,
		Trap,
		Warn
	}
}

namespace KWHaptics.Haptics
{
	public class HapticsManager
	{
		public enum HapticType
		{
			LIGHT,
			MEDIUM,
			HEAVY
		}
	}
}

/// <summary>
/// Saved values live in one JSON file in the save folder the host chooses, written on every
/// change. Without a save folder they are kept in memory only.
/// </summary>
public static class Ellavio
{
	private const string SAVE_FILE_NAME = "save.json";
	private const string KEY_PLAY_COUNT = "PLAY_COUNT";

	private static string s_saveFolder;
	private static Dictionary<string, JsonElement> s_values = new Dictionary<string, JsonElement>();
	private static IDictionary<string, string> s_localisation = new Dictionary<string, string>();

	/// <summary>
	/// Host: loads the values saved in that folder (none if it holds no save yet) and saves there
	/// from now on.
	/// </summary>
	public static void SetSaveFolder(string folder)
	{
		s_saveFolder = folder;
		s_values = new Dictionary<string, JsonElement>();
		string path = SavePath();
		if (path != null && File.Exists(path))
		{
			s_values = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path));
		}
	}

	/// <summary>
	/// Host: the localisation table, key to text.
	/// </summary>
	public static void SetLocalisation(IDictionary<string, string> table)
	{
		s_localisation = table;
	}

	public static int GetInt(string key, int defaultValue = 0)
	{
		return GetValue(key, defaultValue);
	}

	public static void SetInt(string key, int value)
	{
		SetValue(key, value);
	}

	/// <summary>
	/// A new list each call (empty when nothing is saved); changes are kept only through SetList.
	/// </summary>
	public static List<T> GetList<T>(string key)
	{
		return GetValue(key, new List<T>());
	}

	public static void SetList<T>(string key, List<T> value)
	{
		SetValue(key, value);
	}

	/// <summary>
	/// An unknown key comes back as itself.
	/// </summary>
	public static string GetLocalisedText(string key)
	{
		return key != null && s_localisation.TryGetValue(key, out string text) ? text : key;
	}

	public static void PlaySFX(AudioSoundList sound, ulong delay = 0, bool p3 = false, bool p4 = false)
	{
		EngineLoop.Print("sfx: " + sound);
	}

	public static void PlayOneShotSFX(AudioSoundList sound, float p2, int p3)
	{
		EngineLoop.Print("sfx: " + sound);
	}

	public static void TriggerHaptics(KWHaptics.Haptics.HapticsManager.HapticType type)
	{
		EngineLoop.Print("haptics: " + type);
	}

	public static void RecordNewPlay()
	{
		SetInt(KEY_PLAY_COUNT, GetInt(KEY_PLAY_COUNT) + 1);
	}

	internal static T GetValue<T>(string key, T defaultValue)
	{
		return s_values.TryGetValue(key, out JsonElement value) ? value.Deserialize<T>() : defaultValue;
	}

	internal static void SetValue<T>(string key, T value)
	{
		s_values[key] = JsonSerializer.SerializeToElement(value);
		string path = SavePath();
		if (path != null)
		{
			Directory.CreateDirectory(s_saveFolder);
			File.WriteAllText(path, JsonSerializer.Serialize(s_values));
		}
	}

	private static string SavePath()
	{
		return string.IsNullOrEmpty(s_saveFolder) ? null : Path.Combine(s_saveFolder, SAVE_FILE_NAME);
	}
}

/// <summary>
/// Music is reported on the console; nothing is played.
/// </summary>
public static class Audio
{
	public static void PlayMusic(AudioSoundList music, int p2, bool p3)
	{
		EngineLoop.Print("music: " + music);
	}
}
