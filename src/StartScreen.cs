using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shown between levels: the week's day pips lit up to today, the day's name and the week.
/// </summary>
public class StartScreen : KWUserInterface.Screen
{
	[SerializeField] private DayPip[] m_dayPips;
	[SerializeField] private Text m_dayText;
	[SerializeField] private Text m_weekText;

	private void Awake()
	{
		GameManager gameManager = GameManager.Instance;
		int dayOfTheWeek = gameManager.DayOfTheWeek;

		// Day 3 lights the first three pips.
		for (int i = 0; i < m_dayPips.Length; i++)
		{
			m_dayPips[i].IsEnabled(i < dayOfTheWeek);
		}

		m_dayText.text = gameManager.GetDayOfWeekString();
		m_weekText.text = Ellavio.GetLocalisedText(LocalisationKeys.LevelCompleteScreen_Week) + " " + gameManager.CurrentWeek;
	}

	public void OnPlayPressed()
	{
		GameManager.Instance.StartGame(false);
	}

	public void OnUpgradesPressed()
	{
		GameScreenManager.PushScreen(GameScreenManager.ScreenID.UPGRADE_SCREEN);
	}
}
