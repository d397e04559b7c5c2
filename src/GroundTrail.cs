using UnityEngine;

/// <summary>
/// Emits the trail only while the object is near the ground.
/// </summary>
public class GroundTrail : MonoBehaviour
{
	#region PRIVATE API
	/// <summary>
	/// At what distance from ground the trail renderer gets turned off.
	/// </summary>
	[SerializeField] private float m_maxDistToGround = 0.04f;
	private TrailRenderer m_trailRenderer;
	#endregion

	private void Start()
    {
		m_trailRenderer = GetComponent<TrailRenderer>();
	}

	private void Update()
	{
		// This compares world-space height, so the threshold only means distance to the ground
		// where the ground sits at y 0.
		m_trailRenderer.emitting = transform.position.y < m_maxDistToGround;
	}
}
