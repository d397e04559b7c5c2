/// <summary>
/// Ad placement ids of the publisher SDK, read through Singleton&lt;Const&gt;. Index 0 is the splash
/// ad at start-up, index 4 the rewarded video of an upgrade.
/// </summary>
public class Const
{
	public string[] AdList = new string[]
	{
		"splash",
		"interstitial",
		"banner",
		"reward",
		"upgradeReward"
	};
}
