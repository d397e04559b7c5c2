using KWCore.Utils;
using UnityEngine;

/// <summary>
/// Moves the main camera. The Use* methods and CharacterSelectCamera place it once; the Play*
/// methods and UseRewardVideoVehicleCamera keep it following a target, looking at it from
/// m_followOffset, and UseVehicleSearchCamera keeps it looking at the search's look-at target,
/// until another method is called.
/// </summary>
public class CameraManager : MonoSingleton<CameraManager>
{
	[SerializeField] private Transform m_rotatedCameraPose;
	[SerializeField] private Vector3 m_followOffset = new Vector3(0f, 6f, 12f);
	[SerializeField] private Transform m_vehicleSearchLookAt;

	private Transform m_followTarget;
	private Transform m_lookAtTarget;

	/// <summary>
	/// The highway view.
	/// </summary>
	public void UseRotatedCamera()
	{
		SetPose(m_rotatedCameraPose.position, m_rotatedCameraPose.rotation);
	}

	public void UseInvestigationCamera(Vector3 position, Quaternion rotation)
	{
		SetPose(position, rotation);
	}

	public void UseVehicleSearchCamera(Vector3 position, Quaternion rotation)
	{
		SetPose(position, rotation);
		m_lookAtTarget = m_vehicleSearchLookAt;
	}

	public void CharacterSelectCamera(Transform camera, Transform lookAt)
	{
		m_followTarget = null;
		m_lookAtTarget = null;
		Transform cameraTransform = Camera.main.transform;
		cameraTransform.position = camera.position;
		cameraTransform.LookAt(lookAt);
	}

	public void PlaySkidCamera(Transform target)
	{
		Follow(target);
	}

	public void PlayEscapedTargetCamera(Transform target)
	{
		Follow(target);
	}

	public void UseRewardVideoVehicleCamera(Transform target)
	{
		Follow(target);
	}

	private void SetPose(Vector3 position, Quaternion rotation)
	{
		m_followTarget = null;
		m_lookAtTarget = null;
		Camera.main.transform.SetPositionAndRotation(position, rotation);
	}

	private void Follow(Transform target)
	{
		m_followTarget = target;
		m_lookAtTarget = null;
		MoveToFollowTarget();
	}

	/// <summary>
	/// A destroyed target leaves the camera where it last was.
	/// </summary>
	private void LateUpdate()
	{
		if (m_followTarget != null)
		{
			MoveToFollowTarget();
		}
		else if (m_lookAtTarget != null)
		{
			Camera.main.transform.LookAt(m_lookAtTarget);
		}
	}

	private void MoveToFollowTarget()
	{
		Transform cameraTransform = Camera.main.transform;
		cameraTransform.position = m_followTarget.position + m_followOffset;
		cameraTransform.LookAt(m_followTarget);
	}

	protected override void Init()
	{
	}
}
