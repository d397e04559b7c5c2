// The start: dotnet run --project host [-- --seed N --save DIR], then one command a line on stdin.
using System;
using System.Globalization;

namespace Host
{
	public static class Program
	{
		/// <summary>
		/// An unrecognised argument prints the usage and returns 2. So does "--seed" without a
		/// following integer, as in "--seed x", which falls through to the usage branch.
		/// </summary>
		public static int Main(string[] args)
		{
			int seed = 1;
			string save = null;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--seed" && i + 1 < args.Length && int.TryParse(args[i + 1], NumberStyles.Integer, CultureInfo.InvariantCulture, out int value))
				{
					seed = value;
					i++;
				}
				else if (args[i] == "--save" && i + 1 < args.Length)
				{
					// The next argument is taken as the folder exactly as given.
					save = args[++i];
				}
				else
				{
					Console.Error.WriteLine("usage: dotnet run --project host [-- --seed N --save DIR]");
					return 2;
				}
			}

			// UTF-8 output lets the ¥ in rating lines print.
			Console.OutputEncoding = System.Text.Encoding.UTF8;
			GameSession session = GameSession.Start(seed, save, null, Console.WriteLine);
			string line;
			// The loop stops on the quit command or at end of input.
			while (!session.HasQuit && (line = Console.ReadLine()) != null)
			{
				session.Run(line);
			}
			// End deletes the save folder only when the session created it itself.
			session.End();
			return 0;
		}
	}
}
