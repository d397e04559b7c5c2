// Stand-in for the studio framework's bank, cosmetics, unlocks and interstitial ads (SimpleBank, CosmeticManager, UnlockManager, InterstitialManager, PrilaLia.CosmeticData): saved through Ellavio; no ad is shown. Written from the game's calls.
using System;
using KWCore.Utils;
using UnityEngine;

/// <summary>
/// The player's money, saved.
/// </summary>
public class SimpleBank : MonoSingleton<SimpleBank>
{
	private const string KEY_MONEY = "MONEY";

	public static event Action<long> MoneyValueChanged;

	public long Money => Ellavio.GetValue(KEY_MONEY, 0L);

	protected override void Init()
	{
	}

	public void AddMoney(long amount)
	{
		SetMoney(Money + amount);
	}

	public void Purchase(int price)
	{
		SetMoney(Money - price);
	}

	private void SetMoney(long money)
	{
		Ellavio.SetValue(KEY_MONEY, money);
		MoneyValueChanged?.Invoke(money);
	}
}

/// <summary>
/// The equipped cosmetic, saved; the serialized default until one is equipped.
/// </summary>
public class CosmeticManager : MonoSingleton<CosmeticManager>
{
	private const string KEY_COSMETIC = "CURRENT_COSMETIC";

	[SerializeField] private string m_defaultCosmeticID;

	protected override void Init()
	{
	}

	public string GetClientIDOfCurrentCosmetic()
	{
		return Ellavio.GetValue(KEY_COSMETIC, m_defaultCosmeticID);
	}

	public void SetCurrentCosmetic(string clientID)
	{
		Ellavio.SetValue(KEY_COSMETIC, clientID);
	}
}

public class UnlockManager : MonoSingleton<UnlockManager>
{
	public static event Action<string> CosmeticEquipped;

	protected override void Init()
	{
	}

	/// <summary>
	/// Saves the cosmetic as the equipped one and tells the listeners.
	/// </summary>
	public void EquipCosmetic(string clientID)
	{
		CosmeticManager.Instance.SetCurrentCosmetic(clientID);
		CosmeticEquipped?.Invoke(clientID);
	}
}

/// <summary>
/// No interstitial is shown: the game continues at once.
/// </summary>
public class InterstitialManager : MonoSingleton<InterstitialManager>
{
	protected override void Init()
	{
	}

	public void TryShowAd(string location, Action onDone)
	{
		EngineLoop.Print("ad: " + location + " (none shown)");
		onDone?.Invoke();
	}
}

namespace PrilaLia
{
	public class CosmeticData : ScriptableObject
	{
		public Sprite displayImage;
	}
}
