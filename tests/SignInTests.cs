using Host;
using Xunit;

namespace Game.Tests
{
	/// <summary>Job 22: sign-in through the game's LyAccount binding and the native stand-in.</summary>
	public class SignInTests
	{
		/// <summary>A login type reaches the success listener with the stand-in's token and openId, again on a second login; an empty one the fail listener.</summary>
		[Theory]
		[InlineData("login wechat", "login: supported=true", "login ok: time=", " token=token-wechat openId=openid-wechat")]
		[InlineData("login", "login: supported=false", "login failed: login type not supported", "login failed: login type not supported")]
		public void Login_AnswersThroughTheListeners(string command, string supported, string starts, string ends)
		{
			GameSession s = Play.Start();
			int from = s.Output.Count;
			s.Input(command, command);

			string[] lines = s.Since(from);
			Assert.Equal(4, lines.Length);
			for (int i = 0; i < 4; i += 2)
			{
				Assert.Equal(supported, lines[i]);
				Assert.StartsWith(starts, lines[i + 1]);
				Assert.EndsWith(ends, lines[i + 1]);
			}
		}
	}
}
