/// <summary>
/// Three rating grades, with underlying values 0 to 2 in declared order.
/// </summary>
public enum RatingTypes
{
	BAD,
	MEDIUM,
	GOOD
}
