/*
 * Spawns traffic on a timer counted down in Update, placing each car at a CarSpawnPoints lane and
 * parenting it here. The cop scene turns spawning on, except on level 0 stage 0, where the scan
 * button does it; the cop scene finishing turns it off. Ordinary cars cycle through the level's
 * drivers by spawn count. A flatbed truck can be slipped in once on a qualifying level. On
 * police-chase levels, a target car and a group of police cars are spawned in one burst.
 */
using System;
using UnityEngine;
using KWGameplay;
using NaughtyAttributes;
using KWCore.Utils;

public class CarSpawner : MonoBehaviour
{
	private const int FORCE_FTUE_LANE = 0;

	private const float POLICE_CHASE_SPAWN_TIME = 0.2f;
	private const float POLICE_CHASE_SPAWN_OFFSET_DELAY = 0.1f;
	private const float POLICE_CHASE_SPAWN_INIT_DELAY = 0.5f;
	private const float SPACE_BETWEEN_POLICE_ROWS = 10f;

	private const float FIRST_CAR_OFFSET = 30f;
	private const float FIRST_CAR_OFFSET_POLICE_CHASE = 10f;

	private const float INIT_SPAWN_DELAY = 0.75f;

	private float m_timeToSpawnCar = INIT_SPAWN_DELAY;

	private int m_policeCarsToSpawn = 7;
	private int m_carSpawnCounter;

	private int m_spawnFlatbedTruckAfterCarNb = -1;

	private bool m_targetCarSpawned;
	private bool m_leftLane;

	[ReadOnly, SerializeField] private int m_spawnedCarsCount;

	private bool m_enabled;
	private bool m_policeChase;
	private float m_policeCarOffset;

	private GameObject m_carToChase;

	void Awake()
	{
		GameplayEvents.GameStateChangedEvent += Gameplay_State;
		GameplayEvents.CopSceneFinishedEvent += Gameplay_CopSceneFinished;
		GameplayEvents.ScanButtonPressed += GameplayEvents_LaserEnabled;
	}

	private void GameplayEvents_LaserEnabled()
	{
		if (!m_enabled)
		{
			m_enabled = true;
		}
	}

	void OnDestroy()
	{
		GameplayEvents.GameStateChangedEvent -= Gameplay_State;
		GameplayEvents.CopSceneFinishedEvent -= Gameplay_CopSceneFinished;
		GameplayEvents.ScanButtonPressed -= GameplayEvents_LaserEnabled;
	}

	/// <summary>
	/// With the setting at 3, level index 2 gives (2+1)%3 == 0, so the counter is set to 1. One
	/// normal car then passes, the next spawn is the truck, and -1 stops it afterwards. A setting
	/// of 0 or less never sets the counter.
	/// </summary>
	void Start()
	{
		var gameSettings = KWCore.Umbrella.GameSettings.GetGameSettings();
		if (gameSettings.gameplaySettings.spawnFlatbedTruckEveryx > 0
			&& (GameProgressManager.CurrentLevel + 1) % gameSettings.gameplaySettings.spawnFlatbedTruckEveryx == 0)
		{
			m_spawnFlatbedTruckAfterCarNb = 1;
		}
	}

	private void Gameplay_CopSceneFinished()
	{
		m_enabled = false;
	}

	/// <summary>
	/// Investigation and approach reset the counter, so the next car again gets the first-car
	/// offset and the driver cycle restarts from its first driver.
	/// </summary>
	private void Gameplay_State(GameStates state)
	{
		if (state == GameStates.COP_SCENE)
		{
			TrySetupForFTUE();
			if (LevelManager.Instance.IsLevelPoliceChase())
			{
				m_policeChase = true;
				m_timeToSpawnCar = POLICE_CHASE_SPAWN_INIT_DELAY;
			}
		}
		else if (state == GameStates.INVESTIGATION_SCENE || state == GameStates.APPROACHING_CAR)
		{
			m_policeChase = false;
			m_carSpawnCounter = 0;
			m_timeToSpawnCar = INIT_SPAWN_DELAY;
			m_policeCarOffset = 0;
		}
		else if (state == GameStates.ROUND_FAILED)
		{
			m_policeChase = false;
		}
	}

	/// <summary>
	/// On the first stage of level 0, spawning waits for the scan button handler to turn it on.
	/// </summary>
	private void TrySetupForFTUE()
	{
		int stageId = LevelManager.Instance.GetCurrentStageIndex();

		if (LevelManager.Instance.GetLevel() == 0 && stageId == 0)
		{
			m_enabled = false;
		}
		else
		{
			m_enabled = true;
		}
	}

	void Update()
	{
		if (!m_enabled)
		{
			return;
		}

		m_timeToSpawnCar -= Time.deltaTime;

		if (m_timeToSpawnCar <= 0)
		{
			// The loop spawns the target car and every remaining police car in the same frame. The
			// delays SpawnCar writes along the way are replaced when the last police car resets
			// the timer.
			if (m_policeChase && m_policeCarsToSpawn > 0)
			{
				while (m_policeCarsToSpawn > 0)
				{
					SpawnCar();
				}
			}
			else
			{
				SpawnCar();
			}

			if (!m_policeChase || m_policeCarsToSpawn == 0)
			{
				ResetTime();
			}
		}
	}

	private void ResetTime()
	{
		m_timeToSpawnCar = LevelManager.Instance.GetSpawnSpeed();
	}

	private void SpawnCar()
	{
		int nbPoints = CarSpawnPoints.Instance.GetSpawnPointsCount();
		int laneIdx = UnityEngine.Random.Range(0, nbPoints);
		int stageId = LevelManager.Instance.GetCurrentStageIndex();
		int levelId = LevelManager.Instance.GetLevel();
		Vector3 deltaPos = Vector3.zero;

		//we always spawn on the first lane for the very first car out of the first level in the Game (ftue level)
		if (levelId == 0 && stageId == 0 && m_carSpawnCounter == 0)
		{
			laneIdx = FORCE_FTUE_LANE;
		}

		DriverAttribute driver;
		GameObject prefab;
		bool isFlatbedTruck = false;

		if (m_policeChase && m_policeCarsToSpawn > 0)
		{
			if (!m_targetCarSpawned)
			{
				LevelManager.Instance.MarkAsSeenPoliceChase();
				m_timeToSpawnCar = POLICE_CHASE_SPAWN_OFFSET_DELAY;
				m_targetCarSpawned = true;

				var pair = CarPool.Instance.GetDriverAndCarForPoliceChase();
				driver = pair.Item2;
				prefab = pair.Item1;
			}
			else
			{
				m_timeToSpawnCar = POLICE_CHASE_SPAWN_TIME;

				// Police cars alternate between lanes 0 and 1, starting on lane 0 because
				// m_leftLane begins false.
				m_leftLane = !m_leftLane;

				laneIdx = m_leftLane ? 0 : 1;

				//check if time for next row
				if ((m_policeCarsToSpawn - 1) % 2 == 0)
				{
					// With 7 cars to spawn, the offsets go 10, 10, 20, 20, 30, 30, 40: a new row
					// starts whenever the count before decrementing is odd.
					m_policeCarOffset += SPACE_BETWEEN_POLICE_ROWS;
				}

				m_policeCarsToSpawn--;

				if (m_policeCarsToSpawn <= 0)
				{
					// Clearing the chase here ends the burst loop in Update. The last police car
					// is then handled as outside a chase, so it is not passed to
					// RegisterPoliceChaseCar.
					m_policeChase = false;
					ResetTime();

					// Send this event so we can start the last ticket speed command
					GameplayEvents.SendLastPoliceChaseCarSpawned();
				}

				driver = AssetsConfig.Instance.PoliceDriver;
				prefab = AssetsConfig.Instance.PoliceCar;
			}

			// -Vector3.back is +z, so each row sits further along +z than the spawn point.
			deltaPos = -Vector3.back * m_policeCarOffset;
		}
		//spawn flatbed truck
		else if (m_spawnFlatbedTruckAfterCarNb == 0)
		{
			m_spawnFlatbedTruckAfterCarNb = -1;

			driver = CarPool.Instance.GetFlatbedTruckDriver();
			prefab = CarPool.Instance.GetFlatbedTruck();
			isFlatbedTruck = true;
		}
		else //normal spawn chances of criminal/non-criminal driver
		{
			if (m_spawnFlatbedTruckAfterCarNb > 0)
			{
				m_spawnFlatbedTruckAfterCarNb--;
			}

			driver = GetCurrentDriver();
			prefab = driver.GetCar();
		}

		GameObject spawnedCar = Instantiate(prefab);
		Car spawnedCarInstance = spawnedCar.GetComponent<Car>();

		// DelayedPlay has to run before CopCar.Start, which Unity calls later, so that Start
		// launches the siren coroutine.
		if (prefab == AssetsConfig.Instance.PoliceCar)
		{
			spawnedCar.GetComponent<CopCar>().DelayedPlay();
		}

		spawnedCarInstance.transform.position = CarSpawnPoints.Instance.GetSpawnPointPosition(laneIdx);

		if (m_policeChase)
		{
			CarsManager.Instance.RegisterPoliceChaseCar(spawnedCarInstance);
		}

		if (m_carSpawnCounter == 0)
		{
			// The first car is pulled back along -z: 30 units normally, or 10 during a chase.
			float offset = m_policeChase ? FIRST_CAR_OFFSET_POLICE_CHASE : FIRST_CAR_OFFSET;
			spawnedCarInstance.transform.position += Vector3.back * offset;
			spawnedCarInstance.SetFirstCarSpawned();
		}

		spawnedCarInstance.transform.position += deltaPos;

		spawnedCarInstance.Setup(driver, laneIdx);

		// Cars appear at zero scale and grow to full size over 0.35 seconds with an out-back ease.
		spawnedCarInstance.transform.localScale = Vector3.zero;
		spawnedCarInstance.gameObject.transform.AutoScaleTo(spawnedCarInstance.gameObject.transform.localScale, Vector3.one, 0.35f, KWEase.Type.OUT_BACK);

		spawnedCar.transform.SetParent(transform);
		spawnedCar.name += m_spawnedCarsCount.ToString();

		// Trucks are not counted, so they neither advance the driver cycle nor clear the first-car
		// state.
		if (!isFlatbedTruck)
		{
			m_carSpawnCounter++;
		}
	}

	/// <summary>
	/// Picks drivers in turn: with 3 drivers and a counter of 4, the index is 1. A null entry falls
	/// back to GameManager's driver. Only cars picked here raise the count that is appended to car
	/// names.
	/// </summary>
	private DriverAttribute GetCurrentDriver()
	{
		int driverIdx = m_carSpawnCounter % LevelManager.Instance.GetDriverCount();

		var allDrivers = LevelManager.Instance.GetDrivers();
		DriverAttribute driver = allDrivers[driverIdx];

		if (driver == null)
		{
			driver = GameManager.Instance.GetDriverFallback();
		}

		m_spawnedCarsCount++;

		return driver;
	}
}
