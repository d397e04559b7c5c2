/*
 * On Awake, moves itself 10 units along +z, then registers with CarSpawnPoints under its lane
 * index; it unregisters on destroy.
 */
using UnityEngine;
using KWCore.Utils;

public class CarSpawn : MonoBehaviour
{
	private const float SPAWN_OFFSET = 10f;

	[SerializeField] private int m_laneIdx;

	void Awake()
	{
		transform.position -= Vector3.back * SPAWN_OFFSET;
		CarSpawnPoints.Instance.Register(this, m_laneIdx);
	}

	void OnDestroy()
	{
		CarSpawnPoints.Instance.UnRegister(m_laneIdx);
	}

	public Vector3 GetPosition()
	{
		return transform.position;
	}
}
