using System;
using System.Collections.Generic;
using KWCore.Utils;
using UnityEngine;

/// <summary>
/// The investigation tools and the level each one unlocks on.
/// </summary>
public class ToolsManager : MonoSingleton<ToolsManager>
{
	/// <summary>
	/// PULL_OVER comes first: it is the tool every level starts with, so an unset tool field means it.
	/// </summary>
	public enum Tool
	{
		PULL_OVER,
		TIRES,
		LET_GO,
		FINE,
		ARREST,
		APPROACHING,
		TIMED_BUFF
	}

	[Serializable]
	public class ToolUnlock
	{
		public Tool tool;
		public int level;
	}

	[SerializeField] private List<ToolUnlock> m_unlockLevels = new List<ToolUnlock>();

	protected override void Init()
	{
	}

	/// <summary>
	/// A tool without an unlock level is always unlocked.
	/// </summary>
	public bool HasUnlocked(Tool tool)
	{
		ToolUnlock unlock = m_unlockLevels.Find(u => u.tool == tool);
		if (unlock == null)
		{
			return true;
		}
		return LevelManager.Instance.GetLevel() >= unlock.level;
	}
}
