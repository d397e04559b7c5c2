// Stand-in for the Unity engine: Time, Debug, Application, Gizmos, Resources, ScriptableObject. Not Unity's code; written from the game's calls.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	/// <summary>Frame time: deltaTime is FrameTime x timeScale, unscaledDeltaTime is FrameTime.</summary>
	public static class Time
	{
		internal static double s_time;
		internal static double s_unscaledTime;
		private static float s_timeScale = 1f;
		private static float s_deltaTime;
		private static float s_unscaledDeltaTime;
		private static int s_frameCount;

		public static float deltaTime => s_deltaTime;
		public static float unscaledDeltaTime => s_unscaledDeltaTime;
		public static int frameCount => s_frameCount;

		public static float timeScale
		{
			get { return s_timeScale; }
			set { s_timeScale = Math.Max(0f, value); }
		}

		internal static void BeginFrame()
		{
			s_frameCount++;
			s_unscaledDeltaTime = EngineLoop.FrameTime;
			s_deltaTime = EngineLoop.FrameTime * s_timeScale;
			s_time += s_deltaTime;
			s_unscaledTime += s_unscaledDeltaTime;
		}

		internal static void ResetState()
		{
			s_time = s_unscaledTime = 0;
			s_timeScale = 1f;
			s_deltaTime = s_unscaledDeltaTime = 0f;
			s_frameCount = 0;
		}
	}

	/// <summary>Prints through EngineLoop.Output: messages as they are, errors with a prefix.</summary>
	public static class Debug
	{
		public static void Log(object message) => EngineLoop.Print(Text(message));
		public static void LogError(object message) => EngineLoop.Print("error: " + Text(message));

		private static string Text(object message) => message == null ? "Null" : Convert.ToString(message, CultureInfo.InvariantCulture);
	}

	public static class Application
	{
		public static bool isPlaying => true;
	}

	/// <summary>Nothing is drawn.</summary>
	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;

		public static void DrawCube(Vector3 center, Vector3 size)
		{
		}
	}

	/// <summary>The assets the host registered under their resource paths (case-insensitive).</summary>
	public static class Resources
	{
		private static readonly Dictionary<string, Object> s_assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

		/// <summary>Host side: makes an asset loadable at path.</summary>
		public static void Register(string path, Object asset)
		{
			s_assets[path] = asset;
		}

		public static Object Load(string path) => s_assets.TryGetValue(path, out Object asset) && asset != null ? asset : null;

		/// <summary>The asset if it is a T, or the T component of a prefab registered there.</summary>
		public static T Load<T>(string path) where T : Object
		{
			Object asset = Load(path);
			if (asset is T t)
			{
				return t;
			}
			if (asset is GameObject go && typeof(Component).IsAssignableFrom(typeof(T)))
			{
				return go.GetComponent<T>();
			}
			return null;
		}

		internal static void ResetState()
		{
			s_assets.Clear();
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

		public static ScriptableObject CreateInstance(Type type) => (ScriptableObject)Activator.CreateInstance(type, true);
	}
}
