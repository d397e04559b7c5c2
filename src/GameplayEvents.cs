/*
 * Static events connect the game's objects without direct references: a sender calls a Send
 * method, and every handler added with += runs before it returns, in the order the handlers were
 * added. With no handler, a Send method does nothing. Static events outlive a scene load, so each
 * shown subscriber removes its handler in OnDestroy. Player adds its handlers in Start, so
 * handlers added in Awake run first.
 */
using System;
using UnityEngine;

/// <summary>
/// The game's event hub. Each Send method raises the event of the same name at once, on the
/// caller's stack.
/// </summary>
public static class GameplayEvents
{
	#region Game flow
	/// <summary>
	/// GameScreen shows the mission intro on MISSION_INTRO, hides it on any other state and enables
	/// the tools on COP_SCENE.
	/// </summary>
	public static event Action<GameStates> GameStateChangedEvent;
	public static event Action GameStarted;
	public static event Action ShowStartScreen;
	public static event Action GameOver;
	public static event Action StageComplete;
	public static event Action LevelComplete;
	public static event Action RestartedGame;
	public static event Action<float> ProgressUpdatedEvent;

	public static void SendGameStateChangedEvent(GameStates state)
	{
		// The delegate is read once, so a handler removed while it runs does not stop the later
		// handlers of this raise.
		GameStateChangedEvent?.Invoke(state);
	}

	public static void SendGameStartedEvent()
	{
		GameStarted?.Invoke();
	}

	public static void SendShowStartScreen()
	{
		ShowStartScreen?.Invoke();
	}

	public static void SendGameOverEvent()
	{
		GameOver?.Invoke();
	}

	public static void SendStageCompleteEvent()
	{
		StageComplete?.Invoke();
	}

	public static void SendLevelComplete()
	{
		// LevelCompleteScreen sends this after banking the level's money and before reloading the
		// game scene.
		LevelComplete?.Invoke();
	}

	public static void SendRestartGameEvent()
	{
		RestartedGame?.Invoke();
	}

	public static void SendProgressUpdatedEvent(float progress)
	{
		ProgressUpdatedEvent?.Invoke(progress);
	}
	#endregion

	#region Character selection
	public static event Action<Material, Material, Material, Material> SkinToneChanged;
	public static event Action<CharacterSelectionOfficer.OfficerType, bool> OfficerSelected;
	public static event Action<CharacterSelectionOfficer.OfficerType, bool> CharacterSelectConfirmed;

	/// <summary>
	/// Handlers receive skin, nose, ears and hair in this order.
	/// </summary>
	public static void SendSkinToneChanged(Material skin, Material nose, Material ears, Material hair)
	{
		SkinToneChanged?.Invoke(skin, nose, ears, hair);
	}

	public static void SendOfficerSelected(CharacterSelectionOfficer.OfficerType type, bool active)
	{
		OfficerSelected?.Invoke(type, active);
	}

	public static void SendCharacterSelectConfirmed(CharacterSelectionOfficer.OfficerType type, bool active)
	{
		CharacterSelectConfirmed?.Invoke(type, active);
	}
	#endregion

	#region Highway
	/// <summary>
	/// GameScreen raises it; Player then scans the closest car every frame until
	/// CopSceneFinishedEvent.
	/// </summary>
	public static event Action ScanButtonPressed;
	/// <summary>
	/// Player answers by pulling over the closest car, or by making it escape when it is too far
	/// from its pull-over point.
	/// </summary>
	public static event Action PullOverButtonPressed;
	public static event Action SpikesButtonPressed;
	/// <summary>
	/// Player sends this at most once per round, when the first AI car touches it.
	/// </summary>
	public static event Action PlayerCrashedEvent;
	/// <summary>
	/// Player answers by failing the round.
	/// </summary>
	public static event Action EscapedEvent;
	/// <summary>
	/// Turns off Player's scanner and GameScreen's tool buttons.
	/// </summary>
	public static event Action CopSceneFinishedEvent;
	/// <summary>
	/// Player lets the closest car check whether it has passed the player.
	/// </summary>
	public static event Action LastPoliceChaseCarSpawned;
	public static event Action<RoundResults, AppropriatePunishment, string> ShowEmojiEvent;
	public static event Action HideEmojiEvent;

	public static void SendScanButtonPressed()
	{
		ScanButtonPressed?.Invoke();
	}

	public static void SendPullOverButtonPressed()
	{
		PullOverButtonPressed?.Invoke();
	}

	public static void SendSpikesButtonPressed()
	{
		SpikesButtonPressed?.Invoke();
	}

	public static void SendPlayerCrashedEvent()
	{
		PlayerCrashedEvent?.Invoke();
	}

	public static void SendEscapedEvent()
	{
		EscapedEvent?.Invoke();
	}

	public static void SendCopSceneFinishedEvent()
	{
		CopSceneFinishedEvent?.Invoke();
	}

	public static void SendLastPoliceChaseCarSpawned()
	{
		LastPoliceChaseCarSpawned?.Invoke();
	}

	public static void SendShowEmojiEvent(RoundResults action, AppropriatePunishment punishment, string text)
	{
		ShowEmojiEvent?.Invoke(action, punishment, text);
	}

	public static void SendHideEmojiEvent()
	{
		HideEmojiEvent?.Invoke();
	}
	#endregion

	#region Flatbed truck
	public static event Action FlatbedTruckRewardStart;
	public static event Action FlatbedTruckRewardEnd;
	public static event Action FlatbedTruckRewardDestroyed;
	public static event Action FlatbedTruckRVFlowClosed;

	public static void SendFlatbedTruckRewardStart()
	{
		FlatbedTruckRewardStart?.Invoke();
	}

	public static void SendFlatbedTruckRewardEnd()
	{
		FlatbedTruckRewardEnd?.Invoke();
	}

	public static void SendFlatbedTruckRewardDestroyed()
	{
		FlatbedTruckRewardDestroyed?.Invoke();
	}
	#endregion

	#region Investigation
	/// <summary>
	/// LaptopUI fills in the interacted car's driver details, and a new photo only for a new car.
	/// </summary>
	public static event Action ShowLaptop;
	public static event Action HideLaptop;
	public static event Action<bool> SearchingVehicleEvent;
	public static event Action InspectingContrabandEvent;
	public static event Action<bool> SearchCompleteEvent;
	public static event Action<RatingTypes, long, string> AnswerRatingEvent;

	public static void SendShowLaptop()
	{
		ShowLaptop?.Invoke();
	}

	/// <summary>
	/// LaptopUI sends this before each button's state change or search, so hide handlers run first.
	/// </summary>
	public static void SendHideLaptop()
	{
		HideLaptop?.Invoke();
	}

	public static void SendSearchingVehicleEvent(bool hasContraband)
	{
		SearchingVehicleEvent?.Invoke(hasContraband);
	}

	public static void SendInspectingContrabandEvent()
	{
		InspectingContrabandEvent?.Invoke();
	}

	public static void SendSearchCompleteEvent(bool found)
	{
		SearchCompleteEvent?.Invoke(found);
	}

	public static void SendAnswerRatingEvent(RatingTypes rating, long money, string commentary)
	{
		AnswerRatingEvent?.Invoke(rating, money, commentary);
	}
	#endregion

	#region FTUE
	public static event Action<FTUETypes> ShowFTUEEvent;
	public static event Action HideFTUEEvent;

	public static void SendShowFTUEEvent(FTUETypes type)
	{
		ShowFTUEEvent?.Invoke(type);
	}

	public static void SendHideFTUEEvent()
	{
		HideFTUEEvent?.Invoke();
	}
	#endregion

	#region Upgrades
	public static event Action<CarUpgradeManager.UpgradeCategory, string> CarUpgraded;

	/// <summary>
	/// CarUpgradeManager sends this after saving both lists, so handlers already see the item as
	/// unlocked and equipped.
	/// </summary>
	public static void SendCarUpgraded(CarUpgradeManager.UpgradeCategory category, string clientId)
	{
		CarUpgraded?.Invoke(category, clientId);
	}
	#endregion
}
