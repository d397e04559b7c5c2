using System;
using System.Collections.Generic;
using KWCore.Utils;
using UnityEngine;

/// <summary>
/// The player car's upgrades. The default item of each category is always unlocked and is equipped
/// until another item of its category is. Unlocked and equipped items are saved.
/// </summary>
public class CarUpgradeManager : MonoSingleton<CarUpgradeManager>
{
	private const string KEY_UNLOCKED = "CAR_UPGRADES_UNLOCKED";
	private const string KEY_EQUIPPED = "CAR_UPGRADES_EQUIPPED";

	public enum UpgradeCategory
	{
		GRILL,
		HEAD_LIGHTS,
		WHEELS,
		BODY,
		PAINT
	}

	/// <summary>
	/// extraAssets[0] is what CarUpgradeController shows: a body prefab for BODY, a Material for
	/// PAINT. Grills, headlights and wheels use none: they are children of the car, in list order.
	/// </summary>
	[Serializable]
	public class CarUpgradeData
	{
		public string clientID;
		public UpgradeCategory upgradeCategory;
		public Sprite displayImage;
		public UnityEngine.Object[] extraAssets;
		public int price;
		public bool videoReward;
		public bool isDefault;
	}

	[SerializeField] private List<CarUpgradeData> m_upgrades = new List<CarUpgradeData>();

	private List<string> m_unlocked;
	/// <summary>
	/// At most one client id per category; a category without one has its default equipped.
	/// </summary>
	private List<string> m_equipped;

	protected override void Init()
	{
		m_unlocked = Ellavio.GetList<string>(KEY_UNLOCKED);
		m_equipped = Ellavio.GetList<string>(KEY_EQUIPPED);
	}

	/// <summary>
	/// The scene's car wears the default body, and CarUpgradeController does not refresh BODY, so a
	/// saved other body replaces it here.
	/// </summary>
	private void Start()
	{
		string body = GetEquippedUpgrade(UpgradeCategory.BODY);
		if (!FindCarUpgrade(body).isDefault)
		{
			CarUpgradeController.Current.Equip(UpgradeCategory.BODY, body);
		}
	}

	/// <summary>
	/// Unlocks and equips the item. fromVideoReward changes nothing: the item is unlocked either way.
	/// </summary>
	public void CarUpgraded(UpgradeCategory category, string clientId, bool fromVideoReward = false)
	{
		if (!m_unlocked.Contains(clientId))
		{
			m_unlocked.Add(clientId);
		}
		m_equipped.RemoveAll(id => FindCarUpgrade(id).upgradeCategory == category);
		m_equipped.Add(clientId);

		Ellavio.SetList(KEY_UNLOCKED, m_unlocked);
		Ellavio.SetList(KEY_EQUIPPED, m_equipped);

		GameplayEvents.SendCarUpgraded(category, clientId);
	}

	public bool HasUnlocked(UpgradeCategory category, string clientId)
	{
		return FindCarUpgrade(clientId).isDefault || m_unlocked.Contains(clientId);
	}

	public bool IsVideoReward(string clientId)
	{
		return FindCarUpgrade(clientId).videoReward;
	}

	public int GetPrice(string clientId)
	{
		return FindCarUpgrade(clientId).price;
	}

	public bool CanAfford(string clientId)
	{
		return MonoSingleton<SimpleBank>.Instance.Money >= GetPrice(clientId);
	}

	public string GetEquippedUpgrade(UpgradeCategory category)
	{
		string equipped = m_equipped.Find(id => FindCarUpgrade(id).upgradeCategory == category);
		if (equipped == null)
		{
			equipped = Array.Find(GetCarUpgrades(category), data => data.isDefault).clientID;
		}
		return equipped;
	}

	/// <summary>
	/// One item per category, in the order of UpgradeCategory.
	/// </summary>
	public CarUpgradeData[] GetEquippedUpgrades()
	{
		List<CarUpgradeData> equipped = new List<CarUpgradeData>();
		foreach (UpgradeCategory category in Enum.GetValues(typeof(UpgradeCategory)))
		{
			equipped.Add(FindCarUpgrade(GetEquippedUpgrade(category)));
		}
		return equipped.ToArray();
	}

	public CarUpgradeData FindCarUpgrade(string clientId)
	{
		return m_upgrades.Find(data => data.clientID == clientId);
	}

	/// <summary>
	/// The category's items in list order; CarUpgradeController shows item i as child i + 1.
	/// </summary>
	public CarUpgradeData[] GetCarUpgrades(UpgradeCategory category)
	{
		return m_upgrades.FindAll(data => data.upgradeCategory == category).ToArray();
	}
}
