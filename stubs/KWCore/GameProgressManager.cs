// Stand-in for the studio framework (KWGameplay.GameProgressManager): the player's level and stage, saved through Ellavio. Written from the game's calls.
using KWCore.Utils;

namespace KWGameplay
{
	public class GameProgressManager : MonoSingleton<GameProgressManager>
	{
		private const string KEY_LEVEL = "CURRENT_LEVEL";
		private const string KEY_STAGE = "CURRENT_STAGE";

		public static int CurrentLevel => Ellavio.GetInt(KEY_LEVEL);

		public static int CurrentStage => Ellavio.GetInt(KEY_STAGE);

		protected override void Init()
		{
		}

		public void OverrideStage(int stage)
		{
			Ellavio.SetInt(KEY_STAGE, stage);
		}

		/// <summary>
		/// A stage's play begins; level and stage change only when it completes.
		/// </summary>
		public void StartStage()
		{
		}

		/// <summary>
		/// Moves to the next stage; past the last of stageCount, to stage 0 of the next level. The
		/// second value (the game passes -1) is not used.
		/// </summary>
		public void CompleteStage(int stageCount, int unusedValue)
		{
			int stage = CurrentStage + 1;
			if (stage >= stageCount)
			{
				stage = 0;
				Ellavio.SetInt(KEY_LEVEL, CurrentLevel + 1);
			}
			Ellavio.SetInt(KEY_STAGE, stage);
		}
	}
}
