using KWCore.Utils;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Opened by LevelManager once the level's progress is full. It shows the level's money and notes,
/// and Continue banks the money and starts the next level as a scene start.
/// </summary>
public class LevelCompleteScreen : KWUserInterface.Screen
{
	private const string GAME_SCENE = "Game";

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
	/// The money is banked and the level's completion sent, then the game scene is loaded again: its
	/// start opens the next level, on which GameProgressManager already is.
	/// </summary>
	public void OnContinuePressed()
	{
		MonoSingleton<SimpleBank>.Instance.AddMoney(GameManager.Instance.moneyEarnedThisLevel);
		GameplayEvents.SendLevelComplete();

		SceneManager.LoadScene(GAME_SCENE, LoadSceneMode.Single);
	}
}
