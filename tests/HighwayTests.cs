using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>Jobs 3 (traffic), 4 (speed scan), 10 (flatbed truck).</summary>
	public class HighwayTests
	{
		internal static Car[] Cars()
		{
			return Object.FindObjectsOfType<Car>().OrderBy(c => c.GetInstanceID()).ToArray();
		}

		/// <summary>A car of the scene's prefab with that driver, set at a lane and z as CarSpawner sets its cars.</summary>
		internal static Car Place(GameSession session, string driver, int lane, float z)
		{
			Car car = Object.Instantiate(session.Scene.Prefabs["sedan"]).GetComponent<Car>();
			car.transform.position = new Vector3(SceneBuilder.LaneX[lane], 0f, z);
			car.Setup(session.Scene.Drivers[driver], lane);
			return car;
		}

		private static float Fill(Car car)
		{
			return car.transform.Find("speedDisplay/speedGauge/speedFill").GetComponent<Image>().fillAmount;
		}

		private static string[] Verdicts(GameSession session)
		{
			return session.Output.Where(l => l == "sfx: Error" || l == "sfx: Warn" || l == "sfx: Pass").ToArray();
		}

		/// <summary>Job 3: stage drivers spawn, the first 30 back, at limit + driver speed; past z -20 a speeder leaves and is logged.</summary>
		[Fact]
		public void Traffic_SpawnsMovesAndRemovesCars()
		{
			GameSession s = Play.OnLevel(1);
			s.Input("click play", "wait 0.8");
			Car first = Cars().Single();
			Assert.Equal(70f, first.currentSpeed);
			Assert.InRange(first.transform.position.z, 88f, 90f);

			Assert.True(s.WaitUntil(() => Cars().Length == 2, 4f));
			Car second = Cars()[1];
			Assert.InRange(second.transform.position.z, 118f, 120f);
			Assert.Equal(60f + second.GetDriverDetails().GetSpeed(), second.currentSpeed);

			Assert.True(s.WaitUntil(() => first == null, 8f));
			Assert.True(s.Printed("analytics: SpeedingCarMissed"));
		}

		/// <summary>Jobs 3, 4 rule: level 0's first stage spawns nothing until scan, its first car in lane 0; each hint stops time until its button.</summary>
		[Fact]
		public void Ftue_HintsStopTimeUntilTheirButton()
		{
			GameSession s = Play.OnLevel(0);
			s.Input("wait 2");
			Assert.True(s.Printed("ftue: SCAN_BUTTON"));
			Assert.True(Time.timeScale < 0.5f);
			Assert.Empty(Cars());

			s.Input("click scan", "wait 0.8");
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(0, Cars().Single().lane);

			Assert.True(s.WaitUntil(() => s.Printed("ftue: PULL_OVER"), 6f));
			s.Input("wait 2");
			Assert.True(Time.timeScale < 0.05f);
			s.Input("click pullover");
			Assert.Equal(1f, Time.timeScale);
			Assert.Contains(s.Output, l => l.StartsWith("emoji: PULLED_OVER"));
		}

		/// <summary>Job 3 rule: a car behind a slower one changes lane, unless a car beside it boxes it in: then it tails.</summary>
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void BlockedCar_ChangesLaneOrTails(bool boxedIn)
		{
			GameSession s = Play.OnLevel(1);
			Car slow = Place(s, "learner", 0, 40f);
			Car fast = Place(s, "speeder", 0, 48f);
			if (boxedIn)
			{
				Place(s, "speeder", 1, 48f);
			}
			s.Input("wait 0.1");

			Assert.Equal(boxedIn ? 0 : 1, fast.lane);
			Assert.Equal(boxedIn ? slow.currentSpeed : 70f, fast.currentSpeed);
		}

		/// <summary>Job 3 rule: on every 4th level the flatbed truck follows one ordinary car; other levels have none.</summary>
		[Theory]
		[InlineData(3, true)]
		[InlineData(1, false)]
		public void FlatbedTruck_FollowsOneCarOnItsLevels(int level, bool truck)
		{
			GameSession s = Play.OnLevel(level);
			s.Input("click play");
			Assert.True(s.WaitUntil(() => Cars().Length >= 2, 5f));

			string[] names = Cars().Select(c => c.name).ToArray();
			Assert.DoesNotContain("flatbedTruck", names[0]);
			Assert.Equal(truck, names[1].StartsWith("flatbedTruck"));
		}

		/// <summary>Job 4: the gauge fills over the scan duration, then one verdict, the speed text and one CarScanned; a rescan changes nothing.</summary>
		[Fact]
		public void Scan_FillsThenGivesOneVerdict()
		{
			GameSession s = Play.OnLevel(0);
			s.Input("click scan");
			Assert.True(s.WaitUntil(() => Cars().Length > 0 && Fill(Cars()[0]) > 0f, 4f));
			Car car = Cars()[0];

			s.Input("wait 0.5");
			Assert.InRange(Fill(car), 0.4f, 0.7f);
			Assert.Empty(Verdicts(s));

			s.Input("wait 0.6", "wait 1");
			Assert.Equal(new[] { "sfx: Error" }, Verdicts(s));
			Assert.True(s.Printed("text speedText: 60"));
			Assert.Single(s.Output, "analytics: CarScanned");
			Assert.Equal(1f, Fill(car));
		}

		/// <summary>Job 4 rule: the bands below Error (60 at limit 50): up to 59 warns, up to 50 passes.</summary>
		[Theory]
		[InlineData(9, "sfx: Warn")]
		[InlineData(0, "sfx: Pass")]
		public void Scan_VerdictBandsBelowError(int overLimit, string verdict)
		{
			GameSession s = Play.OnLevel(0, x => SceneBuilder.Set(x.Scene.Drivers["speeder"], "speed", overLimit));
			s.Input("click scan");
			Assert.True(s.WaitUntil(() => s.Printed("analytics: CarScanned"), 6f));
			Assert.Equal(new[] { verdict }, Verdicts(s));
		}

		/// <summary>Job 10: scanning the flatbed slows time and follows it; after 15 units it and the cars ahead go x4, time and camera return.</summary>
		[Fact]
		public void FlatbedTruck_ScanSlowsTimeThenSpeedsUp()
		{
			GameSession s = Play.OnLevel(3);
			s.Input("click play", "click scan");
			Assert.True(s.WaitUntil(() => s.Printed("flatbed: reward start"), 10f));
			Car truck = Cars().Single(c => c.name.StartsWith("flatbedTruck"));
			float speed = truck.currentSpeed;
			float z = truck.transform.position.z;

			s.Input("wait 0.5");
			Assert.InRange(Time.timeScale, 0.19f, 0.4f);
			Assert.Equal(truck.transform.position + new Vector3(0f, 6f, 12f), Camera.main.transform.position);
			Assert.False(s.Printed("flatbed: reward end"));

			Assert.True(s.WaitUntil(() => s.Printed("flatbed: reward end"), 10f));
			Assert.InRange(z - truck.transform.position.z, 14f, 16f);
			Assert.Equal(4f * speed, truck.currentSpeed);
			s.Input("wait 2");
			Assert.InRange(Time.timeScale, 0.99f, 1f);
			Assert.Equal(s.FindObject("highwayCameraPose").transform.position, Camera.main.transform.position);
		}
	}
}
