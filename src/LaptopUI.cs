using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The laptop's screen in the investigation: the pulled-over driver's details and photo, and the
/// verdict, search and approach buttons. Each button closes the laptop first.
/// </summary>
public class LaptopUI : MonoBehaviour
{
	[SerializeField] private Text m_driverInformationText;
	[SerializeField] private Image m_driverImage;

	private Car m_shownCar;

	/// <summary>
	/// Subscribed in Awake, like LaptopController, so the laptop fills in while its model is hidden.
	/// </summary>
	private void Awake()
	{
		GameplayEvents.ShowLaptop += GameplayEvents_ShowLaptop;
	}

	private void OnDestroy()
	{
		GameplayEvents.ShowLaptop -= GameplayEvents_ShowLaptop;
	}

	/// <summary>
	/// The laptop shows again after a search; the same driver keeps the photo it was given.
	/// </summary>
	private void GameplayEvents_ShowLaptop()
	{
		GameManager gameManager = GameManager.Instance;
		m_driverInformationText.text = string.Join("\n", gameManager.GetInteractedCarData().GetDriverInformationsStrings());

		if (m_shownCar != gameManager.GetInteractedCar())
		{
			m_shownCar = gameManager.GetInteractedCar();
			m_driverImage.sprite = gameManager.GetDriverSprite();
		}
	}

	public void OnLetGoPressed()
	{
		GameplayEvents.SendHideLaptop();
		GameStateController.Instance.SetLetGoState();
	}

	public void OnFinePressed()
	{
		GameplayEvents.SendHideLaptop();
		GameStateController.Instance.SetFinedState();
	}

	public void OnArrestPressed()
	{
		GameplayEvents.SendHideLaptop();
		GameStateController.Instance.SetArrestState();
	}

	public void OnSearchPressed()
	{
		GameplayEvents.SendHideLaptop();
		GameplayEvents.SendSearchingVehicleEvent(GameManager.Instance.HasContraband());
	}

	public void OnApproachPressed()
	{
		GameplayEvents.SendHideLaptop();
		GameStateController.Instance.SetApproachingCarState();
	}
}
