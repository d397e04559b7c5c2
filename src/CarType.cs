/// <summary>
/// Three car kinds, GENERIC, SPORTS and TRUCK, with int values 0 to 2.
/// </summary>
public enum CarType
{
	GENERIC,
	SPORTS,
	TRUCK
}
