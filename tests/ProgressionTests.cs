using System.Collections.Generic;
using System.Linq;
using Host;
using KWGameplay;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>Jobs 14 (level complete), 18 (themes), 19 (level rules), 20 (locked tools), 23 (UI helpers).</summary>
	public class ProgressionTests
	{
		private static readonly Dictionary<AppropriatePunishment, string> Verdicts = new Dictionary<AppropriatePunishment, string>
		{
			[AppropriatePunishment.LET_GO] = "letgo", [AppropriatePunishment.FINE] = "fine", [AppropriatePunishment.ARREST] = "arrest"
		};

		/// <summary>
		/// Job 14: the right verdict on the three stages of level 0 opens the level complete screen with the tool and money;
		/// Continue banks it, raises LevelComplete (the theme moves on) and loads the game scene again: level 1 starts as a
		/// scene start, with its theme scene, the chosen officer and the start screen.
		/// </summary>
		[Fact]
		public void LevelComplete_ContinueBanksMoneyAndStartsNextLevel()
		{
			GameSession s = Play.OnLevel(0);
			s.Input("click scan");
			for (int stage = 0; stage < 3; stage++)
			{
				InvestigationTests.PullOver(s);
				s.Input("click " + Verdicts[GameManager.Instance.GetInteractedCarData().GetAppropriatePunishment()], "wait 3");
			}
			long earned = GameManager.Instance.moneyEarnedThisLevel;
			Assert.True(s.Printed("state: LEVEL_COMPLETE"));
			Assert.True(s.Printed("screen: LevelCompleteScreen"));
			Assert.True(s.Printed("text toolText: " + GameManager.Instance.GetInteractedCarData().GetAppropriatePunishment()));
			Assert.True(s.Printed("text moneyText: ¥" + earned));
			Assert.Null(s.FindObject("officerMale(Clone)"));

			int from = s.Output.Count;
			s.Input("click continue", "wait 0.5");
			Assert.Equal(earned, SimpleBank.Instance.Money);
			Assert.Equal(0, GameManager.Instance.moneyEarnedThisLevel);
			Assert.Equal(1, GameProgressManager.CurrentLevel);
			Assert.Equal("traffic", LevelManager.Instance.GetCurrentStageData().clientID);
			Assert.Equal(GameStates.INTRO, s.State());
			Assert.Equal(new[] { "scene: Game", "scene: CityNight (additive)" }, s.Since(from).Where(l => l.StartsWith("scene:")));
			Assert.True(s.Printed("screen: StartScreen", from));
			Assert.NotNull(s.FindObject("officerMale(Clone)"));
			Assert.DoesNotContain(s.Since(from), l => l.StartsWith("error:"));
		}

		/// <summary>
		/// Job 18: the theme scene loaded at start follows the levels played: City first, a newly unlocked theme's
		/// scenes inserted at the current index and played next (Desert at 3, Snow at 6), a change every 2 levels, wrapping.
		/// </summary>
		[Theory]
		[InlineData(0, "CityDay")]
		[InlineData(1, "CityNight")]
		[InlineData(3, "Desert")]
		[InlineData(4, "CityNight")]
		[InlineData(11, "CityDay")]
		public void Theme_LoadedSceneFollowsUnlocksAndWraps(int level, string scene)
		{
			GameSession s = Play.OnLevel(level);
			s.Input("wait 0.5");
			Assert.Equal(new[] { "scene: " + scene + " (additive)" }, s.Output.Where(l => l.StartsWith("scene:")));
		}

		/// <summary>Job 18 rule: the theme unlocked on a level (none for the start theme), those of a week, no title for an unknown theme.</summary>
		[Fact]
		public void Theme_QueriesByLevelAndWeek()
		{
			Play.OnLevel(1);
			ThemeManager themes = ThemeManager.Instance;
			Assert.Null(themes.UnlockedThemeThisLevel(0));
			KWGameSettings.GameSettings.LevelTheme desert = themes.UnlockedThemeThisLevel(3);
			Assert.Equal("Desert", desert.themeName);
			Assert.Equal(new[] { "Desert" }, System.Array.ConvertAll(themes.GetUnlockedThemesThisWeek(0), t => t.themeName));
			Assert.Equal(new[] { "Snow" }, System.Array.ConvertAll(themes.GetUnlockedThemesThisWeek(6), t => t.themeName));
			Assert.Null(themes.GetTitleTextKey(new KWGameSettings.GameSettings.LevelTheme { themeName = "Jungle" }));
		}

		/// <summary>Job 19: past the last level the last three loop; the looped level's stages and limit are in use.</summary>
		[Fact]
		public void LevelRules_LevelPastTheEndPlaysLoopedData()
		{
			GameSession s = Play.OnLevel(10);
			s.Input("click play", "state");
			Assert.Contains(s.Output, l => l.StartsWith("state: COP_SCENE level 10 (data 7) stage 0/3 (rushHour) progress 0.00 limit 50 "));
		}

		/// <summary>Job 19 rule: level numbers past the 10 levels cycle through the last 3.</summary>
		[Theory]
		[InlineData(9, 9)]
		[InlineData(13, 7)]
		public void LevelRules_LoopMapsLevelNumbers(int level, int data)
		{
			Play.OnLevel(level);
			Assert.Equal(data, LevelManager.Instance.GetLevel());
			Assert.Equal(data, LevelManager.Instance.GetLevel(level));
		}

		/// <summary>Job 19 rule: millisecond spawn rates become whole seconds before the pick (1999 ms -> 1 s).</summary>
		[Fact]
		public void LevelRules_SpawnWaitUsesWholeSecondsOfRates()
		{
			Play.OnLevel(1, s =>
			{
				s.Scene.Levels[1].level.spawnRateMin = 1999;
				s.Scene.Levels[1].level.spawnRateMax = 1999;
			});
			for (int i = 0; i < 5; i++)
			{
				Assert.Equal(1f, LevelManager.Instance.GetSpawnSpeed());
			}
		}

		/// <summary>Job 19 rule: progress stays within 0..1 and is broadcast on every call.</summary>
		[Fact]
		public void LevelRules_ProgressClampedToZeroOne()
		{
			GameSession s = Play.OnLevel(1);
			int from = s.Output.Count;
			LevelManager.Instance.IncrementProgress(-0.5f);
			LevelManager.Instance.IncrementProgress(0.6f);
			LevelManager.Instance.IncrementProgress(0.6f);
			LevelManager.Instance.IncrementProgress(0f);
			Assert.Equal(new[] { "progress: 0.00", "progress: 0.60", "progress: 1.00", "progress: 1.00" }, s.Since(from));
		}

		/// <summary>Job 20: a tool's lock shows and its button is disabled until the level that unlocks it (spikes: level 2).</summary>
		[Theory]
		[InlineData(1, true)]
		[InlineData(2, false)]
		public void LockedTool_LockedUntilItsLevel(int level, bool locked)
		{
			GameSession s = Play.OnLevel(level);
			s.Input("click play");
			Assert.Equal(locked, s.FindObject("spikesLock") != null);
			Assert.Equal(locked, s.FindButton("spikes") == null);
			Assert.NotNull(s.FindObject("spikes"));
		}

		/// <summary>Job 23: a fade runs on unscaled time (time scale 0), and a fade asked mid-fade is ignored; once done, or cut by Deactive, a new one runs.</summary>
		[Fact]
		public void CanvasGroupController_FadesUnscaledAndIgnoresMidFadeCalls()
		{
			GameSession s = Play.OnLevel(1);
			GameObject panel = new GameObject("panel");
			CanvasGroup group = panel.AddComponent<CanvasGroup>();
			group.alpha = 0f;
			CanvasGroupController fader = panel.AddComponent<CanvasGroupController>();
			SceneBuilder.Set(fader, "m_canvasGroup", group);
			GameManager.Instance.SetGameTime(0f);

			fader.SetAlpha(1f, 1f);
			s.Input("wait 0.5");
			Assert.InRange(group.alpha, 0.4f, 0.6f);
			fader.SetAlpha(0f, 0.1f);
			s.Input("wait 0.7");
			Assert.Equal(1f, group.alpha);

			fader.SetAlpha(0.25f, 0.1f);
			s.Input("wait 0.3");
			Assert.Equal(0.25f, group.alpha);

			fader.SetAlpha(1f, 1f);
			s.Input("wait 0.2");
			fader.Deactive();
			fader.Activate();
			fader.SetAlpha(0.5f, 0.1f);
			s.Input("wait 0.3");
			Assert.Equal(0.5f, group.alpha);
		}

		/// <summary>Job 23: a round result in words.</summary>
		[Fact]
		public void LevelCompleteTextGenerator_TurnsResultIntoWords()
		{
			Assert.Equal("crashed into", new LevelCompleteTextGenerator().ConvertActionToString(RoundResults.CRASHED_INTO));
		}
	}
}
