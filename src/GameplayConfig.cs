using System.Collections.Generic;
using KWCore.Utils;
using UnityEngine;

/// <summary>
/// Tuning values of the highway and the generic verdict commentary, used when a driver has no
/// text of its own.
/// </summary>
public class GameplayConfig : MonoSingleton<GameplayConfig>
{
	[Header("Scanner")]
	[SerializeField] private float m_scanDuration = 1f;
	[SerializeField] private float m_displayScanUIDuration = 2f;

	[Header("Crash")]
	[SerializeField] private float m_crashForce = 10f;

	[Header("Verdict Commentary")]
	[SerializeField] private List<string> m_letGoTexts = new List<string>();
	[SerializeField] private List<string> m_finedTexts = new List<string>();
	[SerializeField] private List<string> m_arrestedTexts = new List<string>();

	/// <summary>
	/// Seconds of unscaled time a car must be scanned before its verdict.
	/// </summary>
	public float scanDuration => m_scanDuration;
	/// <summary>
	/// Seconds the speed UI stays up after the last scan frame.
	/// </summary>
	public float displayScanUIDuration => m_displayScanUIDuration;
	public float crashForce => m_crashForce;

	public List<string> letGoTexts => m_letGoTexts;
	public List<string> finedTexts => m_finedTexts;
	public List<string> arrestedTexts => m_arrestedTexts;

	protected override void Init()
	{
	}
}
