using KWCore.Utils;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opened by LevelManager once the level's progress is full. It shows the level's money and notes,
/// and Continue banks the money and moves on to the next level's start screen.
/// </summary>
public class LevelCompleteScreen : KWUserInterface.Screen
{
	[SerializeField] private Text m_toolText;
	[SerializeField] private Text m_moneyText;
	[SerializeField] private Text m_goodText;
	[SerializeField] private Text m_badText;

	private void Awake()
	{
		GameManager gameManager = GameManager.Instance;
		m_moneyText.text = "¥" + gameManager.moneyEarnedThisLevel;
		m_goodText.text = string.Join("\n", gameManager.levelCompleteDetailsGood);
		m_badText.text = string.Join("\n", gameManager.levelCompleteDetailsBad);
	}

	public void SetToolUsed(ToolsManager.Tool tool)
	{
		m_toolText.text = tool.ToString();
	}

	/// <summary>
	/// The money is banked before ResetGame clears it. GameProgressManager is already on the next
	/// level here, so UpdateLevel loads that level.
	/// </summary>
	public void OnContinuePressed()
	{
		GameManager gameManager = GameManager.Instance;
		MonoSingleton<SimpleBank>.Instance.AddMoney(gameManager.moneyEarnedThisLevel);
		GameplayEvents.SendLevelComplete();

		LevelManager.Instance.UpdateLevel();
		LevelManager.Instance.ResetProgress();
		gameManager.ResetGame();

		GameStateController.Instance.SetIntro();
		GameScreenManager.ReplaceScreen(GameScreenManager.ScreenID.START_SCREEN);
		GameplayEvents.SendShowStartScreen();
	}
}
