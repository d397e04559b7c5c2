/*
 * Data asset with the same speed, display text, flavour text and punishment fields as
 * DriverAttribute and the same default texts, all as public fields that can be edited in the
 * inspector.
 */
using UnityEngine;

[CreateAssetMenu (fileName = "TargetDriverAttributeOverrides", menuName = "TargetDriverAttributeOverrides", order = 1)]
public class TargetDriverAttributeOverrides : ScriptableObject
{
    public int speed;
    [Header("Driver Information")]
    public DisplayText[] driverInformations;

    [Header("Laptop Flavour Text")]
    public string letGoText = "Oh no! You let the crook go!";
    public string finedText = "Fined";
    public string arrestedText = "Arrested";

    public string highwayFlavourTextPullover;
    public string highwayFlavourTextSpike;

    [Header("Scoring")]
    public AppropriatePunishment appropriatePunishment;
}
