/*
 * Makes a search item pulse through a fresnel shader value. When clicked, the item floats in front
 * of the camera for three seconds, then a fade returns it and hands control back to the laptop.
 * The static s_focused flag is shared by all items, so only one can be inspected at a time, and
 * the click also stops CarSearch dragging.
 */
using System.Collections.Generic;
using KWGameplay;
using KWCore.UI;
using UnityEngine;

public class Contraband : MonoBehaviour
{
	[SerializeField] private Vector2 m_minMax;
	[SerializeField] private float m_lerpSpeed;
	[SerializeField] private AnimationCurve m_curve;

	private const float DISTANCE_FROM_CAMERA = 1.5f;
	private const string MATERIAL_PARAM_NAME = "_FresnelExponent";

	private static bool s_focused;

	private Transform m_camera;
	private CarSearch m_carSearch;

	private Vector3 m_startPos;
	private Quaternion m_startRot;
	private Vector3 m_velRef;
	private Vector3 m_destination;

	private bool m_inspecting;
	private float m_inspectDuration = 3f;
	private float m_inspectTime;

	private PopUpFadeTransition m_screenTransition;
	private List<Material> m_mat = new List<Material>();
	private float m_fresnelLerp;

	void Awake()
	{
		// PingPong makes the curve swing back and forth as m_fresnelLerp grows without bound.
		m_curve.postWrapMode = WrapMode.PingPong;

		MeshRenderer[] meshRenderer = GetComponentsInChildren<MeshRenderer>();

		if (meshRenderer.Length > 0)
		{
			foreach (MeshRenderer renderer in meshRenderer)
			{
				m_mat.Add(renderer.material);
			}
		}
	}

	void OnDestroy()
	{
		// The instances made by renderer.material go with the item.
		foreach (Material mat in m_mat)
		{
			Destroy(mat);
		}
	}

	void OnMouseDown()
	{
		if (s_focused) 
			return;

		Ellavio.PlaySFX(KWCore.Umbrella.Audio.AudioSoundList.FindWeapon);
		s_focused = true;
		m_inspecting = true;

		m_startPos = transform.position;
		m_startRot = transform.rotation;

		m_camera = Camera.main.transform;
		// The target is fixed at the moment of the click: 1.5 units ahead of where the camera then
		// points.
		m_destination = m_camera.position + m_camera.forward * DISTANCE_FROM_CAMERA;

		// CarSearch is looked up on this object or on an ancestor.
		m_carSearch = GetComponentInParent<CarSearch>();
		m_carSearch.InspectingContraband();

		GameplayEvents.SendInspectingContrabandEvent();
	}

	void Update()
	{
		if (m_mat.Count > 0)
		{
			m_fresnelLerp += m_lerpSpeed * Time.deltaTime;
			
			float fresnelExponent = Mathf.Lerp(m_minMax.x, m_minMax.y, m_curve.Evaluate(m_fresnelLerp));

			foreach (Material mat in m_mat)
			{
				mat.SetFloat(MATERIAL_PARAM_NAME, fresnelExponent);
			}
		}

		if (m_inspecting)
		{
			// Once the SmoothDamp speed has nearly settled, the item spins 1 degree per frame;
			// while it is still moving, it faces the camera.
			if (m_velRef.magnitude < 0.05f)
			{
				transform.Rotate(Vector3.up, 1f);
			}
			else
			{
				transform.LookAt(m_camera);
			}
			transform.position = Vector3.SmoothDamp(transform.position, m_destination, ref m_velRef, 0.1f);
			m_inspectTime += Time.deltaTime;
			if (m_inspectTime > m_inspectDuration)
			{
				s_focused = false;
				m_inspecting = false;
				m_inspectTime = 0f;
				ReturnToLaptop();
			}
		}
	}

	private void ReturnToLaptop()
	{
		m_screenTransition = PopUpBase.ShowPopup<PopUpFadeTransition>("Prefabs/Popups/PopUpFadeTransition");

		// The pose is restored under the fade, and ShowLaptop also reaches CarSearch.HideVehicle
		// through its subscription.
		m_screenTransition.DoFade(() =>
		{
			transform.position = m_startPos;
			transform.rotation = m_startRot;
			m_carSearch.HideVehicle();

			GameplayEvents.SendShowLaptop();
			GameplayEvents.SendSearchCompleteEvent(true);
		});
	}
}
