/*
 * Data asset for one driver and their car: speed, display texts, flavour texts, punishment and
 * behavior flags. For a driver flagged as the target vehicle, most getters return the value from
 * DriverAttributeOverrideManager instead of the asset's own field. GetDriverInformationsStrings
 * localises the display keys and fills the speed into the two speed-limit messages.
 */
using KWCore.Utils;
using UnityEngine;
using UnityEngine.Serialization;

[CreateAssetMenu (fileName = "DriverAttribute", menuName = "DriverAttribute", order = 1)]
public class DriverAttribute : ScriptableObject
{
    /// <summary>
    /// Localisation keys whose text takes the driver's speed as a format argument.
    /// </summary>
    private const string MPH_ABOVE = "DriverAttribute.AboveSpeedLimit";
    private const string MPH_BELOW = "DriverAttribute.BelowSpeedLimit";

    [SerializeField] private string carName = "fill_this_in";
    public Sprite sprite = null;
    public GameObject driverPrefab = null;
    /// <summary>
    /// Read through GetSpeed; not used for target vehicles.
    /// </summary>
    [SerializeField]private int speed = 0;

    [Header("Driver Information")]
    public DisplayText[] driverInformations;

    [Header("Laptop Flavour Text")]
    [SerializeField] public string letGoText = "Oh no! You let the crook go!";
    [SerializeField] public string finedText = "Fined";
    [SerializeField] public string arrestedText = "Arrested";

    [SerializeField] public string highwayFlavourTextPullover;
    [SerializeField] public string highwayFlavourTextSpike;

    [Header("Scoring")]
    [FormerlySerializedAs("investigationType")]
    [SerializeField] private AppropriatePunishment appropriatePunishment;
    public bool dangerousItemInCar = false;
    public bool targetVehicle = false;
    public bool criminal = false;
    /// <summary>
    /// ApproachingCarUI reads this: a violent driver walks toward the cop instead of surrendering.
    /// </summary>
    public bool violent = false;
    
    [Header("If null, a random car model will be used")]
    public GameObject carModel;

    public int GetSpeed()
    {
        if (targetVehicle)
        {
            return MonoSingleton<DriverAttributeOverrideManager>.Instance.GetSpeedOverride();
        }
        
        return speed;
    }
    
    public string GetSpikeFlavourText()
    {
        if (targetVehicle)
        {
            return MonoSingleton<DriverAttributeOverrideManager>.Instance.GetSpikeOverride();
        }
        
        return highwayFlavourTextSpike;
    }
    
    public string GetPullOverFlavourText()
    {
        if (targetVehicle)
        {
            return MonoSingleton<DriverAttributeOverrideManager>.Instance.GetPullOverOverride();
        }
        
        return highwayFlavourTextPullover;
    }

    public string GetArrestText()
    {
        if (targetVehicle)
        {
            return MonoSingleton<DriverAttributeOverrideManager>.Instance.GetArrestOverride();
        }

        return arrestedText;
    }
    
    public string GetLetGoText()
    {
        if (targetVehicle)
        {
            return MonoSingleton<DriverAttributeOverrideManager>.Instance.GetLetGoOverride();
        }

        return letGoText;
    }
    
    public string GetFinedText()
    {
        if (targetVehicle)
        {
            return MonoSingleton<DriverAttributeOverrideManager>.Instance.GetFineOverride();
        }

        return finedText;
    }

    /// <summary>
    /// Sets only the asset field; a target vehicle still reads its punishment from the override
    /// manager.
    /// </summary>
    public void OverrideAppropriatePunishment(AppropriatePunishment punishment)
    {
        appropriatePunishment = punishment;
    }

    public AppropriatePunishment GetAppropriatePunishment()
    {
        if (targetVehicle)
        {
            return MonoSingleton<DriverAttributeOverrideManager>.Instance.GetPunishmentOverride();
        }
        
        return appropriatePunishment;
    }

    public DisplayText[] GetDriverDisplayText()
    {
        // For a non-target driver, the asset's own array is returned, not a copy.
        DisplayText[] displayTexts = driverInformations;
        if (targetVehicle)
        {
            displayTexts = MonoSingleton<DriverAttributeOverrideManager>.Instance.GetDriverInformationsOverrides();
        }

        return displayTexts;
    }
    
    public string[] GetDriverInformationsStrings()
    {
        DisplayText[] displayTexts = GetDriverDisplayText();
        string[] informations = new string[displayTexts.Length];

        for (int i = 0; i < displayTexts.Length; i++)
        {
            string key = displayTexts[i].text;
            // Keys are localised one by one, so the output keeps the same order and length as the
            // display texts.
            string localised = Ellavio.GetLocalisedText(key);

            if (key == MPH_ABOVE || key == MPH_BELOW)
            {
                // The absolute value is used, so a speed of -12 shows as 12; the key itself says
                // above or below.
                int speedAbsolute = Mathf.Abs(GetSpeed());
                informations[i] = string.Format(localised, speedAbsolute);
            }
            else
            {
                informations[i] = localised;
            }
        }

        return informations;
    }
    
    public GameObject GetCar()
    {
        // A model set on the asset wins; otherwise CarPool picks one, told whether this is the
        // target vehicle.
        if (carModel != null)
        {
            return carModel;
        }

        return MonoSingleton<CarPool>.Instance.GetCar(targetVehicle);
    }

    public bool HasIssue()
    {
        // Reads the asset field directly, so a target-vehicle override doesn't change the result.
        if (appropriatePunishment == AppropriatePunishment.FINE || appropriatePunishment == AppropriatePunishment.ARREST)
        {
            return true;
        }

        return false;
    }
}
