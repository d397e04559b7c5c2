using System;
using UnityEngine;

/// <summary>
/// The upgrade shop: one item button per upgrade, every category, in CarUpgradeManager's order.
/// </summary>
public class UpgradeScreen : KWUserInterface.Screen
{
	[SerializeField] private UpgradeCarItemButton m_itemButtonPrefab;
	[SerializeField] private Transform m_itemsParent;

	private void Awake()
	{
		foreach (CarUpgradeManager.UpgradeCategory category in Enum.GetValues(typeof(CarUpgradeManager.UpgradeCategory)))
		{
			foreach (CarUpgradeManager.CarUpgradeData upgrade in CarUpgradeManager.Instance.GetCarUpgrades(category))
			{
				UpgradeCarItemButton item = Instantiate(m_itemButtonPrefab, m_itemsParent);
				// Named after the upgrade so each item can be told apart.
				item.name = upgrade.clientID;
				item.UpdateClientId(upgrade.clientID);
			}
		}
	}

	public void OnBackPressed()
	{
		GameScreenManager.PopScreen();
	}
}
