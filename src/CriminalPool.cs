using System.Collections.Generic;
using KWCore.Utils;
using UnityEngine;

/// <summary>
/// Criminal prefabs for drivers that have none of their own.
/// </summary>
public class CriminalPool : MonoSingleton<CriminalPool>
{
	[SerializeField] private List<GameObject> m_criminals = new List<GameObject>();

	protected override void Init()
	{
	}

	public GameObject GetRandomCriminalPrefab()
	{
		return m_criminals.GetRandom();
	}
}
