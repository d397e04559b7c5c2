using System.Collections.Generic;
using System.Linq;
using Host;
using KWGameplay;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.HighwayTests;

namespace Game.Tests
{
	/// <summary>Jobs 8 (police chase) and 9 (target vehicle).</summary>
	public class MissionTests
	{
		/// <summary>
		/// Job 8: mission intro, then the target and seven police cars in rows of two with sirens; the chase is marked
		/// seen; the target passing the player fails the mission and the level reloads without the chase, keeping the
		/// mission-failed note for the level complete screen.
		/// </summary>
		[Fact]
		public void PoliceChase_TargetPassing_FailsAndReloadsWithoutChase()
		{
			GameSession s = Play.OnLevel(4).Input("click play");
			Assert.Equal(GameStates.MISSION_INTRO, s.State());
			Assert.True(s.Printed("text operatorText: Dispatch: a getaway car is heading your way with police on its tail. Stop it before it passes you!"));

			s.Input("click continue", "wait 0.7");
			Assert.Equal(GameStates.COP_SCENE, s.State());
			Car[] police = Cars().Where(c => c.name.StartsWith("policeCar")).ToArray();
			Assert.Single(Cars(), c => c.name.StartsWith("getawayCar"));
			Assert.Equal(7, police.Length);
			Assert.All(police.GroupBy(c => c.transform.position.z), row => Assert.Equal(row.Count(), row.Select(c => c.lane).Distinct().Count()));
			Assert.Equal(new[] { 0, 1 }, police.Select(c => c.lane).Distinct().OrderBy(l => l));
			Assert.Equal(new[] { 2, 2, 2, 1 }, police.GroupBy(c => c.transform.position.z).Select(r => r.Count()));
			Assert.All(police, c => Assert.True(c.transform.Find("sirens/lights/lightRed").gameObject.activeSelf));
			Assert.Contains(4, Ellavio.GetList<int>("POLICE_CHASE_SEEN_LEVELS"));

			GameManager.Instance.IncrementMoneyEarned(100);
			Assert.True(s.WaitUntil(() => s.State() == GameStates.MISSION_FAILED, 8f));
			Assert.True(s.WaitUntil(() => GameManager.Instance.levelCompleteDetailsBad.Contains("Mission Failed/¥0"), 1.5f));
			int reload = s.Output.Count;
			Assert.True(s.WaitUntil(() => s.State() == GameStates.COP_SCENE, 2f));
			Assert.False(s.Printed("state: MISSION_INTRO", reload));
			Assert.Equal(0, GameManager.Instance.moneyEarnedThisLevel);
			Assert.Equal(new[] { "Mission Failed/¥0" }, GameManager.Instance.levelCompleteDetailsBad);
			Assert.Equal(0, GameProgressManager.CurrentStage);
			s.Input("wait 1");
			Assert.DoesNotContain(Cars(), c => c.name.StartsWith("getawayCar") || c.name.StartsWith("policeCar"));
		}

		/// <summary>Job 8: the chase target pulled over in time goes to the investigation, not to a failed mission.</summary>
		[Fact]
		public void PoliceChase_TargetPulledOver_GoesToInvestigation()
		{
			GameSession s = Play.OnLevel(4).Input("click play", "click continue");
			Assert.True(s.WaitUntil(() => Cars().Any(c => c.name.StartsWith("getawayCar") && c.transform.position.z < 40f), 5f));
			s.Input("click pullover");

			Assert.True(s.Printed("emoji: PULLED_OVER ARREST HighwayPullOver.GreatCatch"));
			Assert.True(s.WaitUntil(() => s.State() == GameStates.INVESTIGATION_SCENE, 8f));
			Assert.False(s.Printed("state: MISSION_FAILED"));
		}

		/// <summary>Job 8 rule: a chase seen under this level number does not replay; one seen under another number does.</summary>
		[Theory]
		[InlineData(4, 4, GameStates.COP_SCENE)]
		[InlineData(9, 12, GameStates.MISSION_INTRO)]
		public void PoliceChase_SeenByLevelNumber(int seenLevel, int level, GameStates expected)
		{
			GameSession s = Play.OnLevel(level, _ => Ellavio.SetList("POLICE_CHASE_SEEN_LEVELS", new List<int> { seenLevel }));
			s.Input("click play");

			Assert.Equal(expected, s.State());
		}

		/// <summary>
		/// Job 9: the operator's text and image; the target driver takes the overrides (speed, pull-over text,
		/// punishment) and shows its type tag; the right verdict on it pays the wanted bonus.
		/// </summary>
		[Fact]
		public void TargetVehicle_TakesOverridesAndPaysWantedBonus()
		{
			GameSession s = Play.OnLevel(5).Input("click play");
			Assert.Equal(GameStates.MISSION_INTRO, s.State());
			Assert.True(s.Printed("text operatorText: Dispatch: a sports car is racing down the highway. Find it and stop it!"));
			Assert.Equal("operatorSports", s.FindObject("operatorImage").GetComponent<Image>().sprite.name);

			s.Input("click continue");
			Assert.True(s.WaitUntil(() => Cars().Any(c => c.GetDriverDetails().targetVehicle && c.transform.position.z < 25f), 10f));
			Car target = Cars().Single(c => c.GetDriverDetails().targetVehicle);
			Assert.Contains(target.name.Split('(')[0], new[] { "sportsCar", "truck" });
			Assert.Equal(75f, target.currentSpeed);
			Assert.True(target.transform.Find("tagSports").gameObject.activeSelf);
			Assert.False(target.transform.Find("tagTruck").gameObject.activeSelf);

			s.Input("click pullover");
			Assert.True(s.Printed("emoji: PULLED_OVER FINE HighwayPullOver.Racer"));
			Assert.True(s.WaitUntil(() => s.State() == GameStates.INVESTIGATION_SCENE, 8f));
			s.Input("click fine");
			Assert.True(s.Printed("rating: GOOD ¥200 Good call!"));
			Assert.Equal(200, GameManager.Instance.moneyEarnedThisLevel);
		}

		/// <summary>Job 9 rule: with two override sets for the type, one is drawn for the target and every getter keeps to it.</summary>
		[Fact]
		public void TargetVehicle_KeepsOneOverrideSet()
		{
			GameSession s = Play.OnLevel(5, x => x.Scene.Overrides[1].overrides = new[] { x.Scene.Overrides[1].overrides[0], x.Scene.Overrides[2].overrides[0] });
			s.Input("click play", "click continue");
			Assert.True(s.WaitUntil(() => Cars().Any(c => c.GetDriverDetails().targetVehicle), 10f));
			DriverAttribute target = Cars().Single(c => c.GetDriverDetails().targetVehicle).GetDriverDetails();

			TargetDriverAttributeOverrides set = target.GetSpeed() == 25 ? s.Scene.Overrides[1].overrides[0] : s.Scene.Overrides[1].overrides[1];
			for (int i = 0; i < 8; i++)
			{
				Assert.Equal(set.speed, target.GetSpeed());
				Assert.Equal(set.highwayFlavourTextPullover, target.GetPullOverFlavourText());
				Assert.Equal(set.appropriatePunishment, target.GetAppropriatePunishment());
			}
		}
	}
}
