/*
 * Drives one traffic car through a state machine: it moves along m_moveDir (back by default, so z
 * falls), adjusts its speed or changes lane when other cars are near, and can be scanned, pulled
 * over, spiked, made to escape or knocked by a crash. Until Setup is called the car sits in IDLE;
 * Setup loads the driver data, speed and lane and enters MOVE_FORWARDS. Each frame, Update sets
 * the speed from probes of nearby cars, runs the current state's update, then times out the speed
 * UI. Finishing a scan on a reward-video car slows game time and follows the car until it has
 * moved 15 units or the reward flow closes; after that, this car and each car found ahead in a
 * chain get a fourfold speed factor.
 */
using System.Collections;
using System.Collections.Generic;
using KWCore.Events;
using KWCore.Umbrella.Audio;
using KWCore.UI;
using KWCore.Utils;
using KWGameplay;
using NaughtyAttributes;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Camera = UnityEngine.Camera;
using Time = UnityEngine.Time;

public class Car : MonoBehaviour
{
    /// <summary>
    /// COUNT only sizes the state machine and is never entered.
    /// </summary>
    private enum States
    {
        IDLE,
        MOVE_FORWARDS,
        PULL_OVER,
        ESCAPE,
        INVESTIGATION,
        SPIKED,
        COLLIDED,
        COUNT
    }

    private const float HIDE_DURATION = 0.25f;

    private const string ANIM_CARSKID = "CarSkid";
    private const string ANIM_CARIDLE = "CarIdle";
    private const string ANIM_SWITCHLANELEFT = "SwitchLaneLeft";
    private const string ANIM_SWITCHLANERIGHT = "SwitchLaneRight";

    /// <summary>
    /// Intro shows the speed UI, ActiveIdle holds it while scanning goes on, and Outro hides it
    /// once Update finds the display time has run out.
    /// </summary>
    private const string ANIM_SPEEDTEXTINTRO = "SpeedTextIntro";
    private const string ANIM_SPEEDTEXTOUTRO = "SpeedTextOutro";
    private const string ANIM_SPEEDTEXTIDLE = "SpeedTextIdle";
    private const string ANIM_SPEEDTEXTACTIVEIDLE = "SpeedTextActiveIdle";

    

    [SerializeField] private Image m_speedFillImage;
    [SerializeField] private Color m_scanningColour;
    [SerializeField] private Color m_medSpeedColour;
    [SerializeField] private Color m_badSpeedColour;
    [SerializeField] private Text m_speedText;
    [SerializeField] private GameObject m_speedIdentifier;
    [SerializeField] private string m_carDescription;
    [SerializeField] private Vector3 m_moveDir   = Vector3.back;
    [SerializeField] private NavMeshAgent m_agent;
    [SerializeField] private Transform m_carFront;
    [SerializeField] private UIAnimator m_animator;
    [SerializeField] private UIAnimator m_canvasAnimator;
    [SerializeField] private GameObject m_skidTrails;
    [SerializeField] private GameObject m_carModel;
    [SerializeField] private List<CarTypeTag> m_carTags = new List<CarTypeTag>();
    /// <summary>
    /// Set only through SetFirstCarSpawned; it makes this car the scan-tutorial target and lets a
    /// finished scan hide the tutorial.
    /// </summary>
    [SerializeField, ReadOnly] private bool m_isFirstSpawnedCar;
    [SerializeField, ReadOnly] private DriverAttribute m_driverData;
    /// <summary>
    /// Marks the car that offers the reward video; this changes Setup's speed choice and starts the
    /// slow-motion flow when a scan finishes.
    /// </summary>
    [SerializeField] private bool m_hasRewardVideo = false;

    /// <summary>
    /// Game time scale used during the reward flow, and set again when an info popup closes.
    /// </summary>
    public static float RV_SLOW_TIME = 0.2f;

    private BoxCollider m_collider;
    private Rigidbody m_rigidbody;

    private const float LANE_SWITCH_SPEED = 2f;
    /// <summary>
    /// z value at which a car moving forward or escaping unregisters from CarsManager.
    /// </summary>
    private const float TARGET_POINT = -20f;
    /// <summary>
    /// Tutorial trigger depths for cars whose driver has an issue; z falls as the car moves, so the
    /// pull-over check (35) starts before the spikes check (30).
    /// </summary>
    private const float PULL_OVER_FTUE_TRIGGER = 35f;
    private const float SPIKES_FTUE_TRIGGER = 30f;
    /// <summary>
    /// Divides the speed for movement: a speed of 70 with a level modifier of 1 moves 20 units per
    /// second.
    /// </summary>
    private const float SPEED_MULTIPLIER = 3.5f;

    /// <summary>
    /// Offsets above the stage speed limit that ScanCar uses to choose the gauge colour and sound.
    /// </summary>
    private const int MED_SPEED_THRESHOLD = 0;
    private const int MAX_SPEED_THRESHOLD = 10;

    /// <summary>
    /// Range of both the forward ray and the sideways box cast.
    /// </summary>
    private const float MATCH_SPEED_DISTANCE = 10f;
    /// <summary>
    /// Margin past the player: the car counts as having passed once its z is at least 5 below the
    /// player's stored z.
    /// </summary>
    private const float PLAYER_SIZE = 5f;

    private const float PULLED_OVER_INVESTIGATION_HOLD_DURATION = 1.5f;
    private const float SPIKED_INVESTIGATION_HOLD_DURATION = 0.25f;

    private const float SCANNING_HAPTICS_TICK = 0.1f;

    private const float FORCE_SCAN_POSITION = 51.5f;

    private const float RV_SLOW_TIME_SPEED = 3f;
    private const float RV_TIME_TO_GET = 5f;
    /// <summary>
    /// Stored in m_speedFactor for this car and the cars ahead of it when the reward flow ends.
    /// </summary>
    private const float SPEED_FACTOR_AFTER_FLATBED_REWARD_ENDS = 4f;
    /// <summary>
    /// Distance in z the car must cover during the reward flow before the flow ends by itself.
    /// </summary>
    private const float RV_TRUCK_MOVEMENT = 15f;
    private float m_currentSpeed;
    private float m_initialSpeed;
    /// <summary>
    /// Multiplies m_initialSpeed each frame that no car is ahead; it stays at 1 until a flatbed
    /// reward ends.
    /// </summary>
    private float m_speedFactor = 1f;

    /// <summary>
    /// Unscaled seconds spent scanning; it is clamped to scanDuration when the scan completes.
    /// </summary>
    private float m_timeScanning;

    private float m_targetPos;

    private float m_laneSwitchTargetPos;

    private float m_spikedSpeed;

    /// <summary>
    /// Reset by every ScanCar call; when Update finds it has reached displayScanUIDuration, the
    /// speed UI plays its outro.
    /// </summary>
    private float m_hideTimer;
    private float m_scanHapticsTimer;
    /// <summary>
    /// Counts time in COLLIDED so the player-stopped check waits at least 0.5 s.
    /// </summary>
    private float m_checkCollidedDelayTimer;

    private int   m_currentLane;

    /// <summary>
    /// Cleared when a scan completes, so each car's scan result is reached only once.
    /// </summary>
    private bool  m_canScan = true;
    private bool  m_canMove = true;
    private bool  m_hasStartedScanning;
    private bool  m_checkIfPassedPlayer;
    /// <summary>
    /// Ensures CollidedUpdate starts the investigation coroutine only once.
    /// </summary>
    private bool  m_nextStateOnCollidedChecked;
    private bool  m_hiding;
    /// <summary>
    /// Blocks SwitchLane while a lane change or an escape is in progress.
    /// </summary>
    private bool  m_isSwitchingLanes;

    private StateMachine m_stateMachine;

    private List<CarType> m_currentTypes = new List<CarType>();

    /// <summary>
    /// Handle to the reward coroutine, kept so FlatBedFinished can stop it when the flow closes
    /// early.
    /// </summary>
    private Coroutine m_flatBedReward;

    private Vector3 m_pullOverPoint;
    private Vector3 m_playerPosition;

    private bool m_videoRewardStarted;

    public float currentSpeed => m_currentSpeed;

    public string carDescription => m_carDescription;
    
    /// <summary>
    /// Reads the current lane, which lane changes update through the ref argument of
    /// GetNextSpawnPointPos.
    /// </summary>
    public int lane { get => m_currentLane; private set {} }

    public bool CanScan => m_canScan;

    private void Awake()
    {
        // Movement and the forward raycast both use transform.forward, so the car must face
        // m_moveDir before anything moves it.
        transform.forward = m_moveDir;

        m_collider = GetComponent<BoxCollider>();
        m_rigidbody = GetComponent<Rigidbody>();

        // IDLE registers no callbacks, so the car does nothing until Setup switches it to
        // MOVE_FORWARDS.
        m_stateMachine = new StateMachine( States.COUNT );
        m_stateMachine.RegisterState( States.IDLE, null, null, null );
        m_stateMachine.RegisterState( States.MOVE_FORWARDS , ForwardEnter, ForwardUpdate , null);
        m_stateMachine.RegisterState( States.PULL_OVER, PullOverEnter, PullOverUpdate, null);
        m_stateMachine.RegisterState( States.ESCAPE, EscapeEnter, EscapeUpdate, null);
        m_stateMachine.RegisterState( States.INVESTIGATION, InvestigationEnter, null, null);
        m_stateMachine.RegisterState( States.SPIKED, SpikedEnter, SpikedUpdate, null);
        m_stateMachine.RegisterState( States.COLLIDED, CollidedEnter, CollidedUpdate, null);
        m_stateMachine.SetState( States.IDLE );

        // Registered here; OnDestroy unregisters it, and so does reaching TARGET_POINT.
        CarsManager.Instance.RegisterCar(this);
    }

    private void Start()
    {
        m_speedText.gameObject.SetActive(false);
        // Hidden at zero scale; the first scan tick scales it up to one.
        m_speedIdentifier.transform.localScale = Vector3.zero;

        // Both handlers are removed in OnDestroy.
        CoreEvents.PopupClosed  += CoreEventsPopupClosed;
        GameplayEvents.CopSceneFinishedEvent += Gameplay_CopSceneOver;
    }

    public void SetInvestigationScene()
    {
        m_rigidbody.velocity = Vector3.zero;
        m_currentSpeed = 0;
    }

    

    private void CoreEventsPopupClosed(PopUpBase obj)
    {
        // Only the closing of a PopUpInfo restores the slow reward time, and only for a
        // reward-video car.
        if(obj.GetType() == typeof(PopUpInfo))
        {
            if(m_hasRewardVideo)
                GameManager.Instance.SetGameTime(RV_SLOW_TIME);
        }
    }

    private void OnDestroy()
    {
        if(m_hasRewardVideo)
            GameplayEvents.SendFlatbedTruckRewardDestroyed();
        
        CarsManager.Instance.UnRegisterCar(this);

        GameplayEvents.CopSceneFinishedEvent -= Gameplay_CopSceneOver;
        GameplayEvents.FlatbedTruckRVFlowClosed -= GameplayEvents_FlatbedTruckRVFlowClosed;
        CoreEvents.PopupClosed  -= CoreEventsPopupClosed;
    }

    private void Gameplay_CopSceneOver()
    {
        m_canvasAnimator.PlayAnimation(ANIM_SPEEDTEXTIDLE); 

        // The car moves toward lower z, so a z below the player's means it has already passed;
        // such cars resume at speed 50 and the rest are frozen.
        if(transform.position.z < GameManager.Instance.GetPlayerPosition().z)
        {
            m_canMove = true;
            m_currentSpeed = 50f; 
        }
        else
            m_canMove = false;
    }

    private void Update()
    {
        Car carInFront = CheckCarInFront();
        Car carOnSide = CheckCarOnSide();

        // Blocked ahead and at the side copies the front car's speed; blocked only ahead changes
        // lane if the front car is slower; clear ahead uses initial speed times m_speedFactor.
        // This runs before the state update each frame, so a speed set elsewhere holds only until
        // one of these branches reassigns it.
        if(carInFront != null && carOnSide != null)
        {
            m_currentSpeed = carInFront.currentSpeed;
        }
        else if(carInFront != null && carOnSide == null)
        {
            if(carInFront.currentSpeed < m_currentSpeed)
                SwitchLane();
        }
        else if(carInFront == null)
        {
            m_currentSpeed = m_initialSpeed * m_speedFactor;
        }

        m_stateMachine.Update();

        m_hideTimer += Time.deltaTime;
        // m_hiding makes this run once per display period, and the timer is clamped so it does not
        // keep growing; the outro plays only if the UI is showing.
        if(m_hideTimer >= GameplayConfig.Instance.displayScanUIDuration && !m_hiding)
        {
            m_hiding = true;
            m_hideTimer = GameplayConfig.Instance.displayScanUIDuration;
            if(m_canvasAnimator.GetCurrentAnim() == ANIM_SPEEDTEXTINTRO || m_canvasAnimator.GetCurrentAnim() == ANIM_SPEEDTEXTACTIVEIDLE)
            {
                m_canvasAnimator.PlayAnimation(ANIM_SPEEDTEXTOUTRO);
            }
        }
    }

    public DriverAttribute GetDriverDetails()
    {
        return m_driverData;
    }

    public Car CheckCarInFront()
    {
        // Casts from the car's front along its heading on the cars layer; only colliders tagged as
        // cars are returned.
        if(Physics.Raycast(
                new Ray(m_carFront.position, transform.forward),
                out RaycastHit hitInfo,
                MATCH_SPEED_DISTANCE,
                AssetsConfig.Instance.CarsLayer))
        {
            if(hitInfo.collider.gameObject.CompareTag(Consts.TAG_CAR))
            {
                return hitInfo.collider.GetComponent<Car>();
            }
        }
        
        return null;
    }

    public Car CheckCarOnSide()
    {
        // Half extents come from the collider's local size, with no account taken of the
        // transform's scale.
        Vector3 halfExtents = m_collider.size / 2f;
        
        // Subtracting Vector3.left moves the start 2 units toward +x, and the box then sweeps 10
        // units toward +x; any hit returns its Car component, which is null if the collider has
        // none.
        if(Physics.BoxCast(
                transform.position - Vector3.left * 2,
                halfExtents,
                Vector3.right,
                out RaycastHit hitInfo,
                Quaternion.identity,
                MATCH_SPEED_DISTANCE,
                AssetsConfig.Instance.CarsLayer)
                && hitInfo.collider != null)
        {
            return hitInfo.collider.gameObject.GetComponent<Car>();
        }

        return null;
    }

    public void SetFirstCarSpawned()
    {
        m_isFirstSpawnedCar = true;
    }

    public void Setup(DriverAttribute driverData, int currentLane)
    {
        m_driverData = driverData;

        StageScriptable levelData = LevelManager.Instance.GetCurrentStageData();
        int speedLimit = LevelManager.Instance.GetStageSpeedLimit();
        // Speed is the stage limit plus the driver's offset, for example 50 + 15 = 65.
        m_currentSpeed = speedLimit + m_driverData.GetSpeed();

        Car front = CheckCarInFront();

        // A reward-video car spawned behind another car takes that car's initial speed, so it can
        // keep pace with the car in front.
        if(front && m_hasRewardVideo)
        {
            m_initialSpeed = front.m_initialSpeed;
        }
        else
        {
            m_initialSpeed = m_currentSpeed;
        }

        m_speedText.text = Mathf.Floor(m_currentSpeed).ToString();
        m_speedFillImage.color = m_scanningColour;
        m_currentLane = currentLane;

        // Only the stage's target vehicle type is listed, and its tag is shown only when the
        // driver is a target vehicle.
        m_currentTypes = new List<CarType>();
        m_currentTypes.Add(levelData.targetVehicleType);

        for (int i = 0; i < m_carTags.Count; i++)
        {
            m_carTags[i].gameObject.SetActive(false);
        }

        if(driverData.targetVehicle == true)
        {
            for (int i = 0; i < m_currentTypes.Count; i++)
            {
                CarTypeTag currentTag = m_carTags.Find(x=> x.carTag == m_currentTypes[i]);
                if(currentTag != null)
                {
                    currentTag.gameObject.SetActive(true);
                }
            }
        }

        m_stateMachine.SetState( States.MOVE_FORWARDS );
    }

    public void EnablePassedPlayerCheck()
    {
        m_checkIfPassedPlayer = true;
        // The player position is captured once here and used for every later passed-player check.
        m_playerPosition = GameManager.Instance.GetPlayerPosition();
    }

    private void CollidedEnter()
    {
        GameManager.Instance.SetInteractedCar(this);

        // The agent is turned off so the rigidbody impulse from SetCollided can move the car.
        m_agent.enabled = false;

        Ellavio.PlaySFX(AudioSoundList.Crash);
    }

    private void CollidedUpdate()
    {
        m_checkCollidedDelayTimer += Time.deltaTime;

        // After the 0.5 s delay, the car waits until the player has stopped, then makes the player
        // kinematic and starts a spiked investigation.
        if(m_checkCollidedDelayTimer < 0.5f)
            return;

        if(!m_nextStateOnCollidedChecked && !GameManager.Instance.IsPlayerMoving())
        {
            GameManager.Instance.SetPlayerKinematic();

            m_nextStateOnCollidedChecked = true;

            StartCoroutine(DelayedInvestigationState(SPIKED_INVESTIGATION_HOLD_DURATION, true));
        }
    }

    private void SpikedEnter()
    {
        m_spikedSpeed = m_currentSpeed;
        m_skidTrails.SetActive(true);

        // Every car that has run Start subscribes to this event, so this call also runs their
        // Gameplay_CopSceneOver handlers.
        GameplayEvents.SendCopSceneFinishedEvent();

        GameManager.Instance.SetInteractedCar(this);

        CameraManager.Instance.PlaySkidCamera(m_carModel.transform);
        
        EmojisController.Instance.SetInvestigationType(m_driverData.GetAppropriatePunishment());

        string flavour = GameManager.Instance.GetInteractedCarData().GetSpikeFlavourText();
        EmojisController.Instance.ShowEmoji(flavour);

        // The investigation starts only when the skid animation's completion callback fires, after
        // a further 0.25 s hold.
        m_animator.PlayAnimation(ANIM_CARSKID,() =>
        {
            StartCoroutine(DelayedInvestigationState(SPIKED_INVESTIGATION_HOLD_DURATION, true));
        });
    }

    private void SpikedUpdate()
    {
    }

    private void InvestigationEnter()
    {
        StartCoroutine(DelayedInvestigationState(PULLED_OVER_INVESTIGATION_HOLD_DURATION));
    }

    /// <summary>
    /// Waits in scaled time, switches the game to investigation (spiked or pulled over), then hides
    /// the emoji one second later.
    /// </summary>
    private IEnumerator DelayedInvestigationState(float delay = 2f, bool spiked = false )
    {
        yield return new WaitForSeconds(delay);

        GameStateController.Instance.SetInvestigationState(spiked);

        yield return new WaitForSeconds(1f);

        GameplayEvents.SendHideEmojiEvent();
    }

    private IEnumerator DelayedMissionFailedState()
    {
        yield return new WaitForSeconds(0.5f);
        
        GameStateController.Instance.SetMissionFailedState();
    }

    private void ForwardEnter()
    {
    }

    private void ForwardUpdate()
    {
        // Set false by Stop or by the cop-scene handler, which freezes the car in this state.
        if(!m_canMove) return;
        
        transform.position +=  transform.forward * (m_currentSpeed / SPEED_MULTIPLIER) * Time.deltaTime * LevelManager.Instance.GetSpeedModifier() ;
 
        // Passing TARGET_POINT with a positive driver speed offset counts as a missed speeding car
        // before the car unregisters.
        if(transform.position.z <= TARGET_POINT)
        {
            if(m_driverData.GetSpeed() > 0)
            {
                ProjectAnalyticsHandler.SpeedingCarMissed();
            }

            CarsManager.Instance.UnRegisterCar(this);
        }

        // While the first spawned car is below 51.5 in z and not yet scanned, it becomes the
        // target car and the scan tutorial is checked every frame.
        if(transform.position.z < FORCE_SCAN_POSITION && m_isFirstSpawnedCar && m_canScan)
        {
            GameManager.Instance.SetTargetCar(transform);
            GameManager.Instance.CheckShowScanCarFTUE();
        }

        if(m_driverData.HasIssue())
        {
            if(transform.position.z <= PULL_OVER_FTUE_TRIGGER)
            {
                GameManager.Instance.CheckShowPulloverFTUE();
            }

            if(transform.position.z <= SPIKES_FTUE_TRIGGER)
            {
                GameManager.Instance.CheckShowSpikesFTUE();
            }
        }

        // The flag is cleared so the mission-failed coroutine starts only once.
        if(m_checkIfPassedPlayer && transform.position.z <= m_playerPosition.z - PLAYER_SIZE)
        {
            StartCoroutine(DelayedMissionFailedState());

            m_checkIfPassedPlayer = false;
        }
    }

    private void PullOverEnter()
    {
        // From here the NavMeshAgent, not ForwardUpdate, moves the car to its lane's pull-over
        // point.
        m_skidTrails?.SetActive(true);
        m_agent.enabled = true;

        m_pullOverPoint = PullOverPoints.Instance.GetPullOverPointForLane(CharacterType.AI, m_currentLane);
        m_agent.SetDestination(m_pullOverPoint);

        GameplayEvents.SendCopSceneFinishedEvent();

        GameManager.Instance.SetInteractedCar(this);

        string flavour = GameManager.Instance.GetInteractedCarData().GetPullOverFlavourText();

        EmojisController.Instance.SetInvestigationType(m_driverData.GetAppropriatePunishment());
        EmojisController.Instance.ShowEmoji(flavour);
    }

    private void PullOverUpdate()
    {
        // Arrival is judged against the agent's stopping distance; the car then stops and enters
        // INVESTIGATION, which waits 1.5 s.
        if(Vector3.Distance(m_agent.destination, transform.position) <= m_agent.stoppingDistance)
        {
            m_stateMachine.SetState( States.INVESTIGATION );

            m_currentSpeed = 0f;
            m_agent.isStopped = true;
        }
    }

    private void EscapeEnter()
    {
        // Set true so SwitchLane cannot start a lateral move while the agent drives the escape.
        m_isSwitchingLanes = true;
        m_currentSpeed = 90f;
        string flavour = "Player.CarEscaped";

        GameplayEvents.SendEscapedEvent();
        EmojisController.Instance.ShowEmoji(flavour);
        // Reports the stage as over with the pull-over tool and no success.
        ProjectAnalyticsHandler.SendStageOverEvent(
            ProjectAnalyticsHandler.RewardChoice.NULL, 
            ToolsManager.Tool.PULL_OVER, 
            false, 
            0);

        GameplayEvents.SendCopSceneFinishedEvent();

        CameraManager.Instance.PlayEscapedTargetCamera( transform );
    }

    private void EscapeUpdate()
    {
        if(transform.position.z <= TARGET_POINT)
        {
            CarsManager.Instance.UnRegisterCar(this);
        }
    }

    public void ScanCar()
    {
        // Every call resets the hide timer and keeps the speed UI showing, even after the scan has
        // finished.
        m_hideTimer = 0f;
        if (m_canvasAnimator.GetCurrentAnim() == ANIM_SPEEDTEXTOUTRO || m_canvasAnimator.GetCurrentAnim() == ANIM_SPEEDTEXTACTIVEIDLE )
        {
            m_canvasAnimator.PlayAnimation(ANIM_SPEEDTEXTACTIVEIDLE);
        }
        else if(m_canvasAnimator.GetCurrentAnim() != ANIM_SPEEDTEXTINTRO)
        {
            m_canvasAnimator.PlayAnimation(ANIM_SPEEDTEXTINTRO);
        }
        
        m_hiding = false;
        
        // Scanning makes no progress while the game is paused or once the result is known.
        if (!m_canScan || Mathf.Approximately(Time.timeScale, 0f))
        {
            return;
        }

        m_scanHapticsTimer += Time.unscaledDeltaTime;

        if (!m_hasStartedScanning)
        {
            AutoExtensions.AutoScaleTo(m_speedIdentifier.transform, m_speedIdentifier.gameObject.transform.localScale, Vector3.one, 0.35f, null, null, true);
            m_hasStartedScanning = true;
        }

        m_timeScanning += Time.unscaledDeltaTime;

        // With a scanDuration of 2, half a second of scanning gives a fill of 0.25.
        m_speedFillImage.fillAmount = m_timeScanning / GameplayConfig.Instance.scanDuration;
        
        if (m_timeScanning >= GameplayConfig.Instance.scanDuration)
        {
            int speedLimit = LevelManager.Instance.GetStageSpeedLimit();

            // For example, with a limit of 50, 60 or more is bad, 51 to 59 is medium, and 50 or less
            // passes.
            if (m_currentSpeed >= speedLimit + MAX_SPEED_THRESHOLD)
            {
                Ellavio.PlaySFX(AudioSoundList.Error);
                
                m_speedFillImage.color = m_badSpeedColour;
            }
            else if (m_currentSpeed > speedLimit + MED_SPEED_THRESHOLD)
            {
                Ellavio.PlaySFX(AudioSoundList.Warn);
                
                m_speedFillImage.color = m_medSpeedColour;
            }
            else
            {
                Ellavio.PlaySFX(AudioSoundList.Pass);
            }

            // Clamped so the stored scanning time never exceeds scanDuration.
            m_timeScanning = GameplayConfig.Instance.scanDuration;

            m_speedText.gameObject.SetActive(true);

            m_canScan = false;
            ProjectAnalyticsHandler.CarScanned();

            if(m_isFirstSpawnedCar)
                GameplayEvents.SendHideFTUEEvent();

            Ellavio.TriggerHaptics(KWHaptics.Haptics.HapticsManager.HapticType.MEDIUM);

            if(m_hasRewardVideo)
            {
                m_flatBedReward = StartCoroutine(RewardVideoOfferCO());
            }
        }
        else if (m_scanHapticsTimer > SCANNING_HAPTICS_TICK)
        {
            Ellavio.TriggerHaptics(KWHaptics.Haptics.HapticsManager.HapticType.LIGHT);
            // Subtracting the tick instead of zeroing keeps about one light pulse per 0.1 s of
            // scanning.
            m_scanHapticsTimer -= SCANNING_HAPTICS_TICK;
        }
    }

    private IEnumerator RewardVideoOfferCO()
    {
        // Closing the reward flow ends it early through FlatBedFinished, which also removes this
        // handler.
        GameplayEvents.FlatbedTruckRVFlowClosed += GameplayEvents_FlatbedTruckRVFlowClosed;

        float startPos = transform.position.z;

        CameraManager.Instance.UseRewardVideoVehicleCamera(this.transform);
        GameManager.Instance.SetGameTime(RV_SLOW_TIME, RV_SLOW_TIME_SPEED);

        GameplayEvents.SendFlatbedTruckRewardStart();

        bool travelled = false;
        while(!travelled)
        {
            // Distance is measured in z from where the car was when the scan completed.
            if(Mathf.Abs(startPos - transform.position.z) > RV_TRUCK_MOVEMENT)
            {
                travelled = true;
            }
            yield return null;
        }

        FlatBedFinished();
    }

    private void GameplayEvents_FlatbedTruckRVFlowClosed()
    {
        FlatBedFinished();
    }

    private void FlatBedFinished()
    {
        // Both the early close and the travel loop end here; stopping the stored coroutine stops
        // the travel loop when the flow closes first.
        GameplayEvents.FlatbedTruckRVFlowClosed -= GameplayEvents_FlatbedTruckRVFlowClosed;
        if(m_flatBedReward != null)
        {
            StopCoroutine(m_flatBedReward);
            m_flatBedReward = null;
        }

        GameplayEvents.SendFlatbedTruckRewardEnd();
        
        m_speedFactor = SPEED_FACTOR_AFTER_FLATBED_REWARD_ENDS;
        Car currentCar = this;
        // Follows the chain of cars hit by successive forward raycasts; with an initial speed of
        // 60, each such car moves at 240 whenever nothing is ahead of it.
        while( (currentCar = currentCar.CheckCarInFront()) != null)
        {
            currentCar.m_speedFactor = SPEED_FACTOR_AFTER_FLATBED_REWARD_ENDS;
        }

        // Game time is set back to 1 at the same rate used to slow it.
        GameManager.Instance.SetGameTime(1f, RV_SLOW_TIME_SPEED);

        CameraManager.Instance.UseRotatedCamera();
    }

    private void LerpValueChanged(float time)
    {
        Time.timeScale = time;
    }

    public void PullOver(float xTargetPos)
    {
        m_targetPos = xTargetPos;
        m_stateMachine.SetState( States.PULL_OVER );
    }

    public void Escape()
    {
        // Picks the next lane by ref, then has the agent drive to that lane's x at z -100 while
        // ESCAPE watches for TARGET_POINT.
        m_currentSpeed = 90f;
        m_agent.enabled = true;
        float lanePositionX = CarSpawnPoints.Instance.GetNextSpawnPointPos(ref m_currentLane).x;
        Vector3 target = transform.position;
        target.x = lanePositionX;
        target.z = -100f;
        m_agent.SetDestination(target);
        m_stateMachine.SetState( States.ESCAPE );
    }

    public void DriveOff()
    {
        // The agent heads straight down the current x to z -100; the state machine is left in its
        // current state.
        m_currentSpeed = 10090f;
        m_agent.enabled = true;

        Vector3 target = transform.position;
        target.z = -100f;
        m_agent.SetDestination(target);
    }

    public void Stop()
    {
        m_currentSpeed = 0f;
        m_agent.enabled = false;
        // Clearing m_canMove also stops ForwardUpdate from moving the car.
        m_canMove = false;
    }

    /// <summary>
    /// The NaughtyAttributes button lets this be called from the inspector.
    /// </summary>
    [Button()]
    public void SwitchLane()
    {
        if(m_isSwitchingLanes == false)
        {
            m_isSwitchingLanes = true;

            // GetNextSpawnPointPos advances m_currentLane through its ref argument and returns
            // that lane's position.
            Vector3 spawnPoint = CarSpawnPoints.Instance.GetNextSpawnPointPos(ref m_currentLane);

            Vector3 currentPos = transform.position;
            currentPos.x = spawnPoint.x;

            StartCoroutine( SwitchLaneRoutine(currentPos.x) );
        }
    }

    public void PlayIdle()
    {
        m_animator.PlayAnimation(ANIM_CARIDLE);
    }

    private IEnumerator SwitchLaneRoutine( float targetX )
    {
        const float animationSpeed = 2f;

        float currentX = transform.position.x;

        float timer = 0f;

        // Moving toward lower x plays the right-hand animation; otherwise the left one plays.
        string animationName = ( currentX - targetX > 0f ) ? ANIM_SWITCHLANERIGHT : ANIM_SWITCHLANELEFT;

        m_animator.SetAnimatorSpeed(animationSpeed);
        m_animator.PlayAnimation(animationName, () =>
        {
            m_animator.SetAnimatorSpeed(1f);
            m_animator.PlayAnimation(ANIM_CARIDLE);
        });

        // The timer grows 2 per second, so the lane change takes about 0.5 s, lerping x from the
        // starting value while z keeps its own motion.
        while (timer < 1f)
        {
            timer += Time.deltaTime * animationSpeed;
            float newX = Mathf.Lerp(currentX, targetX, timer);
            Vector3 newPos = transform.position;
            newPos.x = newX;
            transform.position = newPos;

            yield return null;
        }

        m_isSwitchingLanes = false;
    }

    private void OnTriggerEnter(Collider other)
    {
        // Hitting a trigger tagged Spikes plays feedback and switches the car to SPIKED.
        if(other.CompareTag("Spikes"))
        {
            Debug.Log("地刺");

            Ellavio.PlaySFX(AudioSoundList.Trap);

            Ellavio.TriggerHaptics(KWHaptics.Haptics.HapticsManager.HapticType.HEAVY);
            m_stateMachine.SetState(States.SPIKED);
        }
    }

    /// <summary>
    /// Makes the collider solid and the rigidbody dynamic, then applies an impulse of crashForce at
    /// forcePos that points from forcePos toward the car, so the car is pushed away from the
    /// impact.
    /// </summary>
    public void SetCollided(Vector3 forcePos)
    {
        m_stateMachine.SetState(States.COLLIDED);
        m_collider.isTrigger = false;
        m_rigidbody.isKinematic = false;
        m_currentSpeed = 0;
        float crashForce = GameplayConfig.Instance.crashForce;
        Vector3 force = transform.position - forcePos;
        force = force.normalized * crashForce;
        m_rigidbody.AddForceAtPosition(force, forcePos, ForceMode.Impulse);
    }
}
