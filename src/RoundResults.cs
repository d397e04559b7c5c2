/// <summary>
/// How a round ended; NONE is 0, so unset fields read NONE.
/// </summary>
public enum RoundResults
{
	NONE,
	PULLED_OVER,
	SPIKED,
	CRASHED_INTO,
	ESCAPED
}
