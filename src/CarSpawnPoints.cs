/*
 * Maps lane indices to their CarSpawn objects and gives spawners lane positions. Entries are added
 * as each CarSpawn wakes and removed as it is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using KWCore.Utils;
using NaughtyAttributes;

public class CarSpawnPoints : MonoSingleton<CarSpawnPoints>
{
	[SerializeField, ReadOnly] Dictionary<int, CarSpawn> m_carSpawnPoints = new Dictionary<int, CarSpawn>();

	public Vector3 GetSpawnPointPosition(int idx)
	{
		// The bound is the count while the lookup is by key, so lanes are expected to be numbered
		// 0 to Count-1; a missing key would throw.
		if (idx < m_carSpawnPoints.Count)
		{
			return m_carSpawnPoints[idx].GetPosition();
		}

		Debug.LogError($"Failed to find spawn point: {idx}");

		return Vector3.zero;
	}

	public Vector3 GetNextSpawnPointPos(ref int curIdx)
	{
		if (curIdx >= m_carSpawnPoints.Count)
		{
			Debug.LogError($"Failed to find spawn point: {curIdx}");
			return Vector3.zero;
		}

		// Steps to the next lane and wraps around: with 3 lanes, 2 becomes 0.
		++curIdx;
		curIdx = curIdx % m_carSpawnPoints.Count;

		return m_carSpawnPoints[curIdx].GetPosition();
	}

	public int GetSpawnPointsCount()
	{
		return m_carSpawnPoints.Count;
	}

	public void Register(CarSpawn point, int laneIdx)
	{
		// Dictionary.Add throws if the lane index is already registered.
		m_carSpawnPoints.Add(laneIdx, point);
	}

	public void UnRegister(int laneIdx)
	{
		if (m_carSpawnPoints.ContainsKey(laneIdx))
		{
			m_carSpawnPoints.Remove(laneIdx);
		}
	}

	protected override void Init()
	{
	}
}
