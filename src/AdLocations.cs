/// <summary>
/// Gives each ad placement a string key, held in public static fields that other code reads by
/// name.
/// </summary>
public static class AdLocations
{
    public static string GAME_OVER = "claimEarnings";

    public static string STAGE_FAIL = "failStage";

    public static string STAGE_COMPLETE = "completeStage";

    public static string FREE_CAR_PART = "upgradeUnlock";

    public static string FLATBED_TRUCK_UNLOCK = "flatbedTruckUnlock";
}
