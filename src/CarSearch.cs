/*
 * Runs the inside view of a vehicle search: the search event turns this object on, hands
 * m_cameraTransform's pose to CameraManager and lets the player drag m_lookAt within clamped
 * bounds. A search with contraband shows one item of m_illegalItems, taken in turn from an index
 * kept through Ellavio, and may raise a hint. A search without contraband hides all the items.
 * Clicking an item stops dragging, and ShowLaptop turns the object off.
 */
using KWGameplay;
using UnityEngine;

public class CarSearch : MonoBehaviour
{
	[SerializeField, Header("Input")] private float m_dragSensitivity = 10f;

	private const float MAX_HORIZONTAL_PAN = 1.25f;
	private const float MAX_VERTICAL_PAN = 0.75f;

	public float DragSensitivity {
		get => m_dragSensitivity;
		set => m_dragSensitivity = value;
	}

	[SerializeField] private Transform m_cameraTransform;
	[SerializeField] private Transform m_lookAt;
	[SerializeField, Header("Contraband")] private Contraband[] m_illegalItems;

	private Camera m_camera;

	private Vector3 m_vel;

	private Vector3 m_lookAtStartPoint;
	private Vector3 m_initialMousePress;

	private int m_contrabandIndex;
	private bool m_canLookAround;
	private bool m_ftueShown;

	/// <summary>
	/// Handlers are attached before Start deactivates the object, so the search event can still
	/// turn it back on.
	/// </summary>
	void Awake()
	{
		GameplayEvents.SearchingVehicleEvent += GameplayEvents_SearchingVehicleEvent;
		GameplayEvents.ShowLaptop += HideVehicle;
		m_lookAtStartPoint = m_lookAt.localPosition;
	}

	void Start()
	{
		m_contrabandIndex = Ellavio.GetInt("CONTRABAND");
		gameObject.SetActive(false);
	}

	void OnDestroy()
	{
		GameplayEvents.SearchingVehicleEvent -= GameplayEvents_SearchingVehicleEvent;
		GameplayEvents.ShowLaptop -= HideVehicle;
	}

	private void GameplayEvents_SearchingVehicleEvent(bool hasContraband)
	{
		ProjectAnalyticsHandler.CarSearched();

		gameObject.SetActive(true);

		m_camera = Camera.main;

		m_lookAt.localPosition = m_lookAtStartPoint;

		CameraManager.Instance.UseVehicleSearchCamera(m_cameraTransform.position, m_cameraTransform.rotation);

		// Dragging is switched on for every search, with contraband or without.
		m_canLookAround = true;

		if (hasContraband)
		{
			ToggleContraband();

			// CheckHideFTUE clears this flag, so a later contraband search can raise the hint
			// again.
			if (!m_ftueShown)
			{
				GameplayEvents.SendShowFTUEEvent(FTUETypes.INFINITY);
				m_ftueShown = true;
			}
		}
		else
		{
			DisableAllContraband();
		}
	}

	private void DisableAllContraband()
	{
		for (int i = 0; i < m_illegalItems.Length; i++)
		{
			m_illegalItems[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Shows only the item at the stored index, then advances the index and saves it. With 3 items
	/// and index 2, item 2 shows and 0 is saved; a stored index past the end shows no item that
	/// time.
	/// </summary>
	private void ToggleContraband()
	{
		for (int i = 0; i < m_illegalItems.Length; i++)
		{
			bool enable = i == m_contrabandIndex;
			m_illegalItems[i].gameObject.SetActive(enable);
		}

		m_contrabandIndex = ++m_contrabandIndex % m_illegalItems.Length;
		Ellavio.SetInt("CONTRABAND", m_contrabandIndex);
	}

	public void HideVehicle()
	{
		gameObject.SetActive(false);
	}

	void Update()
	{
		if (m_canLookAround)
		{
			if (Input.GetMouseButtonDown(0))
			{
				CheckHideFTUE();

				m_initialMousePress = GetNormalizedMousePos();
			}
			if (Input.GetMouseButton(0))
			{
				// Both positions are screen fractions scaled by the sensitivity. At 10, a drag
				// over a tenth of the width moves the target 1 unit: x moves it along local z and
				// y along local y.
				var diff = GetNormalizedMousePos() - m_initialMousePress;
				diff *= m_dragSensitivity;

				// invert the 3D movement so inputs behave intuitively.
				diff.x = -diff.x;

				float clampedVertical = Mathf.Clamp((m_lookAt.localPosition.y + diff.y), 0.7f, 1.2f);
				float clampedhorizontal = Mathf.Clamp((m_lookAt.localPosition.z + diff.x), -0.9f, 0.7f);

				m_lookAt.localPosition = new Vector3(
					m_lookAt.localPosition.x,
					clampedVertical,
					clampedhorizontal);
				// Re-anchoring each frame applies only this frame's drag.
				m_initialMousePress = GetNormalizedMousePos();
			}
		}
	}

	private Vector3 GetNormalizedMousePos()
	{
		var pos = Input.mousePosition;
		pos.x /= Screen.width;
		pos.y /= Screen.height;
		return pos;
	}

	public void InspectingContraband()
	{
		m_canLookAround = false;
		CheckHideFTUE();
	}

	private void CheckHideFTUE()
	{
		if (m_ftueShown)
		{
			GameplayEvents.SendHideFTUEEvent();
			m_ftueShown = false;
		}
	}
}
