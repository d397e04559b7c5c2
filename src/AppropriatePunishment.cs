/// <summary>
/// The verdict a driver's details call for; NONE, being zero, is the default.
/// </summary>
public enum AppropriatePunishment
{
	NONE,
	LET_GO,
	FINE,
	ARREST
}
