using System;
using System.Linq;
using Host;
using Xunit;

// The game and its stand-ins keep static state (as Unity does), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>
	/// Builds the host's scene (fresh save folder, fixed seed) and drives it with the host's own typed input.
	/// </summary>
	internal static class Play
	{
		private static GameSession s_last;

		/// <summary>The last session ends with the test run (the next one ends it otherwise).</summary>
		static Play()
		{
			AppDomain.CurrentDomain.ProcessExit += (sender, e) => s_last?.End();
		}

		/// <summary>A fresh game; setup runs before the scene wakes (saved values, scene data).</summary>
		public static GameSession Start(Action<GameSession> setup = null, string saveFolder = null)
		{
			s_last = GameSession.Start(1, saveFolder, setup);
			return s_last;
		}

		/// <summary>A save where the officer was chosen and the player is on that level.</summary>
		public static GameSession OnLevel(int level, Action<GameSession> setup = null, string saveFolder = null)
		{
			return Start(s =>
			{
				CharacterSelectionManager.Instance.SelectCharacter(CharacterSelectionOfficer.OfficerType.MALE);
				Ellavio.SetInt("CURRENT_LEVEL", level);
				setup?.Invoke(s);
			}, saveFolder);
		}

		public static GameSession Input(this GameSession session, params string[] commands)
		{
			foreach (string command in commands)
			{
				session.Run(command);
			}
			return session;
		}

		/// <summary>Types "wait 0.05" until the condition holds, at most maxSeconds; false if it never did.</summary>
		public static bool WaitUntil(this GameSession session, Func<bool> condition, float maxSeconds = 10f)
		{
			for (float waited = 0f; !condition(); waited += 0.05f)
			{
				if (waited >= maxSeconds)
				{
					return false;
				}
				session.Run("wait 0.05");
			}
			return true;
		}

		/// <summary>Output lines printed from index 'from' on.</summary>
		public static string[] Since(this GameSession session, int from)
		{
			return session.Output.Skip(from).ToArray();
		}

		public static bool Printed(this GameSession session, string line, int from = 0)
		{
			return session.Since(from).Contains(line);
		}

		public static GameStates State(this GameSession session)
		{
			return GameStateController.Instance.GetCurrentState();
		}
	}
}
