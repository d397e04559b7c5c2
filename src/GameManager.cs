/*
 * Coordinates the game session: it boots the scene and chooses the first screen, starts a run,
 * holds the registered player and the car being interacted with, tracks money and level-complete
 * detail strings, gates one-time tutorial prompts, and eases Time.timeScale toward a target. Awake
 * wires the root canvas and starts the time-scale coroutine before Start runs. Start then picks
 * between character selection, an immediate start at level 0, or the start screen. The player
 * methods all go through m_player, so RegisterPlayer must run before any of them. ResetScene
 * clears per-round state, and ResetGame also clears per-level totals and stages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using NaughtyAttributes;
using KWCore.Utils;
using KWCore.Umbrella;
using KWUserInterface;
using KWGameplay;

public class GameManager : MonoSingleton<GameManager>
{
	public const int DAYS_OF_THE_WEEK = 5;

	private string[] DAYS_OF_WEEK_LOC_KEYS = new string[]
	{
		"GameScreen.Monday",
		"GameScreen.Tuesday",
		"GameScreen.Wednesday",
		"GameScreen.Thursday",
		"GameScreen.Friday",
		"GameScreen.Saturday",
		"GameScreen.Sunday"
	};

	[SerializeField] private List<Sprite> m_driverSprites = new List<Sprite>();
	private List<Sprite> m_driverSpritesAvailable = new List<Sprite>();

	[SerializeField, ReadOnly] private long  m_moneyEarnedThisLevel = 0;
	public long moneyEarnedThisLevel {
		get { return m_moneyEarnedThisLevel; }
		private set { }
	}
	public int DayOfTheWeek {
		get {
			// Level 7 gives 7 % 5 = 2, so day 3, and CurrentWeek gives 1 + 7 / 5 = 2.
			return 1 + GameProgressManager.CurrentLevel % DAYS_OF_THE_WEEK;
		}
	}

	public int CurrentWeek {
		get {
			return 1 + (GameProgressManager.CurrentLevel / DAYS_OF_THE_WEEK);
		}
	}

	private List<string> m_levelCompleteDetailsBad = new List<string>();
	public List<string> levelCompleteDetailsBad {
		get { return m_levelCompleteDetailsBad; }
		private set { }
	}
	private List<string> m_levelCompleteDetailsGood = new List<string>();
	public List<string> levelCompleteDetailsGood {
		get { return m_levelCompleteDetailsGood; }
		private set { }
	}

	#region Init
	protected override void Init()
	{
	}

	private void Awake()
	{
		GameSettings.GameSettingsEvents.GameSettingsUpdated += GameSettingsEvents_GameSettingsUpdated;
		GameplayEvents.GameStarted += GameplayEvents_GameStarted;
		// This runs in Awake so the canvas is set before Start pushes the first screen.
		ScreenManager.Instance.SetRootCanvas(m_canvas);

        StartCoroutine(GameTimeScaleRoutine());
    }

	public void StartGame(bool pushScreen)
	{
		Ellavio.RecordNewPlay();
		if (pushScreen)
			GameScreenManager.PushScreen(GameScreenManager.ScreenID.GAME_SCREEN);
		else
			GameScreenManager.ReplaceScreen(GameScreenManager.ScreenID.GAME_SCREEN);

        LevelManager.Instance.HighwayMiniGameStarted();
		GameStateController.Instance.SetMissionIntroState();
		GameProgressManager.Instance.StartStage();
		CameraManager.Instance.UseRotatedCamera();
        // The GameStarted event goes out last, after the level, state, stage and camera are set
        // up.
        GameplayEvents.SendGameStartedEvent();
	}

	public void StartLevelOne()
	{
		if (m_spawnedCharSelection != null)
		{
			Destroy(m_spawnedCharSelection);
		}
		StartGame(true);
	}

	public string GetDayOfWeekString()
	{
		int dayOfTheWeek = GameProgressManager.CurrentLevel % DAYS_OF_THE_WEEK;
		// Level 7 gives index 2, the third key, which is passed to Ellavio.GetLocalisedText.
		return Ellavio.GetLocalisedText(DAYS_OF_WEEK_LOC_KEYS[dayOfTheWeek]);
	}

	public Sprite GetDriverSprite()
	{
		// The counter under CURRENT_DISPLAY_IMAGE is read, used modulo the sprite count, then
		// stored incremented, so successive calls cycle through the list: with 3 sprites and a
		// stored 4, sprite 1 is returned and 5 is saved. An empty m_driverSprites makes the modulo
		// throw.
		int index = Ellavio.GetInt("CURRENT_DISPLAY_IMAGE", 0);

		Sprite driverSprite = m_driverSprites[index % m_driverSprites.Count];

		index++;

		Ellavio.SetInt("CURRENT_DISPLAY_IMAGE", index);
		
		return driverSprite;
	}
	#endregion

	[SerializeField] private Canvas m_canvas;
	[SerializeField] private TargetCarUI m_targetCarIndicator;
	[SerializeField] private DriverAttribute m_fallbackDriverAttribute;
    [SerializeField] private GameObject m_characterSelection;
    [SerializeField] private Transform m_characterSelectionSpawn;
    private GameObject m_spawnedCharSelection;

	private void GameplayEvents_GameStarted()
	{

	}

	private IEnumerator Start()
	{
		// The stage override runs first, before the one-frame yield and scenario generation.
		OverrideStage();

		welvabex.LyAds.openAd(Singleton<Const>.Instance.AdList[0]);
		yield return null;

		SceneController.Instance.GenerateScenario();

		Audio.PlayMusic(KWCore.Umbrella.Audio.AudioSoundList.MusicMain, 0, true);

		// Character selection takes priority; at level 0 play starts directly, and otherwise the
		// intro state and start screen are shown.
		if (CharacterSelectionManager.Instance.CanShowCharacterSelection())
		{
			GameScreenManager.PushScreen(GameScreenManager.ScreenID.CHARACTER_SELECTION_SCREEN);
            m_spawnedCharSelection = Instantiate(m_characterSelection, m_characterSelectionSpawn);
            m_spawnedCharSelection.transform.localPosition = Vector3.zero;
		}
		else if (LevelManager.Instance.GetLevel() == 0)
		{
			StartGame(true);
		}
		else
		{
			GameStateController.Instance.SetIntro();
			GameScreenManager.PushScreen(GameScreenManager.ScreenID.START_SCREEN);
            GameplayEvents.SendShowStartScreen();
		}
	}

	public void OverrideStage()
	{
		GameProgressManager.Instance.OverrideStage(0);
	}

	private void GameSettingsEvents_GameSettingsUpdated()
	{
        // The handler unsubscribes itself, so it runs on the first settings update only.
        GameSettings.GameSettingsEvents.GameSettingsUpdated -= GameSettingsEvents_GameSettingsUpdated;
	}

	Player m_player;

	public void RegisterPlayer(Player player)
	{
		m_player = player;
	}

	public bool IsPlayerMoving()
	{
		// Like the other player wrappers, this throws if RegisterPlayer has not been called.
		return m_player.IsRigidbodyMoving();
	}

	public void SetPlayerKinematic()
	{
		m_player.SetKinematic();
	}

	public Car GetCurrentCarPullingOver()
	{
		return m_player.CarPullingOver;
	}

	public void RestorePlayerPositionToPullOverPoint()
	{
		m_player.RestorePositionToPullOverPoint();
	}

	public InvestigationScene TryFindInvestigationScene()
	{
		return FindObjectOfType<InvestigationScene>();
	}

	public void ResetScene()
	{
        m_interactedCar = null;
        m_player.Setup();
		CarsManager.Instance.Reset();
		EmojisController.Instance.ResetActions();

        // Only the scanner-infinity, pull-over and spikes flags reset here; the scan-target,
        // scanner-button and hide flags keep their values across rounds.
        m_showedScannerInfinityFTUE = false;
        m_showedPulloverFTUE = false;
        m_showedSpikesFTUE = false;
		// The restart event goes out after every reset above, so listeners see the cleared state.
		GameplayEvents.SendRestartGameEvent();
    }

	public void ResetGame()
	{
		// Per-level totals are cleared before the scene reset, and stages are reset last.
		m_moneyEarnedThisLevel = 0;
		m_levelCompleteDetailsBad.Clear();
		m_levelCompleteDetailsGood.Clear();

		ResetScene();
        LevelManager.Instance.ResetStages();
    }

	public void AddLevelCompleteDetailsBad(string details)
	{
		m_levelCompleteDetailsBad.Add(details);
	}

	public void AddLevelCompleteDetailsGood(string details)
	{
		m_levelCompleteDetailsGood.Add(details);
	}

	public void IncrementMoneyEarned(long amount)
	{
		m_moneyEarnedThisLevel += amount;
	}

	public Vector3 GetPlayerPosition()
	{
		return m_player.transform.position;
	}




	private Car m_interactedCar;
	public void SetInteractedCar(Car c)
	{
        // Setting both here keeps the player's CarPullingOver and m_interactedCar in step.
        m_player.CarPullingOver = c;
        m_interactedCar = c;
	}

	public Car GetInteractedCar()
	{
		// Unity's object truth test also treats a destroyed Car as absent, so a real null is
		// returned.
		if (m_interactedCar)
		{
			return m_interactedCar;
		}
		return null;
	}

	public DriverAttribute GetInteractedCarData()
	{
		if (m_interactedCar)
		{
			return m_interactedCar.GetDriverDetails();
		}
		return null;
	}

	public bool HasContraband()
	{
		// Needs an interacted car; with none, GetInteractedCarData returns null and this throws.
		return GetInteractedCarData().dangerousItemInCar;
	}

	#region FTUE
	private bool m_showedScannerInfinityFTUE = false;
	public void CheckShowScannerInfinityFTUE()
	{
		if (LevelManager.Instance.GetCurrentStageData().showScannerFTUE && !m_showedScannerInfinityFTUE)
		{
			m_showedScannerInfinityFTUE = true;
			GameplayEvents.SendShowFTUEEvent(FTUETypes.SCAN);
        }
	}
	
	private bool m_showedScanTargetFTUE = false;
	public void CheckShowScanCarFTUE()
	{
		if (LevelManager.Instance.GetCurrentStageData().showScannerFTUE && !m_showedScanTargetFTUE)
		{
			m_showedScanTargetFTUE = true;
			GameplayEvents.SendShowFTUEEvent(FTUETypes.SCAN_TARGET);
			SetGameTime(0, 0.5f);
        }
	}

	public DriverAttribute GetDriverFallback()
	{
		return m_fallbackDriverAttribute;
	}
	
	private bool m_showedScannerBtnFTUE = false;
	public void CheckShowScannerFTUE()
	{
		if (LevelManager.Instance.GetCurrentStageData().showScannerFTUE && !m_showedScannerBtnFTUE)
		{
			m_showedScannerBtnFTUE = true;
			GameplayEvents.SendShowFTUEEvent(FTUETypes.SCAN_BUTTON);
			SetGameTime(0, 0.5f);
        }
	}

	private bool m_showedPulloverFTUE = false;
	public void CheckShowPulloverFTUE()
	{
		if (LevelManager.Instance.GetCurrentStageData().showPulloverFTUE && !m_showedPulloverFTUE)
		{
			m_showedPulloverFTUE = true;
			GameplayEvents.SendShowFTUEEvent(FTUETypes.PULL_OVER);
			SetGameTime(0, 2);
		}
	}

	private bool m_showedSpikesFTUE = false;
	public void CheckShowSpikesFTUE()
	{
		// Checked only when LevelManager reports level 2.
		if(LevelManager.Instance.GetLevel() == 2)
		{
			if (LevelManager.Instance.GetCurrentStageData().showSpikesFTUE && !m_showedSpikesFTUE)
			{
				m_showedSpikesFTUE = true;
				GameplayEvents.SendShowFTUEEvent(FTUETypes.SPIKES);
				SetGameTime(0, 2);
			}
		}
	}

	private bool m_hidScannerInfinityFTUE = false;
	public void HideScannerFTUE()
	{
		// Hides only once, and only when the scanner prompt was shown and neither the pull-over
		// nor the spikes prompt has been shown since the last reset.
		if (m_showedScannerInfinityFTUE && !m_hidScannerInfinityFTUE)
		{
			if(!m_showedPulloverFTUE && !m_showedSpikesFTUE)
			{
				m_hidScannerInfinityFTUE = true;
				GameplayEvents.SendHideFTUEEvent();
			}
		}
	}
	#endregion

	private float m_targetTimeScale = 1;
	private float m_timeScaleLerpSpeed = 3.8f;
	/// <summary>
	/// Sets a target that the coroutine eases toward; the FTUE checks use this to slow toward a
	/// pause, for example target 0 at speed 0.5.
	/// </summary>
	public void SetGameTime(float time, float speed)
	{
		m_targetTimeScale = time;
		m_timeScaleLerpSpeed = speed;
	}

	public void SetGameTime(float time)
	{
		// Sets the scale immediately and also moves the target, so the coroutine does not pull it
		// back.
		Time.timeScale = m_targetTimeScale = time;
	}

	public void SetTargetCar(Transform t)
	{
		m_targetCarIndicator.FollowCar(t);
	}

	private IEnumerator GameTimeScaleRoutine()
	{
		while (true)
		{
			// Unscaled delta time keeps the easing going while timeScale is 0. At the default
			// speed 3.8 and 60 frames per second, each frame closes about 6% of the gap, and
			// Mathf.Lerp clamps the factor to 1 on long frames.
			Time.timeScale = Mathf.Lerp(Time.timeScale, m_targetTimeScale, Time.unscaledDeltaTime * m_timeScaleLerpSpeed);
			yield return null;
		}
	}
}
