/*
 * Data asset with the coin rewards for letting a driver go, fining them, or arresting them.
 */
using UnityEngine;

[CreateAssetMenu (fileName = "ProgressSettingsScriptable", menuName = "ProgressSettingsScriptable", order = 1)]
public class ProgressSettingsScriptable : ScriptableObject
{
    [Header("Coin Rewards")] 
    public int letGoReward;
    public int finedReward;
    public int arrestedReward;
}
