/*
 * Shows and hides the laptop model on the ShowLaptop and HideLaptop events, unsubscribing in
 * OnDestroy. During play, activating also restores the player to the pull-over point, clears other
 * cars and moves the camera to this object's anchor.
 */
using UnityEngine;

public class LaptopController : MonoBehaviour
{
	[SerializeField] private Transform m_cameraTransform;
	[SerializeField] private GameObject m_model;

	private void Awake()
	{
		GameplayEvents.HideLaptop += GameplayEvents_HideLaptop;
		GameplayEvents.ShowLaptop += GameplayEvents_ShowLaptop;
	}

	private void GameplayEvents_ShowLaptop()
	{
		Activate();
	}

	private void GameplayEvents_HideLaptop()
	{
		DeActivate();
	}

	private void OnDestroy()
	{
		GameplayEvents.ShowLaptop -= GameplayEvents_ShowLaptop;
		GameplayEvents.HideLaptop -= GameplayEvents_HideLaptop;
	}

	#region PUBLIC API
	public void Activate()
	{
		m_model.gameObject.SetActive(true);

		// Outside play mode only the model is toggled and the singleton calls are skipped.
		if (Application.isPlaying)
        {
			KWCore.Utils.MonoSingleton<GameManager>.Instance.RestorePlayerPositionToPullOverPoint();
			KWCore.Utils.MonoSingleton<CarsManager>.Instance.RemoveAllButThePulledCar();
			KWCore.Utils.MonoSingleton<CameraManager>.Instance.UseInvestigationCamera(m_cameraTransform.position, m_cameraTransform.rotation);
		}
	}

	public void DeActivate()
	{
		m_model.gameObject.SetActive(false);
	}
	#endregion
}
