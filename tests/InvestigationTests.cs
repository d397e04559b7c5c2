using System;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
	/// <summary>Jobs 11 (verdict), 12 (car search), 13 (approach the car).</summary>
	public class InvestigationTests
	{
		/// <summary>
		/// Level 1 with its first stage sending only this driver: Play, scan, pull over once the closest car is
		/// within the level's reach, and wait for the laptop.
		/// </summary>
		internal static GameSession Investigate(string driver, Action<GameSession> setup = null)
		{
			GameSession s = Play.OnLevel(1, x =>
			{
				SceneBuilder.Set(x.Scene.Stages.Find(stage => stage.clientID == "traffic"), "drivers", new[] { x.Scene.Drivers[driver] });
				setup?.Invoke(x);
			});
			s.Input("click play", "click scan");
			PullOver(s);
			return s;
		}

		internal static void PullOver(GameSession s)
		{
			Assert.True(s.WaitUntil(() =>
			{
				Car car = CarsManager.Instance.GetClosestCar();
				return car != null && Mathf.Abs(car.transform.position.z - PullOverPoints.Instance.GetPullOverPointForLane(CharacterType.AI, car.lane).z)
					<= LevelManager.Instance.GetPullOverMaxDistance();
			}, 20f));
			s.Input("click pullover");
			Assert.True(s.WaitUntil(() => s.State() == GameStates.INVESTIGATION_SCENE, 15f));
		}

		/// <summary>Job 11: the laptop shows the driver's lines and the next photo; Fine pays, and 2.5 s later the next stage plays.</summary>
		[Fact]
		public void Verdict_LaptopShowsDriverAndFineMovesToNextStage()
		{
			GameSession s = Investigate("speeder", _ => Ellavio.SetInt("CURRENT_DISPLAY_IMAGE", 4));
			Assert.True(s.Printed("text driverInfo: 10 over the speed limit | Not wearing a seatbelt"));
			Assert.Equal("driverPhoto1", s.FindObject("driverPhoto").GetComponent<Image>().sprite.name);
			Assert.Equal(5, Ellavio.GetInt("CURRENT_DISPLAY_IMAGE"));

			int from = s.Output.Count;
			s.Input("click fine", "wait 2.4");
			Assert.True(s.Printed("laptop hidden", from));
			Assert.True(s.Printed("rating: GOOD ¥100 Good call!", from));
			Assert.True(s.Printed("progress: 0.50", from));
			Assert.Equal(GameStates.FINED, s.State());

			s.Input("wait 0.5");
			Assert.True(s.Printed("ad: completeStage (none shown)", from));
			Assert.Equal(GameStates.COP_SCENE, s.State());
			Assert.Equal("robbery", LevelManager.Instance.GetCurrentStageData().clientID);
			Assert.Equal(100, GameManager.Instance.moneyEarnedThisLevel);
		}

		/// <summary>
		/// Job 11 rule, the scoring table: rating, pay (full 100 or reduced 50), progress, and the same stage again
		/// after a failing verdict; commentary is the driver's own text, or a generic line when it has none (learner).
		/// </summary>
		[Theory]
		[InlineData("careful", "letgo", "GOOD", 50, "Very kind of you.")]
		[InlineData("careful", "fine", "BAD", 0, "What was that for?")]
		[InlineData("careful", "arrest", "BAD", 0, "That was too far!")]
		[InlineData("speeder", "letgo", "BAD", 50, "You went easy on them.")]
		[InlineData("speeder", "arrest", "GOOD", 0, "That was a bit harsh.")]
		[InlineData("uninsured", "arrest", "GOOD", 100, "Good arrest.")]
		[InlineData("uninsured", "fine", "GOOD", 50, "Only a fine?")]
		[InlineData("uninsured", "letgo", "BAD", 0, "Why would you let them go?!")]
		[InlineData("learner", "letgo", "GOOD", 50, "Off you go, drive safely.")]
		public void Verdict_FollowsScoringTable(string driver, string verdict, string rating, int earned, string commentary)
		{
			GameSession s = Investigate(driver);
			int from = s.Output.Count;
			s.Input("click " + verdict);

			string line = s.Since(from).Single(l => l.StartsWith("rating: "));
			Assert.StartsWith("rating: " + rating + " ¥", line);
			Assert.EndsWith(" " + commentary, line);
			Assert.Equal(earned, GameManager.Instance.moneyEarnedThisLevel);
			Assert.Equal(earned > 0, s.Printed("progress: 0.50", from));

			s.Input("wait 3");
			Assert.True(s.Printed(earned > 0 ? "ad: completeStage (none shown)" : "ad: failStage (none shown)", from));
			Assert.Equal(GameStates.COP_SCENE, s.State());
			Assert.Equal(earned > 0 ? "robbery" : "traffic", LevelManager.Instance.GetCurrentStageData().clientID);
		}

		/// <summary>
		/// Job 12: search shows the saved item and the hint; drag pans the view within bounds; the tapped item flies up
		/// (the way back closed meanwhile), then back to the laptop (same photo).
		/// </summary>
		[Fact]
		public void Search_ShowsItemPansAndReturnsToLaptop()
		{
			GameSession s = Investigate("robber");
			int from = s.Output.Count;
			s.Input("click search");
			Assert.True(s.Printed("search: contraband=yes", from));
			Assert.True(s.Printed("ftue: INFINITY", from));
			Assert.Equal(s.FindObject("searchCamera").transform.position, Camera.main.transform.position);
			Assert.NotNull(s.FindObject("gun"));
			Assert.Null(s.FindObject("drugs"));

			Transform lookAt = s.FindObject("searchLookAt").transform;
			s.Input("drag -3000 3000");
			Assert.Equal(new Vector3(1f, 1.2f, 0.7f), lookAt.localPosition);
			s.Input("drag 3000 -3000");
			Assert.Equal(new Vector3(1f, 0.7f, -0.9f), lookAt.localPosition);
			Transform camera = Camera.main.transform;
			Assert.True(Vector3.Dot(camera.forward, (lookAt.position - camera.position).normalized) > 0.9999f);

			Transform gun = s.FindObject("gun").transform;
			Vector3 start = gun.position;
			s.Input("tap gun", "wait 1");
			Assert.True(Vector3.Distance(gun.position, Camera.main.transform.position) < 1.6f);
			s.Input("click searchBack");
			Assert.Equal("error: no button searchBack shown", s.Output.Last());
			Assert.False(s.Printed("laptop shown", from));

			s.Input("wait 3");
			Assert.True(s.Printed("laptop shown", from));
			Assert.Null(s.FindObject("carInterior"));
			Assert.Equal(start, gun.position);
			Assert.Equal(1, Ellavio.GetInt("CURRENT_DISPLAY_IMAGE"));
		}

		/// <summary>Job 12 rule: each search with contraband shows the next saved item, wrapping; without contraband nothing shows, and the view still pans.</summary>
		[Fact]
		public void Search_CyclesSavedContrabandAndShowsNoneForCleanCar()
		{
			GameSession s = Investigate("robber", _ => Ellavio.SetInt("CONTRABAND", 2));
			s.Input("click search");
			Assert.NotNull(s.FindObject("cash"));
			Assert.Equal(0, Ellavio.GetInt("CONTRABAND"));

			s.Input("tap cash", "wait 4", "click search");
			Assert.NotNull(s.FindObject("gun"));
			Assert.Null(s.FindObject("cash"));
			Assert.Equal(1, Ellavio.GetInt("CONTRABAND"));

			s = Investigate("careful");
			s.Input("click search");
			Assert.True(s.Printed("search: contraband=no"));
			Assert.DoesNotContain(new[] { "gun", "drugs", "cash" }, item => s.FindObject(item) != null);
			Transform lookAt = s.FindObject("searchLookAt").transform;
			s.Input("drag -3000 3000");
			Assert.Equal(new Vector3(1f, 1.2f, 0.7f), lookAt.localPosition);
			s.Input("click searchBack");
			Assert.NotNull(s.FindButton("fine"));
		}

		/// <summary>Yells until the driver has stepped out (1 to 3 yells); returns the number of yells.</summary>
		private static int YellUntilOut(GameSession s)
		{
			int yells = 0;
			while (Object.FindObjectOfType<CriminalController>() == null && yells < 5)
			{
				s.Input("click yell", "wait 2");
				yells++;
			}
			return yells;
		}

		/// <summary>Job 13: approach, yell the driver out and into surrender, Arrest: GOOD, pay and progress, then the round completes.</summary>
		[Fact]
		public void Approach_NonViolentSurrendersAndIsArrested()
		{
			GameSession s = Investigate("robber");
			int from = s.Output.Count;
			s.Input("click approach", "wait 1");
			Assert.Equal(GameStates.APPROACHING_CAR, s.State());

			int yells = YellUntilOut(s);
			Assert.InRange(yells, 1, 3);
			Assert.Equal(yells, s.Since(from).Count(l => l.StartsWith("text copSpeech(Clone): ")));
			Assert.Equal(yells - 1, s.Since(from).Count(l => l.StartsWith("text criminalSpeech(Clone): ")));

			for (int i = 0; i < 3 && s.FindButton("approachArrest") == null; i++)
			{
				s.Input("click yell", "wait 1.5");
			}
			s.Input("click approachArrest", "click approachArrest");
			Assert.Equal(100, GameManager.Instance.moneyEarnedThisLevel);
			Assert.True(s.Printed("text approachScore: ¥100", from));
			Assert.True(s.Printed("text goodAnswerText: Great job, officer!", from));
			Assert.True(s.Printed("progress: 0.50", from));

			s.Input("wait 3");
			Assert.Equal(GameStates.COP_SCENE, s.State());
			Assert.Equal("robbery", LevelManager.Instance.GetCurrentStageData().clientID);
			Assert.Null(Object.FindObjectOfType<CriminalController>());
			s.Input("click approachArrest");
			Assert.Equal("error: no button approachArrest shown", s.Output.Last());
		}

		/// <summary>
		/// Job 13 rule: a violent driver reaching the camera is BAD (no pay, no progress, same stage); stunned first
		/// it is GOOD; stunning a non-violent driver is MEDIUM with reduced pay.
		/// </summary>
		[Theory]
		[InlineData("gunman", false, "text badAnswerText: They got the better of you!", 0)]
		[InlineData("gunman", true, "text goodAnswerText: Great job, officer!", 100)]
		[InlineData("robber", true, "text goodAnswerText: That was a bit much.", 50)]
		public void Approach_OutcomeFollowsViolenceAndTaser(string driver, bool stun, string feedback, int earned)
		{
			GameSession s = Investigate(driver);
			int from = s.Output.Count;
			s.Input("click approach", "wait 1");
			YellUntilOut(s);
			if (stun)
			{
				s.Input("click stun");
			}
			s.Input("wait 6");

			Assert.True(s.Printed(feedback, from));
			Assert.Equal(earned, GameManager.Instance.moneyEarnedThisLevel);
			Assert.Equal(earned > 0, s.Printed("progress: 0.50", from));
			s.Input("wait 3");
			Assert.Equal(GameStates.COP_SCENE, s.State());
			Assert.Equal(earned > 0 ? "robbery" : "traffic", LevelManager.Instance.GetCurrentStageData().clientID);
		}

		/// <summary>Job 13 rule: the taser counts for its own round only; the next approach completes as APPROACHING.</summary>
		[Fact]
		public void Approach_TaserCountsForItsRoundOnly()
		{
			GameSession s = Investigate("gunman", x => SceneBuilder.Set(x.Scene.Stages.Find(stage => stage.clientID == "robbery"), "drivers", new[] { x.Scene.Drivers["gunman"] }));
			s.Input("click approach", "wait 1");
			YellUntilOut(s);
			s.Input("click stun", "wait 9");
			Assert.Contains(s.Output, l => l.StartsWith("analytics: StageOver rewardChoice=NULL tool=TIMED_BUFF completed=True"));

			PullOver(s);
			int from = s.Output.Count;
			s.Input("click approach", "wait 1");
			YellUntilOut(s);
			s.Input("wait 9");
			Assert.Contains(s.Since(from), l => l.StartsWith("analytics: StageOver rewardChoice=NULL tool=APPROACHING completed=False"));
		}
	}
}
