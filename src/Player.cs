using UnityEngine;

/// <summary>
/// The player's police car. It runs the scanner, picks the car to pull over and reports crashes;
/// GameManager reaches it through RegisterPlayer.
/// </summary>
public class Player : MonoBehaviour
{
	private const float MOVING_THRESHOLD = 0.1f;

	private Rigidbody m_rigidbody;
	private Vector3 m_startPosition;
	private Quaternion m_startRotation;

	private bool m_scannerOn;
	private bool m_crashed;

	/// <summary>
	/// The car being dealt with this round, set through GameManager.SetInteractedCar.
	/// </summary>
	public Car CarPullingOver { get; set; }

	private void Awake()
	{
		m_rigidbody = GetComponent<Rigidbody>();
		m_startPosition = transform.position;
		m_startRotation = transform.rotation;

		GameManager.Instance.RegisterPlayer(this);
	}

	/// <summary>
	/// Subscribed in Start, after every Awake, so EmojisController has recorded the pull-over
	/// before this handler starts it and the emoji is shown.
	/// </summary>
	private void Start()
	{
		GameplayEvents.ScanButtonPressed += GameplayEvents_ScanButtonPressed;
		GameplayEvents.CopSceneFinishedEvent += GameplayEvents_CopSceneFinishedEvent;
		GameplayEvents.PullOverButtonPressed += GameplayEvents_PullOverButtonPressed;
		GameplayEvents.EscapedEvent += GameplayEvents_EscapedEvent;
		GameplayEvents.LastPoliceChaseCarSpawned += GameplayEvents_LastPoliceChaseCarSpawned;
	}

	private void OnDestroy()
	{
		GameplayEvents.ScanButtonPressed -= GameplayEvents_ScanButtonPressed;
		GameplayEvents.CopSceneFinishedEvent -= GameplayEvents_CopSceneFinishedEvent;
		GameplayEvents.PullOverButtonPressed -= GameplayEvents_PullOverButtonPressed;
		GameplayEvents.EscapedEvent -= GameplayEvents_EscapedEvent;
		GameplayEvents.LastPoliceChaseCarSpawned -= GameplayEvents_LastPoliceChaseCarSpawned;
	}

	/// <summary>
	/// Back to the start pose, at rest and physical, with no car, the scanner off and a crash
	/// possible again.
	/// </summary>
	public void Setup()
	{
		transform.SetPositionAndRotation(m_startPosition, m_startRotation);
		m_rigidbody.isKinematic = false;
		m_rigidbody.velocity = Vector3.zero;
		m_rigidbody.angularVelocity = Vector3.zero;

		CarPullingOver = null;
		m_scannerOn = false;
		m_crashed = false;
	}

	public bool IsRigidbodyMoving()
	{
		return m_rigidbody.velocity.magnitude > MOVING_THRESHOLD;
	}

	public void SetKinematic()
	{
		m_rigidbody.isKinematic = true;
	}

	public void RestorePositionToPullOverPoint()
	{
		transform.position = PullOverPoints.Instance.GetPullOverPointForLane(CharacterType.PLAYER, CarPullingOver.lane);
	}

	private void Update()
	{
		if (m_scannerOn)
		{
			Car car = CarsManager.Instance.GetClosestCar();
			if (car != null)
			{
				car.ScanCar();
			}
		}
	}

	private void GameplayEvents_ScanButtonPressed()
	{
		m_scannerOn = true;
	}

	private void GameplayEvents_CopSceneFinishedEvent()
	{
		m_scannerOn = false;
	}

	/// <summary>
	/// The closest car pulls over at its lane's pull-over point, or escapes when it is farther
	/// along z from that point than the level allows. With no car nothing happens.
	/// </summary>
	private void GameplayEvents_PullOverButtonPressed()
	{
		Car car = CarsManager.Instance.GetClosestCar();
		if (car == null)
		{
			return;
		}

		Vector3 pullOverPoint = PullOverPoints.Instance.GetPullOverPointForLane(CharacterType.AI, car.lane);
		if (Mathf.Abs(car.transform.position.z - pullOverPoint.z) > LevelManager.Instance.GetPullOverMaxDistance())
		{
			car.Escape();
		}
		else
		{
			car.PullOver(pullOverPoint.x);
		}
	}

	private void GameplayEvents_EscapedEvent()
	{
		GameStateController.Instance.SetRoundFailed();
	}

	private void GameplayEvents_LastPoliceChaseCarSpawned()
	{
		Car car = CarsManager.Instance.GetClosestCar();
		if (car != null)
		{
			car.EnablePassedPlayerCheck();
		}
	}

	/// <summary>
	/// The first AI car to touch the player this round is knocked away from the player's position,
	/// and the crash shows its reaction with one of the crash lines.
	/// </summary>
	private void OnTriggerEnter(Collider other)
	{
		if (!m_crashed && other.CompareTag(Consts.TAG_CAR))
		{
			m_crashed = true;
			Car car = other.GetComponent<Car>();
			car.SetCollided(transform.position);
			GameplayEvents.SendPlayerCrashedEvent();

			EmojisController.Instance.SetInvestigationType(car.GetDriverDetails().GetAppropriatePunishment());
			EmojisController.Instance.ShowEmoji("Player.Crashed" + Random.Range(1, 4).ToString("00"));
		}
	}
}
