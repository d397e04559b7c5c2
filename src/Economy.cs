/// <summary>
/// Stage payouts, from the shipped settings' stage reward.
/// </summary>
public static class Economy
{
	/// <summary>
	/// A wanted car pays double; a reduced payout is halved. For example, a reward of 100 gives
	/// 200 for a wanted car, 50 reduced, and 100 for both.
	/// </summary>
	public static long GetMoneyEarnedPerStage(bool wanted, bool reduced)
	{
		long money = KWCore.Umbrella.GameSettings.GetGameSettings().gameplaySettings.stageReward;

		if (wanted)
		{
			money *= 2;
		}

		if (reduced)
		{
			money /= 2;
		}

		return money;
	}
}
