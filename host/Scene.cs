// The host's scene and prefabs (see SceneBuilder.cs for the helpers). The highway runs along z: cars come from
// +z toward -z in three lanes; the player's police car waits on the shoulder at x 11.
using System.Collections.Generic;
using KWCore.UI;
using KWCore.Utils;
using KWGameplay;
using KWUserInterface;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Host
{
	public sealed partial class SceneBuilder
	{
		// ---------------------------------------------------------------- prefabs

		private void BuildPrefabs()
		{
			// Each of the seven names becomes its own prefab under the same key. Only
			// "flatbedTruck" passes true, so it is the only car built with m_hasRewardVideo set.
			foreach (string name in new[] { "sedan", "hatchback", "van", "sportsCar", "truck", "getawayCar", "flatbedTruck" })
			{
				Prefabs[name] = CarPrefab(name, name == "flatbedTruck");
			}
			// These assignments read prefabs that the loop above has just stored, so they must
			// stay after it. The wanted racer and wanted truck use the same sportsCar and truck
			// prefabs that CarPool later lists as target cars.
			Drivers["wantedRacer"].carModel = Prefabs["sportsCar"];
			Drivers["wantedTruck"].carModel = Prefabs["truck"];
			// The police car is made by CarPrefab like the traffic cars. It therefore carries the
			// AICar tag, the cars layer, the trigger box and the disabled agent. CopCar is then
			// added on top, with its sirens under the root.
			GameObject police = Prefabs["policeCar"] = CarPrefab("policeCar", false);
			Add<CopCar>(police, "m_sirens", Sirens(police.transform));

			// Officer fills in and returns the root it is given, so the stored prefab is the same
			// object that Prefab returned.
			Prefabs["officerMale"] = Officer(Prefab("officerMale"));
			Prefabs["officerFemale"] = Officer(Prefab("officerFemale"));
			Prefabs["characterSelection"] = CharacterSelectionPrefab();

			// The weapon hangs from a pivot at local (0.4, 1, 0.3). CriminalController receives
			// the pivot rather than the weapon mesh.
			GameObject criminal = Prefabs["criminal"] = Prefab("criminal");
			Anim(criminal);
			Transform pivot = Go("weaponPivot", criminal.transform, new Vector3(0.4f, 1f, 0.3f)).transform;
			Mesh("weapon", pivot, "weapon");
			Add<CriminalController>(criminal, "m_weaponPivot", pivot);

			// These keys must match the ids of the BODY upgrades, because BuildGameSingletons
			// looks up Prefabs[upgrade.Id] for that category. A missing key makes the Dictionary
			// indexer throw KeyNotFoundException.
			Prefabs["bodySedan"] = PoliceCarBody(Prefab("bodySedan"), "bodySedan");
			Prefabs["bodySuv"] = PoliceCarBody(Prefab("bodySuv"), "bodySuv");

			GameObject fade = Prefab("PopUpFadeTransition");
			// The CanvasGroup starts at alpha 0, so the fade overlay is fully transparent until
			// PopUpFadeTransition changes it.
			Add<CanvasGroup>(fade, "alpha", 0f);
			Add<Image>(fade);
			Add<PopUpFadeTransition>(fade);
			Resources.Register("Prefabs/Popups/PopUpFadeTransition", fade);

			// Each screen prefab is registered under its own path. The registration is the only
			// place its root is kept.
			Resources.Register("Prefabs/Screens/CharacterSelectScreen", CharacterSelectScreenPrefab());
			Resources.Register("Prefabs/Screens/GameScreen", GameScreenPrefab());
			Resources.Register("Prefabs/Screens/StartScreen", StartScreenPrefab());
			Resources.Register("Prefabs/Screens/LevelCompleteScreen", LevelCompleteScreenPrefab());
			Resources.Register("Prefabs/Screens/UpgradeScreen", UpgradeScreenPrefab());
		}

		/// <summary>An AI car: a trigger box on the cars layer, agent (off until it pulls over), body and speed display.</summary>
		private GameObject CarPrefab(string name, bool rewardVideo)
		{
			GameObject root = Prefab(name);
			// Every car from this method, the police car included, gets this tag.
			root.tag = "AICar";
			// Layer 8 is the same index that AssetsConfig turns into the mask 1 << 8 = 256 in
			// BuildScene.
			root.layer = CARS_LAYER;
			// The box is 2 wide, 1.5 high and 4 long, centred 0.75 up. It therefore spans y 0 to
			// 1.5 and z -2 to 2, so its base rests on the ground.
			Box(root, new Vector3(2f, 1.5f, 4f), new Vector3(0f, 0.75f, 0f), true);
			// In Unity, trigger events need a Rigidbody on one of the two objects. Making it
			// kinematic keeps physics from moving the car.
			Add<Rigidbody>(root, "isKinematic", true);
			NavMeshAgent agent = Add<NavMeshAgent>(root, "speed", 12f, "stoppingDistance", 0.5f, "enabled", false);
			UIAnimator body = Anim(root);
			GameObject model = Mesh("model", root.transform, name).gameObject;
			// The front marker at z 2.2 sits just past the box's front face at z 2.
			Transform front = Go("front", root.transform, new Vector3(0f, 0.75f, 2.2f)).transform;
			GameObject skid = Go("skidTrails", root.transform, default(Vector3), false);
			Add<TrailRenderer>(skid);
			Add<GroundTrail>(skid);
			// Both type tags start inactive at the same height, 2.5, below the speed display at
			// 3.5. The Car gets both of them as one list.
			List<CarTypeTag> tags = new List<CarTypeTag>
			{
				Add<CarTypeTag>(Go("tagSports", root.transform, new Vector3(0f, 2.5f, 0f), false), "m_carTag", CarType.SPORTS),
				Add<CarTypeTag>(Go("tagTruck", root.transform, new Vector3(0f, 2.5f, 0f), false), "m_carTag", CarType.TRUCK)
			};
			GameObject display = Go("speedDisplay", root.transform, new Vector3(0f, 3.5f, 0f));
			Add<Canvas>(display);
			UIAnimator displayAnimator = Anim(display);
			GameObject gauge = Img("speedGauge", display.transform).gameObject;
			Image fill = Img("speedFill", gauge.transform);
			// The gauge fill starts empty.
			fill.fillAmount = 0f;
			Text speed = Txt("speedText", display.transform);
			// The Car component receives its children and colours here. m_carDescription is the
			// prefab's name, for example "sedan". Scanning shows white, medium speed yellow and
			// bad speed red.
			Add<Car>(root, "m_speedFillImage", fill, "m_scanningColour", Color.white, "m_medSpeedColour", Color.yellow, "m_badSpeedColour", Color.red,
				"m_speedText", speed, "m_speedIdentifier", gauge, "m_carDescription", name, "m_agent", agent, "m_carFront", front,
				"m_animator", body, "m_canvasAnimator", displayAnimator, "m_skidTrails", skid, "m_carModel", model, "m_carTags", tags,
				"m_hasRewardVideo", rewardVideo);
			return root;
		}

		/// <summary>Siren lights: the Lights clip switches both on, SirensController.Stop off.</summary>
		private static SirensController Sirens(Transform parent)
		{
			// The sirens sit 1.6 above the parent. Both lights start inactive under an animated
			// "lights" child.
			GameObject sirens = Go("sirens", parent, new Vector3(0f, 1.6f, 0f));
			GameObject lights = Go("lights", sirens.transform);
			UIAnimator animator = Anim(lights);
			Go("lightRed", lights.transform, default(Vector3), false);
			Go("lightBlue", lights.transform, default(Vector3), false);
			// The controller lives on "sirens", but its animator is the UIAnimator on the "lights"
			// child. PoliceCarBody also calls this for every headlight part.
			return Add<SirensController>(sirens, "m_animator", animator);
		}

		/// <summary>An officer on root: animator, body parts that take the skin tones, and one item per cosmetic.</summary>
		private GameObject Officer(GameObject root)
		{
			Anim(root);
			// Mat caches by name, so "skin0" here is the same Material instance that
			// ToneMaterials("skin") puts first in CharacterSelectionManager's list. The nose, ears
			// and hair likewise share index 0 of their lists.
			SkinnedMeshRenderer skin = Add<SkinnedMeshRenderer>(Go("skin", root.transform));
			skin.sharedMaterial = Mat("skin0");
			MeshRenderer nose = Mesh("nose", root.transform, "nose0");
			MeshRenderer ears = Mesh("ears", root.transform, "ears0");
			MeshRenderer hair = Mesh("hair", root.transform, "hair0");
			foreach (string cosmetic in Cosmetics)
			{
				// Every cosmetic gets an active item at head height, 1.9, whose clientIds is a
				// one-entry list holding its own name, for example "helmet".
				Add<CosmeticItem>(Go(cosmetic, root.transform, new Vector3(0f, 1.9f, 0f)), "clientIds", new List<string> { cosmetic });
			}
			// Each part is passed as a one-element array.
			Add<PoliceOfficer>(root, "m_skin", new[] { skin }, "m_noses", new[] { nose }, "m_ears", new[] { ears }, "m_hair", new[] { hair });
			return root;
		}

		/// <summary>
		/// The order matters. Cosmetics[0] is CosmeticManager's default id, and BuildScene builds
		/// the cosmetic data and both image arrays in this same order, so index i of each refers to
		/// Cosmetics[i].
		/// </summary>
		private static readonly string[] Cosmetics = { "policeCap", "helmet", "sheriffHat" };

		private GameObject CharacterSelectionPrefab()
		{
			GameObject root = Prefab("characterSelection");
			// The camera sits 6 back at height 1.6. The look-at point is 1 up at the centre
			// between the two officers. Neither transform is rotated here.
			Transform camera = Go("selectCamera", root.transform, new Vector3(0f, 1.6f, -6f)).transform;
			Transform lookAt = Go("selectLookAt", root.transform, new Vector3(0f, 1f, 0f)).transform;
			foreach (CharacterSelectionOfficer.OfficerType type in new[] { CharacterSelectionOfficer.OfficerType.MALE, CharacterSelectionOfficer.OfficerType.FEMALE })
			{
				bool male = type == CharacterSelectionOfficer.OfficerType.MALE;
				// The male officer stands at x -1.2 and the female at x 1.2. Both are plain
				// children made by Go, so they belong to this prefab and are not separate prefabs.
				GameObject officer = Go(male ? "officerMale" : "officerFemale", root.transform, new Vector3(male ? -1.2f : 1.2f, 0f, 0f));
				// A solid box 1 × 2 × 0.6, centred 1 up, covers each officer from the ground to
				// height 2.
				Box(officer, new Vector3(1f, 2f, 0.6f), new Vector3(0f, 1f, 0f), false);
				Officer(officer);
				// GetComponent finds the PoliceOfficer that Officer has just added. The type goes
				// into the field named m_teacherType.
				Add<CharacterSelectionOfficer>(officer, "m_teacherType", type, "m_policeOfficer", officer.GetComponent<PoliceOfficer>());
			}
			Add<CharacterSelectionScene>(root, "m_camera", camera, "m_lookAt", lookAt);
			return root;
		}

		/// <summary>
		/// The player's car model, replaceable as a whole (BODY upgrade): the parts' parents hold an empty first
		/// child, then one child per upgrade of that category in CarUpgradeManager's order.
		/// </summary>
		private GameObject PoliceCarBody(GameObject root, string bodyName)
		{
			// The body's own mesh takes the bodyName and starts with the "paintWhite" material.
			MeshRenderer body = Mesh(bodyName, root.transform, "paintWhite");
			Transform grills = Go("grills", root.transform, new Vector3(0f, 0.5f, 2.4f)).transform;
			Transform headlights = Go("headlights", root.transform, new Vector3(0f, 1.5f, 0f)).transform;
			Transform wheels = Go("wheels", root.transform).transform;
			// These "None" children are inactive and take index 0 in each parent, so upgrade parts
			// start at index 1.
			Go("grillNone", grills, default(Vector3), false);
			Go("lightsNone", headlights, default(Vector3), false);
			Go("wheelsNone", wheels, default(Vector3), false);
			foreach (UpgradeInfo upgrade in Upgrades)
			{
				// Only GRILL, HEAD_LIGHTS and WHEELS upgrades get a part. Every other category
				// maps to null and is skipped.
				Transform parent = upgrade.Category == CarUpgradeManager.UpgradeCategory.GRILL ? grills
					: upgrade.Category == CarUpgradeManager.UpgradeCategory.HEAD_LIGHTS ? headlights
					: upgrade.Category == CarUpgradeManager.UpgradeCategory.WHEELS ? wheels : null;
				if (parent != null)
				{
					// A part starts active only when its price is 0. BuildGameSingletons uses the
					// same rule for isDefault. For example, the second GRILL entry in Upgrades
					// becomes child 2 of "grills", after grillNone and the first grill.
					GameObject part = Go(upgrade.Id + "Part", parent, default(Vector3), upgrade.Price == 0);
					Mesh(upgrade.Id + "Model", part.transform, upgrade.Id);
					if (parent == headlights)
					{
						// Each headlight part carries its own sirens set.
						Sirens(part.transform);
					}
				}
			}
			Add<CarUpgradeController>(root, "m_headLightsParent", headlights, "m_grillParent", grills, "m_wheelsParent", wheels, "m_bodyRenderer", body);
			return root;
		}

		// ---------------------------------------------------------------- screens

		private GameObject CharacterSelectScreenPrefab()
		{
			GameObject root = Prefab("CharacterSelectScreen");
			// The screen is added before its buttons because their listeners are its methods. The
			// buttons are then stored on it with Set.
			CharacterSelectScreen screen = Add<CharacterSelectScreen>(root);
			Txt("title", root.transform, "Choose your officer");
			Button left = Btn("left", root.transform, screen.LeftPressed);
			Button right = Btn("right", root.transform, screen.RightPressed);
			// Continue starts hidden. Left and right are also kept as m_skinToneButtons.
			Button next = Btn("continue", root.transform, screen.OnContinuePressed, false);
			Set(screen, "m_continueButton", next.gameObject);
			Set(screen, "m_skinToneButtons", new[] { left.gameObject, right.gameObject });
			return root;
		}

		private GameObject GameScreenPrefab()
		{
			GameObject root = Prefab("GameScreen");
			GameObject tools = Go("tools", root.transform);
			// These three buttons get no listener here. They are handed to GameScreen as fields.
			Button scan = Btn("scan", tools.transform);
			Button pullOver = Btn("pullover", tools.transform);
			Button spikes = Btn("spikes", tools.transform);
			// The intro panel starts inactive. Its continue button, operator text and image are
			// created inside it, so they are hidden along with it.
			GameObject intro = Go("missionIntro", root.transform, default(Vector3), false);
			// The spikes button is tied to the TIRES tool, which ToolsManager unlocks at level 2.
			Add<LockedTool>(Go("spikesLock", root.transform), "m_tool", ToolsManager.Tool.TIRES, "m_button", spikes);
			Add<GameScreen>(root, "m_scanButton", scan, "m_pullOverButton", pullOver, "m_spikesButton", spikes, "m_toolsGroup", Add<CanvasGroup>(tools),
				"m_missionIntroPanel", intro,
				"m_missionIntroContinueButton", Btn("continue", intro.transform), "m_operatorText", Txt("operatorText", intro.transform),
				"m_operatorImage", Img("operatorImage", intro.transform));
			return root;
		}

		private GameObject StartScreenPrefab()
		{
			GameObject root = Prefab("StartScreen");
			List<DayPip> pips = new List<DayPip>();
			// One pip is made for each day from 1 to DAYS_OF_THE_WEEK inclusive. Each pip's filled
			// image starts inactive.
			for (int day = 1; day <= GameManager.DAYS_OF_THE_WEEK; day++)
			{
				GameObject pip = Go("dayPip" + day, root.transform);
				pips.Add(Add<DayPip>(pip, "m_filledImage", Img("dayPip" + day + "Filled", pip.transform, false).gameObject));
			}
			StartScreen screen = Add<StartScreen>(root, "m_dayPips", pips, "m_dayText", Txt("dayText", root.transform),
				"m_weekText", Txt("weekText", root.transform));
			// These buttons come after the screen because their listeners are its methods.
			Btn("play", root.transform, screen.OnPlayPressed);
			Btn("upgrades", root.transform, screen.OnUpgradesPressed);
			return root;
		}

		private GameObject LevelCompleteScreenPrefab()
		{
			GameObject root = Prefab("LevelCompleteScreen");
			LevelCompleteScreen screen = Add<LevelCompleteScreen>(root, "m_toolText", Txt("toolText", root.transform),
				"m_moneyText", Txt("moneyText", root.transform), "m_goodText", Txt("goodText", root.transform), "m_badText", Txt("badText", root.transform));
			Btn("continue", root.transform, screen.OnContinuePressed);
			return root;
		}

		/// <summary>The shop; its tile prefab has the main button on its root (UpgradeScreen names each copy by the upgrade).</summary>
		private GameObject UpgradeScreenPrefab()
		{
			// The tile prefab is not stored in Prefabs or registered. UpgradeScreen reaches it
			// only through m_itemButtonPrefab.
			GameObject tile = Prefab("upgradeTile");
			Add<Animator>(tile);
			UpgradeCarItemButton item = Add<UpgradeCarItemButton>(tile, "m_icon", Img("icon", tile.transform), "m_lockedImage", Img("lock", tile.transform),
				"m_price", Add<TMPro.TextMeshProUGUI>(Go("price", tile.transform)));
			// The Image and Button sit on the tile root. The button calls the item's
			// OnButtonPressed and is also stored as m_mainButton.
			Add<Image>(tile);
			Button main = Add<Button>(tile);
			main.onClick.AddListener(item.OnButtonPressed);
			Set(item, "m_mainButton", main);
			// The watch-video button starts inactive and calls OnFreeVideoButtonPressed.
			Set(item, "m_videoRewardButton", Btn("watchVideo", tile.transform, item.OnFreeVideoButtonPressed, false));

			GameObject root = Prefab("UpgradeScreen");
			// The prefab reference is the tile's UpgradeCarItemButton component, not the tile
			// GameObject.
			UpgradeScreen screen = Add<UpgradeScreen>(root, "m_itemButtonPrefab", item, "m_itemsParent", Go("items", root.transform).transform);
			Btn("back", root.transform, screen.OnBackPressed);
			return root;
		}

		// ---------------------------------------------------------------- scene

		/// <summary>The game scene, in the order its objects wake.</summary>
		public void BuildScene()
		{
			// The pose sits at (18, 9, -14) and looks at (0, 0, 30), ahead of the shoulder where
			// the player's car waits. The camera copies it, and CameraManager later receives the
			// same pose as m_rotatedCameraPose.
			Transform cameraPose = Pose("highwayCameraPose", null, new Vector3(18f, 9f, -14f), new Vector3(0f, 0f, 30f));
			GameObject camera = Go("mainCamera");
			// Unity's Camera.main finds the camera by this tag.
			camera.tag = "MainCamera";
			Add<Camera>(camera);
			camera.transform.SetPositionAndRotation(cameraPose.position, cameraPose.rotation);
			// Without an EventSystem, Unity UI buttons get no pointer input.
			Add<EventSystem>(Go("eventSystem"));
			GameObject canvas = Go("canvas");
			Add<Canvas>(canvas);

			// The framework's singletons.
			Add<ScreenManager>(Go("ScreenManager"));
			Add<GameProgressManager>(Go("GameProgressManager"));
			Add<SimpleBank>(Go("SimpleBank"));
			// The default cosmetic is Cosmetics[0], "policeCap".
			Add<CosmeticManager>(Go("CosmeticManager"), "m_defaultCosmeticID", Cosmetics[0]);
			Add<UnlockManager>(Go("UnlockManager"));
			Add<InterstitialManager>(Go("InterstitialManager"));
			Add<CoroutineHelper>(Go("CoroutineHelper"));

			// The game's managers and configuration.
			TargetCarUI marker = Add<TargetCarUI>(Go("targetMarker", canvas.transform, default(Vector3), false));
			// The character-selection spawn sits at z 500, far beyond the highway, whose spawn
			// points are at z 110.
			Transform selectionSpawn = Go("characterSelectionSpawn", null, new Vector3(0f, 0f, 500f)).transform;
			List<Sprite> photos = new List<Sprite> { Spr("driverPhoto0"), Spr("driverPhoto1"), Spr("driverPhoto2") };
			Add<GameManager>(Go("GameManager"), "m_canvas", canvas.GetComponent<Canvas>(), "m_targetCarIndicator", marker,
				"m_fallbackDriverAttribute", Drivers["commuter"], "m_characterSelection", Prefabs["characterSelection"],
				"m_characterSelectionSpawn", selectionSpawn, "m_driverSprites", photos);
			Add<GameStateController>(Go("GameStateController"));
			Add<LevelManager>(Go("LevelManager"), "m_allStages", Stages, "m_levels", Levels);
			// The theme list passes its scene names as the trailing arguments, so Desert gets one
			// scene while City and Snow each get two.
			Add<ThemeManager>(Go("ThemeManager"), "m_themes", new List<ThemeManager.ThemeData>
			{
				Theme("City", "CityTheme", "CityDay", "CityNight"),
				Theme("Desert", "DesertTheme", "Desert"),
				Theme("Snow", "SnowTheme", "SnowDay", "SnowNight")
			});
			Add<CarsManager>(Go("CarsManager"));
			Add<EmojisController>(Go("EmojisController"));
			Add<DriverAttributeOverrideManager>(Go("DriverAttributeOverrideManager"), "m_overrides", Overrides);
			// The manager is kept in a variable because m_vehicleSearchLookAt can only be set once
			// the car interior exists, further down.
			CameraManager cameraManager = Add<CameraManager>(Go("CameraManager"), "m_rotatedCameraPose", cameraPose);
			// The mask is 1 << 8 = 256, matching the layer given to every car built by CarPrefab.
			Add<AssetsConfig>(Go("AssetsConfig"), "m_policeDriver", Drivers["police"], "m_policeCar", Prefabs["policeCar"], "m_carsLayer", (LayerMask)(1 << CARS_LAYER));
			Add<GameplayConfig>(Go("GameplayConfig"), "m_letGoTexts", new List<string> { "Off you go, drive safely." }, "m_finedTexts", new List<string> { "A fine it is." },
				"m_arrestedTexts", new List<string> { "You're under arrest!" });
			// Plain traffic draws from sedan, hatchback and van. The target cars are the same
			// sportsCar and truck prefabs that the wanted drivers use.
			Add<CarPool>(Go("CarPool"), "m_cars", new List<GameObject> { Prefabs["sedan"], Prefabs["hatchback"], Prefabs["van"] },
				"m_targetCars", new List<GameObject> { Prefabs["sportsCar"], Prefabs["truck"] }, "m_policeChaseCar", Prefabs["getawayCar"],
				"m_policeChaseDriver", Drivers["getaway"], "m_flatbedTruck", Prefabs["flatbedTruck"], "m_flatbedTruckDriver", Drivers["tow"]);
			// The controller is kept so that m_approachingCarUI can be set once BuildApproach has
			// made the overlay.
			SceneController sceneController = Add<SceneController>(Go("SceneController"));
			// The game's own singletons are created here, after the managers above and before the
			// highway objects.
			BuildGameSingletons();

			// The highway: spawn points 10 short of z 120 (CarSpawn moves them), pull-over points per lane and kind,
			// the pull-over box with its speed-off point, the spike strip and the player's car.
			GameObject spawner = Go("carSpawner");
			Add<CarSpawner>(spawner);
			// GameRoot receives the spawner's CarSpawner component, which was added on the line
			// before.
			Add<GameRoot>(Go("GameRoot"), "m_carSpawner", spawner.GetComponent<CarSpawner>());
			GameObject spawnPoints = Go("spawnPoints");
			Add<CarSpawnPoints>(spawnPoints);
			GameObject points = Go("pullOverPoints");
			Add<PullOverPoints>(points);
			for (int lane = 0; lane < LaneX.Length; lane++)
			{
				// Each lane spawns at its LaneX at z 110. For example, lane 0 spawns at (-6, 0,
				// 110).
				Add<CarSpawn>(Go("lane" + lane, spawnPoints.transform, new Vector3(LaneX[lane], 0f, 110f)), "m_laneIdx", lane);
				// The last lane's cars head for the player's car (a crash); the others stop ahead of it, within 35 of the pull-over hint.
				Add<PullOverPoint>(Go("aiPullOver" + lane, points.transform, new Vector3(10f, 0f, lane == 2 ? 0f : 10f)), "m_lane", lane, "m_charType", CharacterType.AI);
				// Every lane's player pull-over point is PlayerStart, so whichever lane the target
				// is in, the player's pull-over point stays at (11, 0, 0).
				Add<PullOverPoint>(Go("playerPullOver" + lane, points.transform, PlayerStart), "m_lane", lane, "m_charType", CharacterType.PLAYER);
			}
			// The box is centred at z 36 and is 48 long and 18 wide, so it covers z 12 to 60 and x
			// -9 to 9, which spans all three lanes.
			GameObject box = Go("pullOverBox", null, new Vector3(0f, 0f, 36f));
			// The speed-off point is a root object at z 14, not a child of the box, just inside
			// the box's near edge at z 12.
			Add<PullOverBox>(box, "m_col", Box(box, new Vector3(18f, 4f, 48f), Vector3.zero, true),
				"m_speedOffPoint", Go("speedOffPoint", null, new Vector3(0f, 0f, 14f)).transform);
			GameObject strip = Go("spikeStrip", null, new Vector3(0f, 0f, 20f));
			GameObject spikes = Go("spikes", strip.transform, default(Vector3), false);
			spikes.tag = "Spikes";
			// The spikes start inactive. Their trigger is 16 wide, so it spans x -8 to 8 and
			// crosses every lane, and it is 1 deep at z 19.5 to 20.5.
			Box(spikes, new Vector3(16f, 1f, 1f), new Vector3(0f, 0.5f, 0f), true);
			Add<SpikesController>(strip, "m_animator", Anim(strip));

			GameObject player = Go("playerCar", null, PlayerStart);
			Add<Rigidbody>(player);
			// The player's box is solid and runs from z -2.5 to 2.5. That range contains lane 2's
			// AI pull-over point at (10, 0, 0).
			Box(player, new Vector3(2.4f, 2f, 5f), new Vector3(0f, 1f, 0f), false);
			Add<Player>(player);
			GameObject body = Go("policeCarBody", player.transform);
			// The body is built on a plain child, so the player car has its own parts and not a
			// copy of Prefabs["bodySedan"].
			PoliceCarBody(body, "bodySedan");

			GameObject investigation = Go("investigationScene");
			// The investigation root is at the origin, so the player-car and hit-car markers sit
			// at those exact world positions.
			Add<InvestigationScene>(investigation, "m_playerCar", Go("investigationPlayerCar", investigation.transform, new Vector3(11f, 0f, -4f)).transform,
				"m_hitCar", Go("investigationHitCar", investigation.transform, new Vector3(10f, 0f, 8f)).transform);
			LaptopController laptop = BuildLaptop();
			CarSearch search = BuildCarInterior();
			// The look-at is found by name. If the child in BuildCarInterior were renamed, Find
			// would return null and Set would store that null without error.
			Set(cameraManager, "m_vehicleSearchLookAt", search.transform.Find("searchLookAt"));
			// The search view's way back to the laptop (the item's own return needs an item to tap), closed
			// while an item is inspected: the item then returns to the laptop itself.
			Button back = Btn("searchBack", search.transform, search.HideVehicle);
			// Listeners run in the order they are added, so the search view hides first and the
			// laptop is activated afterwards.
			back.onClick.AddListener(laptop.Activate);
			GameplayEvents.InspectingContrabandEvent += () => back.interactable = false;
			// The contraband flag is ignored: every search event re-enables the back button.
			GameplayEvents.SearchingVehicleEvent += hasContraband => back.interactable = true;
			Set(sceneController, "m_approachingCarUI", BuildApproach(canvas.transform));

			// The officer spawner stands at (13, 0, 3), 2 farther out than the player's car at x
			// 11.
			Add<PoliceSpawner>(Go("policeSpawner", null, new Vector3(13f, 0f, 3f)), "m_male", Prefabs["officerMale"], "m_female", Prefabs["officerFemale"]);
			ProjectCosmeticData[] cosmetics = new ProjectCosmeticData[Cosmetics.Length];
			for (int i = 0; i < cosmetics.Length; i++)
			{
				// Each asset is created with its cosmetic's name, in Cosmetics order.
				cosmetics[i] = Asset<ProjectCosmeticData>(Cosmetics[i]);
			}
			// Both image arrays follow the Cosmetics order, so index 1 is the helmet for either
			// sex.
			Add<CosmeticImageAssigner>(Go("cosmeticImages"), "m_maleImages", new[] { Spr("policeCapMale"), Spr("helmetMale"), Spr("sheriffHatMale") },
				"m_femaleImages", new[] { Spr("policeCapFemale"), Spr("helmetFemale"), Spr("sheriffHatFemale") }, "m_cosmetic", cosmetics);
		}

		/// <summary>The singletons of the game's own classes written beside the first commit.</summary>
		private void BuildGameSingletons()
		{
			// Each part gets four tone materials, for example skin0 to skin3.
			Add<CharacterSelectionManager>(Go("CharacterSelectionManager"), "m_skinMaterials", ToneMaterials("skin"), "m_earsMaterials", ToneMaterials("ears"),
				"m_noseMaterials", ToneMaterials("nose"), "m_hairMaterials", ToneMaterials("hair"));
			// These tools unlock at these levels: TIRES at 2 and APPROACHING at 1. They match the
			// LockedTool objects on the spikes and approach buttons.
			Add<ToolsManager>(Go("ToolsManager"), "m_unlockLevels", new List<ToolsManager.ToolUnlock>
			{
				new ToolsManager.ToolUnlock { tool = ToolsManager.Tool.TIRES, level = 2 },
				new ToolsManager.ToolUnlock { tool = ToolsManager.Tool.APPROACHING, level = 1 }
			});
			List<CarUpgradeManager.CarUpgradeData> upgrades = new List<CarUpgradeManager.CarUpgradeData>();
			foreach (UpgradeInfo upgrade in Upgrades)
			{
				// BODY upgrades attach the prefab stored under their id, and PAINT upgrades attach
				// the material with that name. Any other category gets an empty extraAssets array.
				Object extra = upgrade.Category == CarUpgradeManager.UpgradeCategory.BODY ? Prefabs[upgrade.Id]
					: upgrade.Category == CarUpgradeManager.UpgradeCategory.PAINT ? Mat(upgrade.Id) : null;
				upgrades.Add(new CarUpgradeManager.CarUpgradeData
				{
					clientID = upgrade.Id, upgradeCategory = upgrade.Category, displayImage = Spr(upgrade.Id + "Icon"),
					extraAssets = extra != null ? new[] { extra } : new Object[0], price = upgrade.Price, videoReward = upgrade.Video, isDefault = upgrade.Price == 0
				});
			}
			Add<CarUpgradeManager>(Go("CarUpgradeManager"), "m_upgrades", upgrades);
			Add<SpeechPool>(Go("SpeechPool"));
			Add<CriminalPool>(Go("CriminalPool"), "m_criminals", new List<GameObject> { Prefabs["criminal"] });
		}

		private List<Material> ToneMaterials(string part)
		{
			List<Material> materials = new List<Material>();
			for (int i = 0; i < 4; i++)
			{
				// Mat caches by name, so index 0 of each list is the same Material that Officer
				// assigns.
				materials.Add(Mat(part + i));
			}
			return materials;
		}

		/// <summary>A speech bubble spawner; each line is a copy of its bubble prefab (copSpeech / criminalSpeech).</summary>
		private static SpeechBubblesSpawner SpeechBubbles(string name, Transform parent)
		{
			// The bubble is a Text on its own prefab. Only the spawner is placed under the parent.
			Text bubble = Add<Text>(Prefab(name));
			return Add<SpeechBubblesSpawner>(Go(name + "Spawner", parent), "m_speechBubblePrefab", bubble);
		}

		private ThemeManager.ThemeData Theme(string name, string key, params string[] scenes)
		{
			// The sprite names derive from the theme name; for example, "City" gives "CityImage"
			// and "CityUnlock".
			return new ThemeManager.ThemeData { name = name, scenes = scenes, localisationKey = key, displayImage = Spr(name + "Image"), unlockScreenImage = Spr(name + "Unlock") };
		}

		/// <summary>The investigation laptop: the model (with its screen and verdict buttons) shows while it is open.</summary>
		private LaptopController BuildLaptop()
		{
			GameObject laptop = Go("laptop", null, new Vector3(11f, 1f, -2f));
			// Pose sets the world position, so the camera sits at (11, 2.5, -6) despite its
			// parent. It looks toward (10, 1, 10).
			Transform camera = Pose("laptopCamera", laptop.transform, new Vector3(11f, 2.5f, -6f), new Vector3(10f, 1f, 10f));
			// The model starts inactive. The verdict buttons and driver details are its children,
			// so they stay hidden until it is shown.
			GameObject model = Go("laptopModel", laptop.transform, default(Vector3), false);
			Add<Canvas>(model);
			LaptopController controller = Add<LaptopController>(laptop, "m_cameraTransform", camera, "m_model", model);
			LaptopUI ui = Add<LaptopUI>(laptop, "m_driverInformationText", Txt("driverInfo", model.transform), "m_driverImage", Img("driverPhoto", model.transform));
			Btn("letgo", model.transform, ui.OnLetGoPressed);
			Btn("fine", model.transform, ui.OnFinePressed);
			Btn("arrest", model.transform, ui.OnArrestPressed);
			Btn("search", model.transform, ui.OnSearchPressed);
			// The approach button sits inside the model, but its LockedTool is on a sibling object
			// tied to APPROACHING.
			Add<LockedTool>(Go("approachLock", model.transform), "m_tool", ToolsManager.Tool.APPROACHING, "m_button", Btn("approach", model.transform, ui.OnApproachPressed));
			return controller;
		}

		/// <summary>The car interior far from the highway: the search camera looks along +x at the contraband.</summary>
		private CarSearch BuildCarInterior()
		{
			GameObject interior = Go("carInterior", null, new Vector3(0f, 0f, -300f));
			// The interior root is unrotated at (0, 0, -300). The camera therefore stands at (-1,
			// 1, -300) and looks at (2, 1, -300), straight along +x.
			Transform camera = Go("searchCamera", interior.transform, new Vector3(-1f, 1f, 0f)).transform;
			camera.LookAt(interior.transform.position + new Vector3(2f, 1f, 0f));
			Transform lookAt = Go("searchLookAt", interior.transform, new Vector3(1f, 1f, 0f)).transform;
			string[] items = { "gun", "drugs", "cash" };
			Contraband[] contraband = new Contraband[items.Length];
			for (int i = 0; i < items.Length; i++)
			{
				// The z offset 0.5 × i - 0.5 places the three items at -0.5, 0 and 0.5, in a row
				// at x 1.5 in front of the camera.
				GameObject item = Go(items[i], interior.transform, new Vector3(1.5f, 1f, 0.5f * i - 0.5f));
				Box(item, new Vector3(0.3f, 0.3f, 0.3f), Vector3.zero, false);
				Add<MeshRenderer>(item).sharedMaterial = Mat(items[i]);
				// Every item gets the same range (1, 4), lerp speed 1 and ease-in-out curve.
				contraband[i] = Add<Contraband>(item, "m_minMax", new Vector2(1f, 4f), "m_lerpSpeed", 1f, "m_curve", AnimationCurve.EaseInOut(0f, 0f, 1f, 1f));
			}
			return Add<CarSearch>(interior, "m_cameraTransform", camera, "m_lookAt", lookAt, "m_illegalItems", contraband);
		}

		/// <summary>The approach minigame's overlay: its buttons start hidden and ApproachingCarUI shows them.</summary>
		private GameObject BuildApproach(Transform canvas)
		{
			GameObject ui = Go("approachUI", canvas);
			// The taser starts inactive. Its two wires are LineRenderers on child objects, and
			// both movement curves are linear from 0 to 1.
			GameObject taser = Go("taser", ui.transform, default(Vector3), false);
			Add<Taser>(taser, "m_lrLeft", Add<LineRenderer>(Go("taserWireLeft", taser.transform)), "m_lrRight", Add<LineRenderer>(Go("taserWireRight", taser.transform)),
				"m_movementLerp", AnimationCurve.Linear(0f, 0f, 1f, 1f), "m_returnMovementLerp", AnimationCurve.Linear(0f, 0f, 1f, 1f), "m_uiAnim", Anim(taser));
			GameObject good = Go("goodAnswer", ui.transform, default(Vector3), false);
			GameObject bad = Go("badAnswer", ui.transform, default(Vector3), false);
			GameObject feedback = Go("approachFeedback", ui.transform);
			// The Taser is fetched by GetComponent right after being added. It goes into the field
			// named m_tasser.
			ApproachingCarUI approach = Add<ApproachingCarUI>(ui, "m_tasser", taser.GetComponent<Taser>(), "m_correctAnswer", good,
				"m_correctAnswerDisplayText", Txt("goodAnswerText", good.transform), "m_badAnswer", bad, "m_badAnswerDisplayText", Txt("badAnswerText", bad.transform),
				"m_highlight", Go("approachHighlight", ui.transform, default(Vector3), false), "m_feedbackAnimator", Anim(feedback),
				"m_copSpeechBubbleSpawner", SpeechBubbles("copSpeech", ui.transform), "m_criminalSpeechBubbleSpawner", SpeechBubbles("criminalSpeech", ui.transform),
				"m_score", Txt("approachScore", ui.transform));
			// The buttons are created after ApproachingCarUI exists because their listeners are
			// its methods.
			Set(approach, "m_yellButton", Btn("yell", ui.transform, approach.YellButtonPressed, false));
			Set(approach, "m_fireButton", Btn("fire", ui.transform, null, false));
			Set(approach, "m_stunButton", Btn("stun", ui.transform, approach.StunButtonPressed, false));
			Set(approach, "m_arrestButton", Btn("approachArrest", ui.transform, approach.ArrestButtonPressed, false));
			return ui;
		}
	}
}
