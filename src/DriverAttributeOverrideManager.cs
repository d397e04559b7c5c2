/*
 * Supplies per-stage driver attribute overrides chosen by the current stage's target vehicle type.
 * Each inspector entry pairs a CarType with several override sets plus operator text and image.
 * Lookups take the first entry whose carType matches and otherwise fall back to entry 0.
 * GetOverrides() caches one set per stage so the field getters agree, while the operator text and
 * image are read straight from the matching entry.
 */
using System;
using UnityEngine;
using KWCore.Utils;
using KWCore.Umbrella;
using KWGameplay;
using UnityEngine.UI;

public class DriverAttributeOverrideManager : MonoSingleton<DriverAttributeOverrideManager>
{
	[Serializable]
	public class AtrributeOverride
	{
		public CarType carType;
		public TargetDriverAttributeOverrides[] overrides;
		public string operateText;
		public Sprite operatorImage;
	}

	/// <summary>
	/// Must hold at least one entry, because every lookup falls back to index 0 when no carType
	/// matches.
	/// </summary>
	[SerializeField] private AtrributeOverride[] m_overrides;

	private StageScriptable m_pickedStage;
	/// <summary>
	/// Set chosen for m_pickedStage; it is replaced only when the current stage object differs.
	/// </summary>
	private TargetDriverAttributeOverrides m_picked;

	#region Init

	protected override void Init()
	{

	}

    #endregion

    #region Interface

    public TargetDriverAttributeOverrides GetOverrides(CarType type)
	{
		foreach (AtrributeOverride o in m_overrides)
		{
			if (o.carType == type)
			{
				// The first match wins, so a later entry with the same carType is never read.
				return o.overrides.GetRandom();
			}
		}
		return m_overrides[0].overrides.GetRandom();
	}

	/// <summary>
	/// One set is drawn per stage and kept, so every getter below agrees for the stage's target.
	/// </summary>
	public TargetDriverAttributeOverrides GetOverrides()
	{
		StageScriptable data = LevelManager.Instance.GetCurrentStageData();
		// This is a reference comparison, so going from stage A to stage B and back to A picks a
		// new set for A.
		if (m_pickedStage != data)
		{
			m_pickedStage = data;
			m_picked = GetOverrides(data.targetVehicleType);
		}
		return m_picked;
	}

	public string GetOperatorTextOverride()
	{
		StageScriptable data = LevelManager.Instance.GetCurrentStageData();
		foreach (AtrributeOverride o in m_overrides)
		{
			if (o.carType == data.targetVehicleType)
			{
				return o.operateText;
			}
		}
		return m_overrides[0].operateText;
	}

	public Sprite GetOperatorImageOverride()
	{
		StageScriptable data = LevelManager.Instance.GetCurrentStageData();
		foreach (AtrributeOverride o in m_overrides)
		{
			if (o.carType == data.targetVehicleType)
			{
				return o.operatorImage;
			}
		}
		return m_overrides[0].operatorImage;
	}

	public int GetSpeedOverride()
	{
		return GetOverrides().speed;
	}

	public DisplayText[] GetDriverInformationsOverrides()
	{
		return GetOverrides().driverInformations;
	}

	public string GetPullOverOverride()
	{
		return GetOverrides().highwayFlavourTextPullover;
	}

	public string GetSpikeOverride()
	{
		return GetOverrides().highwayFlavourTextSpike;
	}

	public string GetArrestOverride()
	{
		return GetOverrides().arrestedText;
	}

	public string GetLetGoOverride()
	{
		return GetOverrides().letGoText;
	}

	public string GetFineOverride()
	{
		return GetOverrides().finedText;
	}

	public AppropriatePunishment GetPunishmentOverride()
	{
		return GetOverrides().appropriatePunishment;
	}

    #endregion
}
