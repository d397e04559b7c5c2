/*
 * Runs the roadside approach minigame after a car is pulled over, from a yell-only first phase to
 * the criminal leaving the car and then a rated resolution. A game-state event resets the buttons
 * and rolls a random yell count on APPROACHING_CAR, and removes the spawned criminal on the listed
 * later states. Each yell lowers that count. At zero in the inside-car phase, StartNextPhase is
 * scheduled: it spawns the criminal, then either walks it toward the camera for a violent driver
 * or rolls a new yell count for surrender. Stun, arrest and a finished walk all end in
 * DoResolution, which pays out, advances level progress and reports the round complete after the
 * feedback animation.
 */
using KWCore.Utils;
using UnityEngine;
using UnityEngine.UI;

public class ApproachingCarUI : MonoBehaviour
{
    private enum Phase
    {
        CRIMINAL_INSIDE_CAR = 0,
        CRIMINAL_OUTSIDE_CAR = 1,
    }

    private const string ANIM_FEEDBACK = "Feedback";
    private const string ANIM_IDLE = "Idle";

    private const int MIN_YELLS_TO_NEXT_PHASE = 1;
    private const int MAX_YELLS_TO_NEXT_PHASE = 3;
    /// <summary>
    /// Seconds, counted in real time by DelayRealTime, between the last inside-car yell and the
    /// criminal appearing.
    /// </summary>
    private const float NEXT_PHASE_START_DELAY = 1.5f;
    private const float TIME_TO_REACH_COP = 6f;
    private const float CRIMINAL_YELL_ANSWER_DELAY = 1f;

    /// <summary>
    /// Distance in world units in front of the camera where a violent criminal's walk ends.
    /// </summary>
    private const float CRIMINAL_WALK_DISTANCE_FROM_CAMERA = 2f;

    /// <summary>
    /// Local offset on the pulled-over car, turned into world space with TransformPoint, so the
    /// criminal appears 2.5 units along the car's own x axis whichever way the car faces.
    /// </summary>
    private readonly Vector3 CRIMINAL_SPAWN_OFFSET_FROM_CAR = new Vector3(2.5f, 0, 0);
    
    [SerializeField] private Taser m_tasser;

    [SerializeField] private Button m_yellButton;
    [SerializeField] private Button m_fireButton;
    [SerializeField] private Button m_stunButton;
    [SerializeField] private Button m_arrestButton;
    [SerializeField] private GameObject m_correctAnswer;
    [SerializeField] private Text m_correctAnswerDisplayText;
    [SerializeField] private GameObject m_badAnswer;
    [SerializeField] private Text m_badAnswerDisplayText;
    [SerializeField] private GameObject m_highlight;
    [SerializeField] private KWCore.UI.UIAnimator m_feedbackAnimator;
    [SerializeField] private SpeechBubblesSpawner m_copSpeechBubbleSpawner;
    [SerializeField] private SpeechBubblesSpawner m_criminalSpeechBubbleSpawner;

    [SerializeField] private Text m_score;

    /// <summary>
    /// Decides whether the round is reported under the TIMED_BUFF tool instead of APPROACHING.
    /// </summary>
    private bool m_tazerUsed;
    /// <summary>
    /// Yells left before the current phase moves on; rolled on entering the minigame and again for
    /// a non-violent criminal.
    /// </summary>
    private int m_yellTimesLeft;
    private Phase m_currentPhase;
    private CriminalController m_criminal;

    private void Awake()
    {
        // Subscribed in Awake and removed in OnDestroy, so the handler also runs while this object
        // is inactive.
        GameplayEvents.GameStateChangedEvent += Gameplay_State;
    }

    private void OnDestroy()
    {
        GameplayEvents.GameStateChangedEvent -= Gameplay_State;
    }

    private void Gameplay_State(GameStates state)
    {
        // Resets all per-round state, so a repeated approach starts from the yell-only layout with
        // stun, arrest, fire and the taser hidden.
        if (state == GameStates.APPROACHING_CAR)
        {
            m_currentPhase = Phase.CRIMINAL_INSIDE_CAR;
            m_stunButton.gameObject.SetActive(false);
            m_arrestButton.gameObject.SetActive(false);
            m_tasser.gameObject.SetActive(false);
            m_fireButton.gameObject.SetActive(false);
            m_yellButton.gameObject.SetActive(true);
            m_yellButton.interactable = true;
            // The int Random.Range excludes its upper bound, so adding 1 makes MAX inclusive: 1, 2
            // or 3 yells.
            m_yellTimesLeft = Random.Range(MIN_YELLS_TO_NEXT_PHASE, MAX_YELLS_TO_NEXT_PHASE + 1);
            m_tazerUsed = false;
            m_arrestButton.interactable = true;
            m_correctAnswer.SetActive(false);
            m_badAnswer.SetActive(false);
            CarUpgradeController.Current.gameObject.SetActive(false);
        }
        else if (state == GameStates.COP_SCENE || state == GameStates.MISSION_INTRO || state == GameStates.SHOP || state == GameStates.LEVEL_COMPLETE)
        {
            CarUpgradeController.Current.gameObject.SetActive(true);
            m_highlight.SetActive(false);
            // Unity's bool check is false both when no criminal was spawned and when it is already
            // destroyed.
            if (m_criminal)
            {
                Destroy(m_criminal.gameObject);
            }
        }
    }

    public void YellButtonPressed()
    {
        Ellavio.PlayOneShotSFX(KWCore.Umbrella.Audio.AudioSoundList.Button, 1f, 2);
        string copSpeech = "";
        // The reply is drawn first and set to null on the yell that ends a phase, so that yell
        // gets no answer.
        string criminalSpeech = KWCore.Utils.MonoSingleton<SpeechPool>.Instance.GetCriminalYellSpeech();
        // Decremented before the phase check: with a count of 2, the first press leaves 1 and the
        // second reaches 0.
        m_yellTimesLeft--;
        if (m_currentPhase == Phase.CRIMINAL_INSIDE_CAR)
        {
            copSpeech = KWCore.Utils.MonoSingleton<SpeechPool>.Instance.GetCopYellSpeech();
            if (m_yellTimesLeft == 0)
            {
                // Yells during the delay push the count below zero, so only the press that lands
                // exactly on 0 schedules StartNextPhase.
                StartCoroutine(PrilaLia.CoroutineUtils.DelayRealTime(NEXT_PHASE_START_DELAY, StartNextPhase));
                criminalSpeech = null;
            }
        }
        else if (m_currentPhase == Phase.CRIMINAL_OUTSIDE_CAR)
        {
            copSpeech = KWCore.Utils.MonoSingleton<SpeechPool>.Instance.GetCopYellSurrenderSpeech();
            if (m_yellTimesLeft == 0)
            {
                // Surrender ends the yelling, leaving arrest as the only action.
                m_yellButton.interactable = false;
                m_arrestButton.gameObject.SetActive(true);
                m_yellButton.gameObject.SetActive(false);
                m_stunButton.gameObject.SetActive(false);
                m_criminal.PlaySurrender();
                criminalSpeech = null;
            }
        }
        
        m_copSpeechBubbleSpawner.PushSpeech(copSpeech);
        // Skipped when the reply was cleared on a phase-ending yell or came back empty.
        if (!string.IsNullOrEmpty(criminalSpeech))
        {
            m_criminalSpeechBubbleSpawner.PushSpeechDelayed(criminalSpeech, CRIMINAL_YELL_ANSWER_DELAY);
        }
    }

    public void StunButtonPressed()
    {
        Ellavio.PlaySFX(KWCore.Umbrella.Audio.AudioSoundList.ElectricShock, 0, true);
        
        m_tasser.gameObject.SetActive(true);
        // Resolution waits on two callbacks in turn: the taser attack ends, then the criminal's
        // stun animation.
        m_tasser.Attack(m_criminal.transform, () => m_criminal.PlayStun(DoTaserResolution));

        m_tazerUsed = true;
    }
    
    private void DoTaserResolution()
    {
        // Stunning a violent driver rates GOOD; a non-violent one rates MEDIUM, which also lowers
        // the reward.
        if (KWCore.Utils.MonoSingleton<GameManager>.Instance.GetInteractedCarData().violent)
        {
            DoResolution(RatingTypes.GOOD);
        }
        else
        {
            DoResolution(RatingTypes.MEDIUM);
        }
        
        m_tasser.gameObject.SetActive(false);
    }

    public void ArrestButtonPressed()
    {
        Ellavio.PlaySFX(KWCore.Umbrella.Audio.AudioSoundList.Detention, 0, true);
        // Blocks a second press while the arrest plays, so the resolution runs once.
        m_arrestButton.interactable = false;
        m_criminal.PlayArrest();
        Ellavio.GetLocalisedText("ApproachingMinigame.GoodFeedback");
        DoResolution(RatingTypes.GOOD);
    }
    
    private void StartNextPhase()
    {
        // Moves from CRIMINAL_INSIDE_CAR (0) to CRIMINAL_OUTSIDE_CAR (1), so the enum order
        // matters.
        m_currentPhase++;
        m_fireButton.gameObject.SetActive(false);
        m_stunButton.gameObject.SetActive(true);
        // Must come before the branch below, which uses m_criminal.
        SpawnCriminal();
        if (KWCore.Utils.MonoSingleton<GameManager>.Instance.GetInteractedCarData().violent)
        {
            // Point 2 units ahead of the camera, with the height taken from the criminal so it
            // walks level.
            Vector3 walkTarget = Camera.main.transform.position + CRIMINAL_WALK_DISTANCE_FROM_CAMERA * Camera.main.transform.forward;
            walkTarget.y = m_criminal.transform.position.y;
            // If the 6-second walk completes, WalkingToFinished rates the round BAD.
            m_criminal.PlayWalkTo(walkTarget, TIME_TO_REACH_COP, WalkingToFinished);
        }
        else
        {
            // A non-violent criminal needs another 1 to 3 yells, counted in YellButtonPressed's
            // outside-car branch.
            m_yellTimesLeft = Random.Range(MIN_YELLS_TO_NEXT_PHASE, MAX_YELLS_TO_NEXT_PHASE + 1);
            m_criminal.PlayDisarm();
        }
    }

    private void WalkingToFinished()
    {
        DoResolution(RatingTypes.BAD);
    }

    private void SpawnCriminal()
    {
        DriverAttribute d = KWCore.Utils.MonoSingleton<GameManager>.Instance.GetInteractedCarData();
        // A prefab set on the driver wins; without one, a random prefab comes from CriminalPool.
        GameObject criminalGo = Instantiate(d.driverPrefab ? d.driverPrefab : KWCore.Utils.MonoSingleton<CriminalPool>.Instance.GetRandomCriminalPrefab());
        m_criminal = criminalGo.GetComponent<CriminalController>();
        Vector3 targetPosition = KWCore.Utils.MonoSingleton<GameManager>.Instance.GetCurrentCarPullingOver().transform.TransformPoint(CRIMINAL_SPAWN_OFFSET_FROM_CAR);
        targetPosition.y = -0.3f; // this is a magic number as when setting the criminal this is the value that keeps them on the ground.
        // The look target is at the criminal's height, so LookAt only turns it about the vertical
        // axis.
        Vector3 lookTarget = Camera.main.transform.position;
        lookTarget.y = targetPosition.y;
        m_criminal.transform.localScale = Vector3.one * 0.2f;
        m_criminal.transform.position = targetPosition;
        m_criminal.transform.LookAt(lookTarget);
    }
    
    private void DoResolution(RatingTypes resolution)
    {
        string resolutionKey = "<undefined>";
        bool reducedReward = false;
        switch (resolution)
        {
            case RatingTypes.BAD: resolutionKey = "ApproachingMinigame.BadFeedback"; break;
            // MEDIUM is the only rating that asks Economy for a reduced payout.
            case RatingTypes.MEDIUM: resolutionKey = "ApproachingMinigame.MediumFeedback";reducedReward = true; break;
            case RatingTypes.GOOD: resolutionKey = "ApproachingMinigame.GoodFeedback"; break;
        }

        string localisedResolutionString = Ellavio.GetLocalisedText(resolutionKey);

        StageScriptable stageScriptable = KWCore.Utils.MonoSingleton<LevelManager>.Instance.GetCurrentStageData();
        DriverAttribute driverAttribute = KWCore.Utils.MonoSingleton<GameManager>.Instance.GetInteractedCarData();
        // Wanted only when the stage targets a non-generic type and this driver is flagged as the
        // target vehicle.
        bool carWanted = stageScriptable.targetVehicleType != CarType.GENERIC && driverAttribute.targetVehicle;
        long moneyEarned = Economy.GetMoneyEarnedPerStage(carWanted, reducedReward);

        // BAD earns no money and no progress, though the amount is still computed.
        if (resolution != RatingTypes.BAD)
        {
            m_score.text = "¥" + moneyEarned;
            KWCore.Utils.MonoSingleton<GameManager>.Instance.IncrementMoneyEarned(moneyEarned);
            // Adds one stage's share of the level; with 4 stages, 1/4 = 0.25 per good or medium
            // stage.
            float progressAmount = 1f / KWCore.Utils.MonoSingleton<LevelManager>.Instance.GetCurrentLevel().stages.Length;
            KWCore.Utils.MonoSingleton<LevelManager>.Instance.IncrementProgress(progressAmount);    
        }

        // The round is reported complete only after the feedback animation ends, once the panels
        // are hidden and the animator is back to idle.
        m_feedbackAnimator.PlayAnimation(ANIM_FEEDBACK, () =>
        {
            m_correctAnswer.SetActive(false);
            m_badAnswer.SetActive(false);
            m_feedbackAnimator.PlayAnimation(ANIM_IDLE);

            ToolsManager.Tool toolToComplete = m_tazerUsed ? ToolsManager.Tool.TIMED_BUFF : ToolsManager.Tool.APPROACHING;
            // Success is passed as true for any rating other than BAD.
            KWCore.Utils.MonoSingleton<GameStateController>.Instance.SetRoundComplete(toolToComplete, resolution != RatingTypes.BAD);
        });

        m_highlight.SetActive(true);
        m_correctAnswerDisplayText.text = localisedResolutionString;
        m_badAnswerDisplayText.text = localisedResolutionString;
        
        m_correctAnswer.SetActive(resolution != RatingTypes.BAD);
        m_badAnswer.SetActive(resolution == RatingTypes.BAD);
    }    
}
