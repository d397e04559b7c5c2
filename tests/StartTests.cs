/*
 * Each test builds a session through Play, either a fresh save or one on a given level with the
 * male officer chosen, then types commands such as "click", "tap" and "wait" and checks the game
 * state, the printed lines, which objects exist, animator clips and renderer material names. The
 * two helpers read a named officer's current animation clip and a body part's material name, so
 * the assertions can compare plain strings.
 */
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
	/// <summary>Jobs 1 (start-up), 2 (character selection), 15 (start screen), 17 (officer look).</summary>
	public class StartTests
	{
		private static string Clip(GameSession session, string officer)
		{
			return session.FindObject(officer).GetComponent<Animator>().CurrentClip;
		}

		private static string Material(Transform officer, string part)
		{
			return officer.Find(part).GetComponent<Renderer>().sharedMaterial.name;
		}

		/// <summary>Job 1: a fresh save selects an officer, a chosen one plays level 0 at once, later levels show the start screen.</summary>
		[Theory]
		[InlineData(-1, GameStates.CHARACTER_SELECT, "screen: CharacterSelectScreen")]
		[InlineData(0, GameStates.COP_SCENE, "screen: GameScreen")]
		[InlineData(7, GameStates.INTRO, "screen: StartScreen")]
		public void StartUp_PicksScreenBySave(int savedLevel, GameStates state, string screen)
		{
			// A negative saved level means no save at all, so no officer has been chosen; any
			// other value goes through OnLevel, which chooses the male officer and stores the
			// level.
			GameSession s = savedLevel < 0 ? Play.Start() : Play.OnLevel(savedLevel);
			s.Input("wait 1");

			Assert.Equal(state, s.State());
			Assert.True(s.Printed(screen));
			Assert.True(s.Printed("ad: splash (none available)"));
			// Both officers stand in the scene only on the selection screen, so this holds just
			// for the -1 case.
			Assert.Equal(savedLevel < 0, s.FindObject("officerMale") != null && s.FindObject("officerFemale") != null);
		}

		/// <summary>Job 2: Continue only once selected; tap swaps officers; Continue saves, salutes, starts level one 1.5 s later.</summary>
		[Fact]
		public void CharacterSelect_ContinueSavesAndStartsLevelOne()
		{
			GameSession s = Play.Start();
			s.Input("click continue");
			// Continue is not shown until an officer is selected, so the click only prints an
			// error.
			Assert.True(s.Printed("error: no button continue shown"));

			// Tapping the female after the male swaps the selection: the male steps back and the
			// female steps forward.
			s.Input("tap officerMale", "tap officerFemale");
			Assert.Equal("Character_StepBack", Clip(s, "officerMale"));
			Assert.Equal("Character_StepFoward", Clip(s, "officerFemale"));

			s.Input("click right", "click continue", "wait 1");
			Assert.Equal("Character_Salute", Clip(s, "officerFemale"));
			// One second after Continue the state has not yet changed, because the level starts
			// 1.5 s after it; the later one-second wait passes that mark.
			Assert.Equal(GameStates.CHARACTER_SELECT, s.State());
			int confirmed = s.Output.Count;
			s.Input("tap officerMale", "click right", "wait 1");
			Assert.Equal(GameStates.COP_SCENE, s.State());
			Assert.True(s.Printed("screen: GameScreen", confirmed));
			// Input after the confirmation is ignored, so the saved female officer and tone skin1
			// (one "right" from tone 0) stay as chosen.
			Assert.DoesNotContain(s.Since(confirmed), l => l.StartsWith("officer:") || l.StartsWith("skin tone:"));

			// A second session on the same save folder skips selection and starts level 0 straight
			// away with the saved look.
			GameSession again = Play.Start(saveFolder: s.SaveFolder);
			again.Input("wait 0.5");
			Assert.Equal(GameStates.COP_SCENE, again.State());
			Assert.False(CharacterSelectionManager.Instance.IsMale());
			Assert.Equal("skin1", CharacterSelectionManager.Instance.GetSkinTone().name);
		}

		/// <summary>Job 2 rule: tones wrap both ways and each change dresses the officers.</summary>
		[Fact]
		public void SkinTone_WrapsAroundBothWays()
		{
			GameSession s = Play.Start();
			Transform officer = s.FindObject("officerMale").transform;

			// "left" from tone 0 wraps to tone 3; the next "right" wraps from 3 back to 0, and
			// hair and ears change with the skin.
			s.Input("click left");
			Assert.Equal("skin3", Material(officer, "skin"));
			Assert.Equal("hair3", Material(officer, "hair"));

			s.Input("click right");
			Assert.Equal("skin0", Material(officer, "skin"));
			Assert.Equal("ears0", Material(officer, "ears"));
		}

		/// <summary>Job 15: day pips, day name and week; Play replaces the screen, starts the level and hides the officer.</summary>
		[Fact]
		public void StartScreen_ShowsDayAndPlayStartsLevel()
		{
			GameSession s = Play.OnLevel(7);
			s.Input("wait 0.5");

			Assert.True(s.Printed("text dayText: Wednesday"));
			Assert.True(s.Printed("text weekText: Week 2"));
			Assert.Equal(new[] { true, true, true, false, false },
				Enumerable.Range(1, 5).Select(d => s.FindObject("dayPip" + d + "Filled") != null));
			// The reference is kept so that after Play the same object can be checked as hidden,
			// not removed.
			GameObject officer = s.FindObject("policeSpawner").transform.GetChild(0).gameObject;
			Assert.True(officer.activeInHierarchy);

			s.Input("click play", "wait 0.5");
			Assert.Equal(GameStates.COP_SCENE, s.State());
			Assert.Null(s.FindObject("StartScreen(Clone)"));
			Assert.False(officer.activeInHierarchy);
		}

		/// <summary>Job 17: the spawned officer has the saved gender, tones and cosmetic; equipping swaps it; images follow gender.</summary>
		[Fact]
		public void Officer_WearsSavedLookAndEquippedCosmetic()
		{
			// Setup runs after OnLevel's own male choice, so the female choice, tone 2 and the
			// helmet replace it as the saved values.
			GameSession s = Play.OnLevel(7, _ =>
			{
				CharacterSelectionManager.Instance.SelectCharacter(CharacterSelectionOfficer.OfficerType.FEMALE);
				CharacterSelectionManager.Instance.SaveSkinTone(2);
				CosmeticManager.Instance.SetCurrentCosmetic("helmet");
			});
			s.Input("wait 0.5");

			Transform officer = s.FindObject("policeSpawner").transform.GetChild(0);
			Assert.StartsWith("officerFemale", officer.name);
			Assert.Equal("skin2", Material(officer, "skin"));
			Assert.Equal("nose2", Material(officer, "nose"));
			Assert.True(officer.Find("helmet").gameObject.activeSelf);
			Assert.False(officer.Find("policeCap").gameObject.activeSelf);

			UnlockManager.Instance.EquipCosmetic("sheriffHat");
			Assert.True(officer.Find("sheriffHat").gameObject.activeSelf);
			Assert.False(officer.Find("helmet").gameObject.activeSelf);

			// The cosmetic images are held in a private field, so they are read by reflection.
			ProjectCosmeticData[] cosmetics = (ProjectCosmeticData[])typeof(CosmeticImageAssigner).GetField("m_cosmetic", BindingFlags.Instance | BindingFlags.NonPublic)
				.GetValue(Object.FindObjectOfType<CosmeticImageAssigner>());
			Assert.Equal("helmetFemale", cosmetics[1].displayImage.name);
		}
	}
}
