/*
 * On start, puts the game into character select and sets the camera. On each left click, it casts
 * a ray from the main camera through the cursor, up to 100000 units, and calls Selected on any
 * CharacterSelectionOfficer it hits.
 */
using UnityEngine;
using KWCore.Utils;

public class CharacterSelectionScene : MonoBehaviour
{
	private const float MaxDistance = 100000f;

	[SerializeField] Transform m_camera;
	[SerializeField] Transform m_lookAt;

	void Start()
	{
		MonoSingleton<GameStateController>.Instance.SetCharacterSelect();
		CameraManager.Instance.CharacterSelectCamera(m_camera, m_lookAt);
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit, MaxDistance))
			{
				if (hit.collider != null && hit.collider.gameObject != null && hit.collider.gameObject.TryGetComponent(out CharacterSelectionOfficer selectable))
				{
					selectable.Selected();
				}
			}
		}
	}
}
