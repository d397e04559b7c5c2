using KWCore.Utils;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the theme scene and runs the transitions between stages. On entering the investigation it
/// shows the laptop, and after a crash it stages both cars in the investigation scene. The approach
/// minigame's overlay is shown only in APPROACHING_CAR.
/// </summary>
public class SceneController : MonoSingleton<SceneController>
{
	private const string FADE_POPUP = "Prefabs/Popups/PopUpFadeTransition";

	[SerializeField] private GameObject m_approachingCarUI;

	private bool m_playerCrashed;

	protected override void Init()
	{
		GameplayEvents.GameStateChangedEvent += GameplayEvents_GameStateChangedEvent;
		GameplayEvents.PlayerCrashedEvent += GameplayEvents_PlayerCrashedEvent;
		GameplayEvents.RestartedGame += GameplayEvents_RestartedGame;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		GameplayEvents.GameStateChangedEvent -= GameplayEvents_GameStateChangedEvent;
		GameplayEvents.PlayerCrashedEvent -= GameplayEvents_PlayerCrashedEvent;
		GameplayEvents.RestartedGame -= GameplayEvents_RestartedGame;
	}

	/// <summary>
	/// The theme scene is the environment around the game scene, so it is loaded additively.
	/// </summary>
	public void GenerateScenario()
	{
		SceneManager.LoadScene(ThemeManager.Instance.CurrentScene(), LoadSceneMode.Additive);
	}

	/// <summary>
	/// Under the fade the highway is reset and the current stage starts again; the stage index is
	/// whatever LevelManager holds by then.
	/// </summary>
	public void NextStageTransition()
	{
		PopUpBase.ShowPopup<PopUpFadeTransition>(FADE_POPUP).DoFade(() =>
		{
			GameManager.Instance.ResetScene();
			StartStage();
		});
	}

	/// <summary>
	/// As NextStageTransition, but the level starts over: money, stages and progress are cleared,
	/// and the level's notes stay for the level complete screen.
	/// </summary>
	public void ReloadLevelTransition()
	{
		PopUpBase.ShowPopup<PopUpFadeTransition>(FADE_POPUP).DoFade(() =>
		{
			GameManager gameManager = GameManager.Instance;
			gameManager.IncrementMoneyEarned(-gameManager.moneyEarnedThisLevel);
			gameManager.ResetScene();
			LevelManager.Instance.ResetStages();
			LevelManager.Instance.ResetProgress();
			StartStage();
		});
	}

	private void StartStage()
	{
		CameraManager.Instance.UseRotatedCamera();
		GameStateController.Instance.SetMissionIntroState();
	}

	private void GameplayEvents_GameStateChangedEvent(GameStates state)
	{
		m_approachingCarUI.SetActive(state == GameStates.APPROACHING_CAR);

		if (state == GameStates.INVESTIGATION_SCENE)
		{
			// The laptop first: it puts the player at its pull-over point, which the investigation
			// scene then overrides after a crash.
			GameplayEvents.SendShowLaptop();

			if (m_playerCrashed)
			{
				m_playerCrashed = false;

				InvestigationScene investigationScene = GameManager.Instance.TryFindInvestigationScene();
				if (investigationScene != null)
				{
					investigationScene.StartScene(FindObjectOfType<Player>().gameObject, GameManager.Instance.GetInteractedCar());
				}
			}
		}
	}

	private void GameplayEvents_PlayerCrashedEvent()
	{
		m_playerCrashed = true;
	}

	private void GameplayEvents_RestartedGame()
	{
		m_playerCrashed = false;
	}
}
