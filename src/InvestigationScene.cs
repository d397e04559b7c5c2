/*
 * Places the player's car and the hit car at this scene's two anchor transforms, copying position
 * and rotation, and puts the hit car into its investigation idle.
 */
using UnityEngine;

public class InvestigationScene : MonoBehaviour
{
	[SerializeField] private Transform m_playerCar;
	[SerializeField] private Transform m_hitCar;

	public void StartScene(GameObject playerCar, Car hitCar)
	{
		playerCar.transform.position = m_playerCar.transform.position;
		playerCar.transform.rotation = m_playerCar.transform.rotation;

		hitCar.SetInvestigationScene();
		hitCar.transform.position = m_hitCar.transform.position;
		hitCar.transform.rotation = m_hitCar.transform.rotation;
		hitCar.PlayIdle();
	}
}
