/// <summary>
/// Converts a RoundResults name to lowercase text, with underscores replaced by spaces.
/// </summary>
public class LevelCompleteTextGenerator 
{
	public string ConvertActionToString(RoundResults action)
	{
		return action.ToString().ToLower().Replace('_', ' ');
	}
}
