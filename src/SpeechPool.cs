/*
 * Returns a random localised line from one of three fixed key pools, one pool per kind of yell.
 * Each public getter hands its pool to one shared helper, which draws a key with GetRandom and
 * asks Ellavio for that key's text.
 */
using KWCore.Utils;

/// <summary>
/// Random localised lines for the approach minigame.
/// </summary>
public class SpeechPool : MonoSingleton<SpeechPool>
{
	/// <summary>
	/// Six keys per pool; a key added to a pool joins that getter's draw.
	/// </summary>
	private static readonly string[] COP_YELL_KEYS = new string[]
	{
		LocalisationKeys.SpeechPool_CopYell1,
		LocalisationKeys.SpeechPool_CopYell2,
		LocalisationKeys.SpeechPool_CopYell3,
		LocalisationKeys.SpeechPool_CopYell4,
		LocalisationKeys.SpeechPool_CopYell5,
		LocalisationKeys.SpeechPool_CopYell6
	};

	private static readonly string[] COP_YELL_SURRENDER_KEYS = new string[]
	{
		LocalisationKeys.SpeechPool_CopYellSurrender1,
		LocalisationKeys.SpeechPool_CopYellSurrender2,
		LocalisationKeys.SpeechPool_CopYellSurrender3,
		LocalisationKeys.SpeechPool_CopYellSurrender4,
		LocalisationKeys.SpeechPool_CopYellSurrender5,
		LocalisationKeys.SpeechPool_CopYellSurrender6
	};

	private static readonly string[] CRIMINAL_YELL_KEYS = new string[]
	{
		LocalisationKeys.SpeechPool_CriminalYell1,
		LocalisationKeys.SpeechPool_CriminalYell2,
		LocalisationKeys.SpeechPool_CriminalYell3,
		LocalisationKeys.SpeechPool_CriminalYell4,
		LocalisationKeys.SpeechPool_CriminalYell5,
		LocalisationKeys.SpeechPool_CriminalYell6
	};

	/// <summary>
	/// There is nothing to set up because the pools are static.
	/// </summary>
	protected override void Init()
	{
	}

	public string GetCopYellSpeech()
	{
		return GetRandomSpeech(COP_YELL_KEYS);
	}

	public string GetCopYellSurrenderSpeech()
	{
		return GetRandomSpeech(COP_YELL_SURRENDER_KEYS);
	}

	public string GetCriminalYellSpeech()
	{
		return GetRandomSpeech(CRIMINAL_YELL_KEYS);
	}

	private string GetRandomSpeech(string[] keys)
	{
		// A key missing from the localisation table comes back unchanged as the key itself.
		return Ellavio.GetLocalisedText(keys.GetRandom());
	}
}
