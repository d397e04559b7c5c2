/*
 * Data asset for one stage: its id and name, the vehicle type it targets, its drivers, car spawn
 * speed and which tutorial prompts to show.
 */
using NaughtyAttributes;
using UnityEngine;

[CreateAssetMenu (fileName = "RoundScriptable", menuName = "RoundScriptable", order = 1)]
public class StageScriptable : ScriptableObject
{
    public string clientID;
    public string stageName;
    /// <summary>
    /// GENERIC means no wanted car, so ApproachingCarUI never pays the wanted-car reward on this
    /// stage.
    /// </summary>
    public CarType targetVehicleType = CarType.GENERIC;
    [SerializeField] private DriverAttribute[] drivers;
    [ReadOnly]public float carSpawnSpeed = 0.5f;

    [Header("FTUE")]
    public bool showScannerFTUE = false;
    public bool showPulloverFTUE = false;
    public bool showSpikesFTUE = false;

    public DriverAttribute[] GetDrivers()
    {
        return drivers;
    }
}
