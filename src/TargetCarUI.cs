using UnityEngine;

/// <summary>
/// The marker over the car the player should scan. It is screen-space UI, placed each frame at the
/// car's screen point.
/// </summary>
public class TargetCarUI : MonoBehaviour
{
	[SerializeField] private Vector3 m_worldOffset = Vector3.up * 2f;

	private Transform m_target;

	/// <summary>
	/// Shows the marker over target; null hides it. It also hides once the target is destroyed.
	/// </summary>
	public void FollowCar(Transform target)
	{
		m_target = target;
		gameObject.SetActive(target != null);
	}

	private void LateUpdate()
	{
		if (m_target == null)
		{
			gameObject.SetActive(false);
			return;
		}

		transform.position = Camera.main.WorldToScreenPoint(m_target.position + m_worldOffset);
	}
}
