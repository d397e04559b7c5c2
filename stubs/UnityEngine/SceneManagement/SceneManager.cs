// Stand-in for the Unity engine: SceneManager (a load is handed to the host's scene loader). Not Unity's code; written from the game's calls.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single = 0,
		Additive = 1
	}

	/// <summary>
	/// LoadScene records the request; the engine loop finishes it at the start of the next frame, as
	/// Unity finishes a load then (EngineLoop.SceneLoader).
	/// </summary>
	public static class SceneManager
	{
		private static readonly List<KeyValuePair<string, LoadSceneMode>> s_requested = new List<KeyValuePair<string, LoadSceneMode>>();

		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			s_requested.Add(new KeyValuePair<string, LoadSceneMode>(sceneName, mode));
		}

		internal static KeyValuePair<string, LoadSceneMode>[] TakeRequests()
		{
			KeyValuePair<string, LoadSceneMode>[] requests = s_requested.ToArray();
			s_requested.Clear();
			return requests;
		}

		internal static void ResetState()
		{
			s_requested.Clear();
		}
	}
}
