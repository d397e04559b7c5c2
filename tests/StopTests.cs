using System.Linq;
using Host;
using KWGameplay;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static Game.Tests.HighwayTests;

namespace Game.Tests
{
	/// <summary>Jobs 5 (pull over), 6 (spikes), 7 (crash), 21 (reactions: the emoji lines below).</summary>
	public class StopTests
	{
		/// <summary>Level 1 (limit 60, escape distance 35) playing; its first car is a speeder (FINE) in lane 0.</summary>
		private static GameSession PlayLevelOne(System.Action<GameSession> setup = null)
		{
			return Play.OnLevel(1, setup).Input("click play");
		}

		private static bool FirstCarAt(GameSession s, float z)
		{
			Car[] cars = Cars();
			return cars.Length > 0 && cars[0].transform.position.z < z;
		}

		/// <summary>Jobs 5, 21: the car in range pulls over with its reaction, then investigation with the laptop and no other cars.</summary>
		[Fact]
		public void PullOver_CarInRange_ReactsAndGoesToInvestigation()
		{
			GameSession s = PlayLevelOne();
			Assert.True(s.WaitUntil(() => FirstCarAt(s, 36f), 6f));
			Car car = Cars()[0];
			int from = s.Output.Count;
			s.Input("click pullover");
			Assert.Equal("emoji: PULLED_OVER FINE HighwayPullOver.TheyWereFast", s.Since(from).Single(l => l.StartsWith("emoji:")));

			Assert.True(s.WaitUntil(() => s.State() == GameStates.INVESTIGATION_SCENE, 8f));
			Assert.True(s.Printed("laptop shown", from));
			Assert.Equal(new[] { car }, Cars());
			Vector3 point = PullOverPoints.Instance.GetPullOverPointForLane(CharacterType.AI, car.lane);
			Assert.True(Vector3.Distance(car.transform.position, point) <= 0.5f);
		}

		/// <summary>Job 5 error path: with no car in range the press changes nothing.</summary>
		[Fact]
		public void PullOver_NoCarInRange_ChangesNothing()
		{
			GameSession s = PlayLevelOne();
			s.Input("click pullover", "wait 1");

			Assert.Equal(GameStates.COP_SCENE, s.State());
			Assert.DoesNotContain(s.Output, l => l.StartsWith("emoji:"));
			Assert.True(Cars().Single().transform.position.z < 90f);
		}

		/// <summary>Jobs 5, 21: a car beyond the escape distance escapes; the round fails and 3 s later the same stage replays.</summary>
		[Fact]
		public void PullOver_BeyondEscapeDistance_FailsRoundKeepingStage()
		{
			GameSession s = PlayLevelOne();
			Assert.True(s.WaitUntil(() => FirstCarAt(s, 55f), 6f));
			int from = s.Output.Count;
			s.Input("click pullover", "wait 0.1");

			Assert.Equal("emoji: ESCAPED NONE Player.CarEscaped", s.Since(from).Single(l => l.StartsWith("emoji:")));
			Assert.Equal(GameStates.ROUND_FAILED, s.State());
			s.Input("wait 2.5");
			Assert.Equal(GameStates.ROUND_FAILED, s.State());
			s.Input("wait 1");
			Assert.Equal(GameStates.COP_SCENE, s.State());
			Assert.Equal(0, GameProgressManager.CurrentStage);
			Assert.Equal("traffic", LevelManager.Instance.GetCurrentStageData().clientID);
		}

		/// <summary>Job 5 rule: a level without an escape distance uses 35, so a car 30 away pulls over.</summary>
		[Fact]
		public void PullOver_UnsetEscapeDistance_FallsBackTo35()
		{
			GameSession s = PlayLevelOne(x => x.Scene.Levels[1].level.escapeDistance = 0f);
			Assert.True(s.WaitUntil(() => FirstCarAt(s, 41f), 6f));
			s.Input("click pullover");

			Assert.Contains(s.Output, l => l.StartsWith("emoji: PULLED_OVER"));
		}

		/// <summary>
		/// Job 5 rule (PullOverBox): the fastest car past the speed-off point is the one pulled over, the slower
		/// one past it stays, and the one behind the point drives off.
		/// </summary>
		[Fact]
		public void PullOverBox_FastestPullsOverBehindDrivesOff()
		{
			GameSession s = PlayLevelOne();
			Car fastest = Place(s, "robber", 0, 40f);
			Car slower = Place(s, "speeder", 1, 30f);
			Car behind = Place(s, "careful", 2, 13f);
			s.Input("wait 0.05", "click pullover");
			float slowerZ = slower.transform.position.z;
			s.Input("wait 0.5");

			Assert.Same(fastest, GameManager.Instance.GetInteractedCar());
			Assert.Equal(slowerZ, slower.transform.position.z);
			NavMeshAgent agent = behind.GetComponent<NavMeshAgent>();
			Assert.True(agent.enabled);
			Assert.Equal(-100f, agent.destination.z);
			Assert.True(behind.transform.position.z < 12f);
		}

		/// <summary>Jobs 6, 21: the strip deploys, the next car over it skids with its reaction, then investigation.</summary>
		[Fact]
		public void Spikes_DeployedStripStopsNextCar()
		{
			GameSession s = Play.OnLevel(6).Input("click play");
			GameObject strip = s.FindObject("spikeStrip").transform.Find("spikes").gameObject;
			Assert.False(strip.activeSelf);
			s.Input("click spikes", "wait 0.1");
			Assert.True(strip.activeSelf);

			Assert.True(s.WaitUntil(() => s.Output.Any(l => l.StartsWith("emoji:")), 8f));
			Car car = GameManager.Instance.GetInteractedCar();
			Assert.Equal("CarSkid", car.GetComponent<Animator>().CurrentClip);
			Assert.Equal("emoji: SPIKED ARREST HighwaySpikes.SoCool", s.Output.Single(l => l.StartsWith("emoji:")));
			s.Input("click pullover");
			Assert.Equal("error: no button pullover shown", s.Output.Last());
			Assert.True(s.WaitUntil(() => s.State() == GameStates.INVESTIGATION_SCENE, 4f));
		}

		/// <summary>
		/// Jobs 7, 21: a lane-2 car pulled over where the pull-over hint shows (z 35) hits the player's car on its way,
		/// shows the crash reaction and is pushed away physically; once the player is still, investigation stages both cars.
		/// </summary>
		[Fact]
		public void Crash_PushesCarAwayThenInvestigation()
		{
			GameSession s = PlayLevelOne();
			Car car = Place(s, "speeder", 2, 34f);
			s.Input("wait 0.05", "click pullover");
			Rigidbody body = car.GetComponent<Rigidbody>();
			Assert.True(s.WaitUntil(() => !body.isKinematic, 4f));
			Assert.Matches("^emoji: CRASHED_INTO FINE Player.Crashed0[123]$", s.Output.Last(l => l.StartsWith("emoji:")));

			Vector3 player = s.FindObject("playerCar").transform.position;
			Assert.False(car.GetComponent<BoxCollider>().isTrigger);
			Assert.True(Vector3.Dot(body.velocity, car.transform.position - player) > 0f);

			Assert.True(s.WaitUntil(() => s.State() == GameStates.INVESTIGATION_SCENE, 4f));
			Assert.Equal(s.FindObject("investigationPlayerCar").transform.position, s.FindObject("playerCar").transform.position);
			Assert.Equal(s.FindObject("investigationHitCar").transform.position, car.transform.position);
		}

		/// <summary>Job 5 rule: a car entering the pull-over box at the speed of one inside is tracked too, and is the closest once the first passes.</summary>
		[Fact]
		public void PullOverBox_TracksCarsOfEqualSpeed()
		{
			GameSession s = Play.OnLevel(1);
			Car first = Place(s, "speeder", 0, 20f);
			s.Input("wait 0.1");
			Car second = Place(s, "speeder", 1, 40f);
			s.Input("wait 0.1");
			Assert.Equal(first, CarsManager.Instance.GetClosestCar());

			s.Input("wait 0.3");
			Assert.Equal(second, CarsManager.Instance.GetClosestCar());
		}
	}
}
