/// <summary>
/// Chooses whose pull-over point PullOverPoints returns: the player's or an AI car's.
/// </summary>
public enum CharacterType
{
	AI,
	PLAYER
}
