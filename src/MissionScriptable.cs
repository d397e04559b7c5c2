/*
 * Data asset pairing a mission type with the text shown for it.
 */
using UnityEngine;

[CreateAssetMenu (fileName = "MissionScriptable", menuName = "MissionScriptable", order = 1)]
public class MissionScriptable : ScriptableObject
{
    public MissionType missionType;
    public string missionText;
}
