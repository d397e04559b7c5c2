using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The highway screen: the scan, pull-over and spikes buttons, which take input from COP_SCENE until
/// the cop scene finishes, and the mission intro panel shown in MISSION_INTRO with the operator's
/// text and image.
/// </summary>
public class GameScreen : KWUserInterface.Screen
{
	[SerializeField] private Button m_scanButton;
	[SerializeField] private Button m_pullOverButton;
	[SerializeField] private Button m_spikesButton;
	[SerializeField] private CanvasGroup m_toolsGroup;

	[Header("Mission Intro")]
	[SerializeField] private GameObject m_missionIntroPanel;
	[SerializeField] private Button m_missionIntroContinueButton;
	[SerializeField] private Text m_operatorText;
	[SerializeField] private Image m_operatorImage;

	private void Awake()
	{
		m_scanButton.onClick.AddListener(OnScanPressed);
		m_pullOverButton.onClick.AddListener(OnPullOverPressed);
		m_spikesButton.onClick.AddListener(OnSpikesPressed);
		m_missionIntroContinueButton.onClick.AddListener(OnMissionIntroContinuePressed);

		GameplayEvents.GameStateChangedEvent += GameplayEvents_GameStateChangedEvent;
		GameplayEvents.CopSceneFinishedEvent += GameplayEvents_CopSceneFinishedEvent;
	}

	private void OnDestroy()
	{
		GameplayEvents.GameStateChangedEvent -= GameplayEvents_GameStateChangedEvent;
		GameplayEvents.CopSceneFinishedEvent -= GameplayEvents_CopSceneFinishedEvent;
	}

	private void GameplayEvents_CopSceneFinishedEvent()
	{
		m_toolsGroup.interactable = false;
	}

	private void GameplayEvents_GameStateChangedEvent(GameStates state)
	{
		if (state == GameStates.MISSION_INTRO)
		{
			m_operatorText.text = Ellavio.GetLocalisedText(DriverAttributeOverrideManager.Instance.GetOperatorTextOverride());
			m_operatorImage.sprite = DriverAttributeOverrideManager.Instance.GetOperatorImageOverride();
			m_missionIntroPanel.SetActive(true);
		}
		else
		{
			m_missionIntroPanel.SetActive(false);

			if (state == GameStates.COP_SCENE)
			{
				m_toolsGroup.interactable = true;
				GameManager.Instance.CheckShowScannerFTUE();
			}
		}
	}

	/// <summary>
	/// Each tool button also restores normal time, which an FTUE hint may have stopped.
	/// </summary>
	private void OnScanPressed()
	{
		GameplayEvents.SendScanButtonPressed();
		GameManager.Instance.SetGameTime(1f);
		GameManager.Instance.CheckShowScannerInfinityFTUE();
	}

	private void OnPullOverPressed()
	{
		GameplayEvents.SendPullOverButtonPressed();
		GameManager.Instance.SetGameTime(1f);
		GameManager.Instance.HideScannerFTUE();
	}

	private void OnSpikesPressed()
	{
		GameplayEvents.SendSpikesButtonPressed();
		GameManager.Instance.SetGameTime(1f);
		GameManager.Instance.HideScannerFTUE();
	}

	private void OnMissionIntroContinuePressed()
	{
		GameStateController.Instance.SetCopScene();
	}
}
