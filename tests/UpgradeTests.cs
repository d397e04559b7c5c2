using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Category = CarUpgradeManager.UpgradeCategory;

namespace Game.Tests
{
	/// <summary>Job 16: the upgrade shop and the player car's parts.</summary>
	public class UpgradeTests
	{
		/// <summary>The start screen of level 1 with 500 coins (more if setup adds some), with the shop opened.</summary>
		private static GameSession Shop(System.Action<GameSession> setup = null)
		{
			GameSession s = Play.OnLevel(1, x =>
			{
				SimpleBank.Instance.AddMoney(500);
				setup?.Invoke(x);
			});
			s.Input("click upgrades");
			return s;
		}

		private static string Clip(GameSession s, string item)
		{
			return s.FindObject(item).GetComponent<Animator>().CurrentClip;
		}

		/// <summary>Job 16: a tile shows icon and price; buying pays and equips it on the car; an unlocked item equips for free.</summary>
		[Fact]
		public void Shop_BuyThenEquipShowsOnCar()
		{
			GameSession s = Shop();
			Assert.True(s.Printed("screen: UpgradeScreen"));
			Transform tile = s.FindObject("grillChrome").transform;
			Assert.Equal("grillChromeIcon", tile.Find("icon").GetComponent<Image>().sprite.name);
			Assert.Equal("¥150", tile.Find("price").GetComponent<TMPro.TextMeshProUGUI>().text);
			Assert.Equal("Locked", Clip(s, "grillChrome"));

			s.Input("click grillChrome");
			Assert.Equal(350, SimpleBank.Instance.Money);
			Assert.Equal("Equipped", Clip(s, "grillChrome"));
			Assert.NotNull(s.FindObject("grillChromePart"));
			Assert.Null(s.FindObject("grillStandardPart"));

			s.Input("click grillStandard");
			Assert.Equal(350, SimpleBank.Instance.Money);
			Assert.Equal("Equip", Clip(s, "grillChrome"));
			Assert.Equal("grillStandard", CarUpgradeManager.Instance.GetEquippedUpgrade(Category.GRILL));
			Assert.NotNull(s.FindObject("grillStandardPart"));
			Assert.Null(s.FindObject("grillChromePart"));

			s.Input("click back", "wait 0.1");
			Assert.Null(s.FindObject("UpgradeScreen(Clone)"));
			Assert.NotNull(s.FindButton("play"));
		}

		/// <summary>Job 16 rule: headlights switch with their sirens on, paint changes the body, a body replaces the car keeping the rest.</summary>
		[Fact]
		public void Shop_EachCategoryChangesTheCar()
		{
			GameSession s = Shop(_ => SimpleBank.Instance.AddMoney(1000));
			s.Input("click lightsLed", "wait 0.2");
			Assert.True(s.FindObject("lightsLedPart").transform.Find("sirens/lights/lightRed").gameObject.activeSelf);
			Assert.Null(s.FindObject("lightsStandardPart"));

			s.Input("click paintBlue", "click bodySuv", "wait 0.2");
			Transform car = CarUpgradeController.Current.transform;
			Assert.StartsWith("bodySuv", car.name);
			Assert.Equal(s.FindObject("playerCar").transform, car.parent);
			Assert.Null(s.FindObject("policeCarBody"));
			Assert.Equal("paintBlue", car.Find("bodySuv").GetComponent<MeshRenderer>().sharedMaterial.name);
			Assert.True(car.Find("headlights/lightsLedPart").gameObject.activeSelf);
			Assert.Equal(1500 - 200 - 100 - 400, SimpleBank.Instance.Money);
		}

		/// <summary>Job 16 rule: an unaffordable item, and the flatbed item even when affordable, stay locked and disabled.</summary>
		[Theory]
		[InlineData("grillGold", "CantAfford")]
		[InlineData(SceneBuilder.FLATBED_UPGRADE, "LockedNoPrice")]
		public void Shop_ItemThatCannotBeBoughtIsDisabled(string item, string clip)
		{
			GameSession s = Shop();
			Assert.Equal(clip, Clip(s, item));
			Assert.True(s.FindObject(item).transform.Find("lock").gameObject.activeSelf);

			s.Input("click " + item);
			Assert.True(s.Printed("error: no button " + item + " shown"));
			Assert.Equal(500, SimpleBank.Instance.Money);
			Assert.False(CarUpgradeManager.Instance.HasUnlocked(Category.GRILL, item));
		}

		/// <summary>Job 16 rule: a video item gets the "no ad" toast and stays locked; a watched, rewarded ad unlocks and equips it for free.</summary>
		[Fact]
		public void Shop_VideoItemUnlocksOnlyWithRewardedAd()
		{
			GameSession s = Shop();
			Assert.Equal("RVLocked", Clip(s, "lightsStrobe"));
			s.Input("click watchVideo");
			Assert.True(s.Printed("ad: upgradeReward (none available)"));
			Assert.True(s.Printed("toast: 暂无视频广告，请稍后再试"));
			Assert.False(CarUpgradeManager.Instance.HasUnlocked(Category.HEAD_LIGHTS, "lightsStrobe"));

			welvabex.LyAds.AnswerNextAdAsWatched();
			s.Input("click watchVideo");
			Assert.True(CarUpgradeManager.Instance.HasUnlocked(Category.HEAD_LIGHTS, "lightsStrobe"));
			Assert.Equal("lightsStrobe", CarUpgradeManager.Instance.GetEquippedUpgrade(Category.HEAD_LIGHTS));
			Assert.Equal("Equipped", Clip(s, "lightsStrobe"));
			Assert.Null(s.FindObject("watchVideo"));
			Assert.Equal(500, SimpleBank.Instance.Money);
		}

		/// <summary>Job 16 rule: a restart on the same save keeps the unlocked items and what the car wears, body too.</summary>
		[Fact]
		public void Shop_RestartKeepsMoneyAndUpgrades()
		{
			GameSession s = Shop(_ => SimpleBank.Instance.AddMoney(1000));
			s.Input("click grillChrome", "click wheelsSport", "click bodySuv", "wait 0.2", "click grillStandard");

			GameSession again = Play.OnLevel(1, saveFolder: s.SaveFolder);
			Assert.True(CarUpgradeManager.Instance.HasUnlocked(Category.GRILL, "grillChrome"));
			Transform car = CarUpgradeController.Current.transform;
			Assert.StartsWith("bodySuv", car.name);
			Assert.Null(again.FindObject("policeCarBody"));
			Assert.True(car.Find("wheels/wheelsSportPart").gameObject.activeSelf);
			Assert.True(car.Find("grills/grillStandardPart").gameObject.activeSelf);
			Assert.False(car.Find("grills/grillChromePart").gameObject.activeSelf);
		}
	}
}
