/*
 * An asset holding one Level, made from the editor's Create menu.
 */
using UnityEngine;

[CreateAssetMenu (fileName = "LevelDataScriptable", menuName = "LevelDataScriptable", order = 1)]
public class LevelDataScriptable : ScriptableObject
{
	public Level level;
}
