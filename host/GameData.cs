// The host's asset data: default settings, the localisation table, clip lengths and the ScriptableObject assets
// (drivers, stages, levels, target overrides) the game ships, as the editor's asset files would hold them.
using System.Collections.Generic;
using KWGameSettings.GameSettings;
using UnityEngine;
using P = AppropriatePunishment;

namespace Host
{
	public sealed partial class SceneBuilder
	{
		/// <summary>
		/// BuildAssets copies this into gameplaySettings.stageReward. As a public const it can be
		/// read without building the settings.
		/// </summary>
		public const int STAGE_REWARD = 100;
		/// <summary>
		/// This is used twice: as the Id of a WHEELS entry in Upgrades and as flatBedUnlockClientID
		/// in BuildAssets. Both places therefore hold the same string.
		/// </summary>
		public const string FLATBED_UPGRADE = "wheelsFlatbed";

		/// <summary>
		/// Driver fills this by asset name and Stage reads it to turn name lists into assets. A
		/// repeated name replaces the earlier entry, and a name never added makes Stage throw
		/// KeyNotFoundException.
		/// </summary>
		public readonly Dictionary<string, DriverAttribute> Drivers = new Dictionary<string, DriverAttribute>();
		/// <summary>
		/// Stage appends each stage here in creation order.
		/// </summary>
		public readonly List<StageScriptable> Stages = new List<StageScriptable>();
		/// <summary>
		/// Level appends here. The list's count before each add names the new asset, so the entry
		/// at index n is "level" + n.
		/// </summary>
		public readonly List<LevelDataScriptable> Levels = new List<LevelDataScriptable>();
		/// <summary>
		/// This stays null until BuildDrivers assigns its three entries.
		/// </summary>
		public DriverAttributeOverrideManager.AtrributeOverride[] Overrides;

		/// <summary>
		/// Plain record of one shop entry; the Upgrade helper builds each one.
		/// </summary>
		public sealed class UpgradeInfo
		{
			public string Id;
			public CarUpgradeManager.UpgradeCategory Category;
			/// <summary>
			/// Price 0 marks the first entry of each category in Upgrades.
			/// </summary>
			public int Price;
			/// <summary>
			/// Of the entries in Upgrades, only lightsStrobe passes true here.
			/// </summary>
			public bool Video;
		}

		/// <summary>
		/// The upgrade shop, in CarUpgradeManager's order (the first of a category, price 0, is the default): prices
		/// both within the starting money and beyond it, a video-reward item and the flatbed item of the settings.
		/// </summary>
		public static readonly UpgradeInfo[] Upgrades =
		{
			Upgrade("grillStandard", CarUpgradeManager.UpgradeCategory.GRILL, 0), Upgrade("grillChrome", CarUpgradeManager.UpgradeCategory.GRILL, 150),
			Upgrade("grillGold", CarUpgradeManager.UpgradeCategory.GRILL, 5000),
			Upgrade("lightsStandard", CarUpgradeManager.UpgradeCategory.HEAD_LIGHTS, 0), Upgrade("lightsLed", CarUpgradeManager.UpgradeCategory.HEAD_LIGHTS, 200),
			Upgrade("lightsStrobe", CarUpgradeManager.UpgradeCategory.HEAD_LIGHTS, 300, true),
			Upgrade("wheelsStandard", CarUpgradeManager.UpgradeCategory.WHEELS, 0), Upgrade("wheelsSport", CarUpgradeManager.UpgradeCategory.WHEELS, 250),
			Upgrade(FLATBED_UPGRADE, CarUpgradeManager.UpgradeCategory.WHEELS, 100),
			Upgrade("bodySedan", CarUpgradeManager.UpgradeCategory.BODY, 0), Upgrade("bodySuv", CarUpgradeManager.UpgradeCategory.BODY, 400),
			Upgrade("paintWhite", CarUpgradeManager.UpgradeCategory.PAINT, 0), Upgrade("paintBlue", CarUpgradeManager.UpgradeCategory.PAINT, 100),
			Upgrade("paintGold", CarUpgradeManager.UpgradeCategory.PAINT, 9000)
		};

		/// <summary>
		/// This keeps each table entry to one call. Video defaults to false when left out.
		/// </summary>
		private static UpgradeInfo Upgrade(string id, CarUpgradeManager.UpgradeCategory category, int price, bool video = false)
		{
			return new UpgradeInfo { Id = id, Category = category, Price = price, Video = video };
		}

		/// <summary>Settings, texts, clips and the ScriptableObjects, then the prefabs.</summary>
		public void BuildAssets()
		{
			// A new GameSettings is filled in here before it becomes the default, so any field not
			// set below keeps that class's own initial value.
			GameSettings settings = new GameSettings();
			settings.gameplaySettings.spawnFlatbedTruckEveryx = 4;
			settings.gameplaySettings.loopXLevels = 3;
			settings.gameplaySettings.changeThemeEveryx = 2;
			settings.gameplaySettings.flatBedUnlockClientID = FLATBED_UPGRADE;
			settings.gameplaySettings.stageReward = STAGE_REWARD;
			// The themes are listed in ascending unlockedOnLevel order (0, 3, 6), so the first one
			// needs no level at all.
			settings.gameplaySettings.levelThemes = new[]
			{
				new LevelTheme { themeName = "City", unlockedOnLevel = 0 },
				new LevelTheme { themeName = "Desert", unlockedOnLevel = 3 },
				new LevelTheme { themeName = "Snow", unlockedOnLevel = 6 }
			};
			// The settings are registered first, then texts, clips and ScriptableObjects, then
			// prefabs.
			KWCore.Umbrella.GameSettings.SetDefaultSettings(settings);
			Ellavio.SetLocalisation(Texts());
			DefineClips();
			// This must run before BuildStagesAndLevels, because Stage looks each driver name up
			// in the Drivers dictionary that this fills.
			BuildDrivers();
			BuildStagesAndLevels();
			BuildPrefabs();
		}

		/// <summary>
		/// Each call gives a clip name and its length in seconds. Any further strings are object
		/// names with a + or - prefix.
		/// </summary>
		private static void DefineClips()
		{
			// Car body and its speed display.
			Animator.DefineClip("CarSkid", 1f);
			Animator.DefineClip("SwitchLaneLeft", 1f);
			Animator.DefineClip("SwitchLaneRight", 1f);
			Animator.DefineClip("SpeedTextIntro", 0.3f);
			Animator.DefineClip("SpeedTextOutro", 0.3f);
			// Sirens: the lights under the animator come on; Stop switches them off again.
			Animator.DefineClip("Lights", 1f, "+lightRed", "+lightBlue");
			// The spike strip's trigger is out while deployed.
			Animator.DefineClip("SpikeStrip", 0.5f, "+spikes");
			// Length 0. This uses "-spikes", the opposite sign on the same name that SpikeStrip
			// switches with "+spikes".
			Animator.DefineClip("SpikesIdle", 0f, "-spikes");
			// Officers and criminals.
			Animator.DefineClip("Character_StepFoward", 0.5f);
			Animator.DefineClip("Character_StepBack", 0.5f);
			Animator.DefineClip("Character_Salute", 1.2f);
			Animator.DefineClip("Walk", 1f);
			Animator.DefineClip("GuardTasered", 2f);
			Animator.DefineClip("Character_Arrested_Guilty", 2f);
			Animator.DefineClip("Character_HandsUp", 1f);
			Animator.DefineClip("TaserGun-Fires", 0.3f);
			// Approach feedback panel.
			Animator.DefineClip("Feedback", 1.5f);
			// Upgrade shop tiles.
			Animator.DefineClip("Purchase", 0.5f);
		}

		/// <summary>
		/// One DisplayText per key, in the same order, with the key stored as its text. No keys
		/// gives a zero-length array, as for wantedRacer and wantedTruck.
		/// </summary>
		private static DisplayText[] Lines(params string[] keys)
		{
			DisplayText[] lines = new DisplayText[keys.Length];
			for (int i = 0; i < keys.Length; i++)
			{
				lines[i] = new DisplayText { text = keys[i] };
			}
			return lines;
		}

		/// <summary>
		/// One driver asset: speed over the limit, the right verdict, info lines, highway texts (pull over,
		/// spikes) and laptop texts (let go, fined, arrested; empty means the generic GameplayConfig line).
		/// </summary>
		private DriverAttribute Driver(string name, int speed, P punishment, string[] info, string pullOver, string spike,
			string letGo, string fined, string arrested, bool contraband = false, bool criminal = false, bool violent = false, bool target = false)
		{
			// Asset gets the asset name, then alternating field names and values. The name is
			// passed again as carName, so the dictionary key and carName match.
			DriverAttribute driver = Asset<DriverAttribute>(name, "carName", name, "speed", speed, "appropriatePunishment", punishment,
				"driverInformations", Lines(info), "highwayFlavourTextPullover", pullOver, "highwayFlavourTextSpike", spike,
				"letGoText", letGo, "finedText", fined, "arrestedText", arrested, "dangerousItemInCar", contraband,
				"criminal", criminal, "violent", violent, "targetVehicle", target);
			// A second driver with the same name would replace this entry in Drivers. The asset
			// made first would still exist.
			Drivers[name] = driver;
			return driver;
		}

		/// <summary>
		/// Prefixes A and B differ by one letter, and Texts declares the same two constants. A key
		/// therefore only finds its English line if both places use the same prefix. For example,
		/// smuggler's B + "StrangeSmell" matches Texts' [B + "StrangeSmell"].
		/// </summary>
		private void BuildDrivers()
		{
			const string A = "DriverAttribute.";
			const string B = "DriverAttributes.";
			// Speeds can be negative, as for learner (-15) and tow (-10). Those drivers carry the
			// BelowSpeedLimit line, while positive ones carry AboveSpeedLimit where they have a
			// speed line. Both of those texts hold a {0} placeholder.
			Driver("speeder", 10, P.FINE, new[] { A + "AboveSpeedLimit", A + "NoSeatbelt" }, "HighwayPullOver.TheyWereFast", "HighwaySpikes.SpikedThem",
				A + "YouWentEasyOnThem", A + "GoodCall", A + "ThatWasABitHarsh");
			Driver("hurried", 5, P.FINE, new[] { A + "AboveSpeedLimit", A + "HasAnAppointment" }, "HighwayPullOver.NiceSpot", "HighwaySpikes.Relax",
				A + "TheyGotOffLightly", A + "FairEnough", A + "ThatWasHarsh");
			Driver("careful", 0, P.LET_GO, new[] { A + "AllDocumentsInOrder", A + "DrivingCarefully" }, "HighwayPullOver.WhatDidTheyDo", "HighwaySpikes.WhatFor",
				A + "VeryKindOfYou", A + "WhatWasThatFor", A + "ThatWasTooFar");
			// All three laptop texts are empty here, so the driver falls back to the generic lines
			// described for Driver.
			Driver("learner", -15, P.LET_GO, new[] { A + "BelowSpeedLimit", A + "OnADrivingLesson" }, "HighwayPullOver.DidYouSee", "HighwaySpikes.Huh",
				"", "", "");
			Driver("robber", 20, P.ARREST, new[] { A + "AKnownBankRobber", A + "StolenCar" }, "HighwayPullOver.GreatCatch", "HighwaySpikes.GreatSpike",
				A + "WhyWouldYouLetThemGo", A + "ThatWasntEnough", A + "GreatArrest", contraband: true, criminal: true);
			Driver("gunman", 15, P.ARREST, new[] { A + "THEYHAVEAGUN", A + "WantedForMurder" }, "HighwayPullOver.Woah", "HighwaySpikes.SoCool",
				A + "WhatWereYouThinking", A + "NotNearlyEnough", A + "ThankGodWeGotThem", criminal: true, violent: true);
			Driver("smuggler", 8, P.FINE, new[] { A + "AboveSpeedLimit", B + "StrangeSmell" }, "HighwayPullOver.DidYouSpot", "HighwaySpikes.SpikedThem",
				A + "YouLetThemGo", A + "GoodCall", A + "ArrestingThemWasABitHarsh", contraband: true);
			Driver("uninsured", 12, P.ARREST, new[] { A + "NoInsurance", A + "DrivingWithoutALicense" }, "HighwayPullOver.Awesome", "HighwaySpikes.GreatSpike",
				A + "WhyWouldYouLetThemGo", A + "OnlyAFine", A + "GoodArrest", criminal: true);
			// Both wanted drivers are targets with no info and empty texts. The stages "racer"
			// (SPORTS) and "overloadedTruck" (TRUCK) include them, and those are the car types the
			// Overrides give racer and overloaded data.
			Driver("wantedRacer", 0, P.ARREST, new string[0], "", "", "", "", "", target: true);
			Driver("wantedTruck", 0, P.ARREST, new string[0], "", "", "", "", "", target: true);
			Driver("getaway", 30, P.ARREST, new[] { A + "RunningFromTheCops", B + "BankRob" }, "HighwayPullOver.GreatCatch", "HighwaySpikes.GreatSpike",
				A + "WhyWouldYouLetThemGo", A + "ThatWasntEnough", A + "PhewWeGotThem", criminal: true);
			// Police is the fastest LET_GO driver at 25, so speed alone does not decide the right
			// verdict.
			Driver("police", 25, P.LET_GO, new[] { A + "ServiceVehicle", B + "EmergencyCallout" }, "HighwayPullOver.WhatDidTheyDo", "HighwaySpikes.WhatFor",
				A + "GoodCall", A + "WhatWasThatFor", A + "ThatWasTooFar");
			Driver("tow", -10, P.LET_GO, new[] { B + "Flatbed1", B + "LocalTowTruck" }, "HighwayPullOver.WhatDidTheyDo", "HighwaySpikes.WhatFor",
				A + "HopeTheyHaveAGoodDay", A + "WhatWasThatFor", A + "ThatWasTooFar");
			Driver("commuter", 0, P.LET_GO, new[] { A + "OffToWork" }, "HighwayPullOver.WhatDidTheyDo", "HighwaySpikes.WhatFor",
				A + "HopeTheyArentLate", A + "WhatWasThatFor", A + "ThatWasTooFar");

			// The racer override sets speed 25 and verdict FINE, unlike the wantedRacer base,
			// which has 0 and ARREST.
			TargetDriverAttributeOverrides racer = Asset<TargetDriverAttributeOverrides>("racer", "speed", 25,
				"driverInformations", Lines(B + "RecklessDriving", A + "AboveSpeedLimit"), "letGoText", A + "WhyWouldYouLetThemGo",
				"finedText", A + "GoodCall", "arrestedText", A + "ThatWasABitHarsh", "highwayFlavourTextPullover", "HighwayPullOver.Racer",
				"highwayFlavourTextSpike", "HighwaySpikes.Racer", "appropriatePunishment", P.FINE);
			// The overloaded override sets speed 5 and ARREST, with its own texts.
			TargetDriverAttributeOverrides overloaded = Asset<TargetDriverAttributeOverrides>("overloaded", "speed", 5,
				"driverInformations", Lines(B + "Overloaded1", A + "CarIsVeryOverloaded"), "letGoText", A + "YouLetThemGo",
				"finedText", A + "TheyGotOffLightly", "arrestedText", A + "GreatArrest", "highwayFlavourTextPullover", "HighwayPullOver.Overloaded",
				"highwayFlavourTextSpike", "HighwaySpikes.Overloaded", "appropriatePunishment", P.ARREST);
			// GENERIC and SPORTS share the same racer override but differ in operator text and
			// image, and TRUCK uses overloaded. All three operateText keys have entries in Texts.
			Overrides = new[]
			{
				new DriverAttributeOverrideManager.AtrributeOverride { carType = CarType.GENERIC, overrides = new[] { racer }, operateText = B + "NationwideManhunt", operatorImage = Spr("operatorChase") },
				new DriverAttributeOverrideManager.AtrributeOverride { carType = CarType.SPORTS, overrides = new[] { racer }, operateText = "OperatorText.RaceCar", operatorImage = Spr("operatorSports") },
				new DriverAttributeOverrideManager.AtrributeOverride { carType = CarType.TRUCK, overrides = new[] { overloaded }, operateText = "OperatorText.Overloaded", operatorImage = Spr("operatorTruck") }
			};
		}

		/// <summary>
		/// Names are resolved through Drivers in the given order, and the same driver may appear in
		/// several stages. The id serves as both clientID and stageName. The FTUE flags default to
		/// false: only ftueScan sets the scanner flag, ftueScan and ftuePullOver set pull-over, and
		/// spikesHint sets spikes.
		/// </summary>
		private StageScriptable Stage(string id, CarType target, string[] drivers, bool scanFtue = false, bool pullOverFtue = false, bool spikesFtue = false)
		{
			DriverAttribute[] list = new DriverAttribute[drivers.Length];
			for (int i = 0; i < drivers.Length; i++)
			{
				list[i] = Drivers[drivers[i]];
			}
			StageScriptable stage = Asset<StageScriptable>(id, "clientID", id, "stageName", id, "targetVehicleType", target, "drivers", list,
				"showScannerFTUE", scanFtue, "showPulloverFTUE", pullOverFtue, "showSpikesFTUE", spikesFtue);
			Stages.Add(stage);
			return stage;
		}

		/// <summary>
		/// Every level gets the same spawnRateMin 1500 and spawnRateMax 3500. Stage ids are stored
		/// as strings and not checked against Stages here.
		/// </summary>
		private void Level(int limit, bool chase, float escape, params string[] stages)
		{
			Level level = new Level { stages = stages, speedLimit = limit, spawnRateMin = 1500, spawnRateMax = 3500, escapeDistance = escape, policeChase = chase };
			// Levels.Count is read before the add, so the first level is named "level0" and the
			// tenth "level9".
			Levels.Add(Asset<LevelDataScriptable>("level" + Levels.Count, "level", level));
		}

		/// <summary>
		/// Ten levels, the last three looping. 0: FTUE (scan, pull over); 2: spikes hint; 3 and 7: flatbed truck
		/// (every 4th level); 4 and 9: police chase; 5 and 7: target vehicle stages (SPORTS, TRUCK).
		/// </summary>
		private void BuildStagesAndLevels()
		{
			// The first three stages are the ones level 0 uses. Each stage listed here must exist
			// before a Level names it only if the level lookup needs it; this method creates all
			// of them first.
			Stage("ftueScan", CarType.GENERIC, new[] { "speeder", "careful", "hurried", "learner" }, scanFtue: true, pullOverFtue: true);
			Stage("ftuePullOver", CarType.GENERIC, new[] { "hurried", "careful" }, pullOverFtue: true);
			Stage("ftueVerdict", CarType.GENERIC, new[] { "careful", "speeder" });
			Stage("traffic", CarType.GENERIC, new[] { "speeder", "careful", "learner" });
			Stage("robbery", CarType.GENERIC, new[] { "robber", "hurried" });
			Stage("spikesHint", CarType.GENERIC, new[] { "speeder", "hurried" }, spikesFtue: true);
			Stage("gunman", CarType.GENERIC, new[] { "gunman", "careful" });
			Stage("rushHour", CarType.GENERIC, new[] { "hurried", "careful", "speeder", "learner" });
			Stage("smuggling", CarType.GENERIC, new[] { "smuggler", "robber" });
			Stage("chase", CarType.GENERIC, new[] { "speeder", "careful" });
			// This is the only SPORTS stage; it mixes wantedRacer with two ordinary drivers.
			Stage("racer", CarType.SPORTS, new[] { "commuter", "wantedRacer", "hurried" });
			Stage("overloadedTruck", CarType.TRUCK, new[] { "wantedTruck", "learner" });
			// This stage gathers the three drivers flagged criminal, except robber's partner
			// getaway. Levels 6 and 8 use it.
			Stage("approach", CarType.GENERIC, new[] { "gunman", "robber", "uninsured" });

			// The arguments are speed limit, police chase, escape distance, then stage ids. Escape
			// is 0 in levels 0, 3, 6 and 9 and 35 elsewhere, while chase is true only in levels 4
			// and 9.
			Level(50, false, 0f, "ftueScan", "ftuePullOver", "ftueVerdict");
			Level(60, false, 35f, "traffic", "robbery");
			Level(50, false, 35f, "spikesHint", "gunman");
			Level(70, false, 0f, "rushHour", "smuggling");
			Level(60, true, 35f, "chase", "traffic");
			Level(50, false, 35f, "racer", "rushHour");
			Level(60, false, 0f, "approach", "smuggling");
			// Apart from level 0, this is the only level with three stages, and it holds the only
			// TRUCK stage.
			Level(50, false, 35f, "rushHour", "overloadedTruck", "smuggling");
			Level(70, false, 35f, "approach", "rushHour");
			Level(60, true, 0f, "chase", "racer");
		}

		/// <summary>English for every key the data and the scripts look up; other keys show as themselves.</summary>
		private static Dictionary<string, string> Texts()
		{
			// These must stay the same two strings as in BuildDrivers, or the keys built there
			// stop matching.
			const string A = "DriverAttribute.";
			const string B = "DriverAttributes.";
			// The collection initializer uses indexer syntax, so a repeated key would overwrite
			// the earlier value instead of throwing.
			return new Dictionary<string, string>
			{
				["GameScreen.Monday"] = "Monday", ["GameScreen.Tuesday"] = "Tuesday", ["GameScreen.Wednesday"] = "Wednesday",
				["GameScreen.Thursday"] = "Thursday", ["GameScreen.Friday"] = "Friday", ["GameScreen.Saturday"] = "Saturday", ["GameScreen.Sunday"] = "Sunday",
				["LevelCompleteScreen.Week"] = "Week",
				["ApproachingMinigame.GoodFeedback"] = "Great job, officer!", ["ApproachingMinigame.MediumFeedback"] = "That was a bit much.",
				["ApproachingMinigame.BadFeedback"] = "They got the better of you!",
				["Player.CarEscaped"] = "They got away!", ["Player.Crashed01"] = "Ouch!", ["Player.Crashed02"] = "Watch where you're going!",
				["Player.Crashed03"] = "That's going to leave a dent!",
				["OperatorText.RaceCar"] = "Dispatch: a sports car is racing down the highway. Find it and stop it!",
				["OperatorText.Overloaded"] = "Dispatch: an overloaded truck is on the highway. Pull it over!",
				[B + "NationwideManhunt"] = "Dispatch: a getaway car is heading your way with police on its tail. Stop it before it passes you!",
				["HighwayPullOver.TheyWereFast"] = "They were fast!", ["HighwayPullOver.NiceSpot"] = "Nice spot!",
				["HighwayPullOver.WhatDidTheyDo"] = "What did they do?", ["HighwayPullOver.DidYouSee"] = "Did you see something?",
				["HighwayPullOver.GreatCatch"] = "Great catch!", ["HighwayPullOver.Woah"] = "Woah!", ["HighwayPullOver.DidYouSpot"] = "Did you spot that?",
				["HighwayPullOver.Awesome"] = "Awesome!", ["HighwayPullOver.Racer"] = "Got the racer!", ["HighwayPullOver.Overloaded"] = "That truck is overloaded!",
				["HighwaySpikes.SpikedThem"] = "Spiked them!", ["HighwaySpikes.Relax"] = "Relax!", ["HighwaySpikes.WhatFor"] = "What was that for?",
				["HighwaySpikes.Huh"] = "Huh?", ["HighwaySpikes.GreatSpike"] = "Great spike!", ["HighwaySpikes.SoCool"] = "So cool!",
				["HighwaySpikes.Racer"] = "The racer is down!", ["HighwaySpikes.Overloaded"] = "The truck is stopped!",
				[A + "AboveSpeedLimit"] = "{0} over the speed limit", [A + "BelowSpeedLimit"] = "{0} under the speed limit",
				[A + "NoSeatbelt"] = "Not wearing a seatbelt", [A + "HasAnAppointment"] = "Has an appointment",
				[A + "AllDocumentsInOrder"] = "All documents in order", [A + "DrivingCarefully"] = "Driving carefully",
				[A + "OnADrivingLesson"] = "On a driving lesson", [A + "AKnownBankRobber"] = "A known bank robber", [A + "StolenCar"] = "Stolen car",
				[A + "THEYHAVEAGUN"] = "THEY HAVE A GUN!", [A + "WantedForMurder"] = "Wanted for murder", [B + "StrangeSmell"] = "A strange smell from the boot",
				[A + "NoInsurance"] = "No insurance", [A + "DrivingWithoutALicense"] = "Driving without a licence",
				[A + "RunningFromTheCops"] = "Running from the cops", [B + "BankRob"] = "Just robbed a bank", [A + "ServiceVehicle"] = "Service vehicle",
				[B + "EmergencyCallout"] = "On an emergency callout", [B + "Flatbed1"] = "Tow truck driver", [B + "LocalTowTruck"] = "Local tow truck",
				[A + "OffToWork"] = "Off to work", [B + "RecklessDriving"] = "Reckless driving", [B + "Overloaded1"] = "Carrying far too much",
				[A + "CarIsVeryOverloaded"] = "The truck is very overloaded",
				[A + "YouWentEasyOnThem"] = "You went easy on them.", [A + "GoodCall"] = "Good call!", [A + "ThatWasABitHarsh"] = "That was a bit harsh.",
				[A + "TheyGotOffLightly"] = "They got off lightly.", [A + "FairEnough"] = "Fair enough.", [A + "ThatWasHarsh"] = "That was harsh!",
				[A + "VeryKindOfYou"] = "Very kind of you.", [A + "WhatWasThatFor"] = "What was that for?", [A + "ThatWasTooFar"] = "That was too far!",
				[A + "WhyWouldYouLetThemGo"] = "Why would you let them go?!", [A + "ThatWasntEnough"] = "That wasn't enough.", [A + "GreatArrest"] = "Great arrest!",
				[A + "WhatWereYouThinking"] = "What were you thinking?!", [A + "NotNearlyEnough"] = "Not nearly enough!", [A + "ThankGodWeGotThem"] = "Thank god we got them!",
				[A + "YouLetThemGo"] = "You let them go!", [A + "ArrestingThemWasABitHarsh"] = "Arresting them was a bit harsh.",
				[A + "OnlyAFine"] = "Only a fine?", [A + "GoodArrest"] = "Good arrest.", [A + "PhewWeGotThem"] = "Phew, we got them!",
				[A + "HopeTheyHaveAGoodDay"] = "Hope they have a good day.", [A + "HopeTheyArentLate"] = "Hope they aren't late.",
				["SpeechPool.CopYell1"] = "Police! Step out of the vehicle!", ["SpeechPool.CopYell2"] = "Hands where I can see them!",
				["SpeechPool.CopYell3"] = "Get out of the car!", ["SpeechPool.CopYell4"] = "Open the door, now!",
				["SpeechPool.CopYell5"] = "Don't make me ask again!", ["SpeechPool.CopYell6"] = "Out of the car, slowly!",
				["SpeechPool.CopYellSurrender1"] = "Get on the ground!", ["SpeechPool.CopYellSurrender2"] = "Hands up!",
				["SpeechPool.CopYellSurrender3"] = "Drop it!", ["SpeechPool.CopYellSurrender4"] = "Give up, it's over!",
				["SpeechPool.CopYellSurrender5"] = "Turn around!", ["SpeechPool.CopYellSurrender6"] = "Surrender now!",
				["SpeechPool.CriminalYell1"] = "Leave me alone!", ["SpeechPool.CriminalYell2"] = "I didn't do anything!",
				["SpeechPool.CriminalYell3"] = "You'll never take me!", ["SpeechPool.CriminalYell4"] = "Back off, pig!",
				["SpeechPool.CriminalYell5"] = "I want my lawyer!", ["SpeechPool.CriminalYell6"] = "Not today, officer!"
			};
		}
	}
}
