// Stand-in for the Unity engine: SceneManager (records the scene asked for; nothing is loaded). Not Unity's code; written from the game's calls.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single = 0,
		Additive = 1
	}

	public struct Scene
	{
		internal string m_name;

		public string name => m_name ?? "";
	}

	/// <summary>
	/// LoadScene only records the name (Single mode makes it the active scene); sceneLoaded is raised for
	/// it at the start of the next frame, as Unity finishes a load then. Objects are the host's to build.
	/// </summary>
	public static class SceneManager
	{
		private static string s_active = "";
		private static readonly List<KeyValuePair<string, LoadSceneMode>> s_requested = new List<KeyValuePair<string, LoadSceneMode>>();

		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			if (mode == LoadSceneMode.Single)
				s_active = sceneName;
			s_requested.Add(new KeyValuePair<string, LoadSceneMode>(sceneName, mode));
		}

		internal static void RaiseLoaded()
		{
			if (s_requested.Count == 0)
				return;
			KeyValuePair<string, LoadSceneMode>[] done = s_requested.ToArray();
			s_requested.Clear();
			foreach (KeyValuePair<string, LoadSceneMode> r in done)
				sceneLoaded?.Invoke(new Scene { m_name = r.Key }, r.Value);
		}

		internal static void ResetState()
		{
			s_active = "";
			s_requested.Clear();
			sceneLoaded = null;
		}
	}
}
