// Stand-in for the studio framework (KWUserInterface): a stack of screen prefabs loaded from their resource paths under the root canvas. Written from the game's calls.
using System.Collections.Generic;
using KWCore.Utils;
using UnityEngine;

namespace KWUserInterface
{
	/// <summary>
	/// The root component of a screen prefab.
	/// </summary>
	public class Screen : MonoBehaviour
	{
	}

	/// <summary>
	/// The last screen in the stack is the current one. Screens below it stay in place.
	/// </summary>
	public class ScreenManager : MonoSingleton<ScreenManager>
	{
		private readonly List<Screen> m_screens = new List<Screen>();
		private Canvas m_rootCanvas;

		/// <summary>
		/// Where screens and popups are put; null before SetRootCanvas.
		/// </summary>
		internal Transform RootTransform => m_rootCanvas ? m_rootCanvas.transform : null;

		protected override void Init()
		{
		}

		public void SetRootCanvas(Canvas canvas)
		{
			m_rootCanvas = canvas;
		}

		/// <summary>
		/// Loads the prefab at the resource path and opens it on top. The game never sets pushBehind.
		/// </summary>
		public Screen PushScreen(string path, bool pushBehind)
		{
			GameObject prefab = Resources.Load<GameObject>(path);
			GameObject instance = RootTransform ? Instantiate(prefab, RootTransform) : Instantiate(prefab);
			Screen screen = instance.GetComponent<Screen>();

			m_screens.RemoveAll(s => s == null);
			m_screens.Add(screen);

			EngineLoop.Print("screen: " + prefab.name);
			return screen;
		}

		public Screen ReplaceScreen(string path, bool pushBehind)
		{
			PopScreen();
			return PushScreen(path, pushBehind);
		}

		public void PopScreen()
		{
			Screen current = GetCurrentScreen();
			if (current != null)
			{
				m_screens.Remove(current);
				Destroy(current.gameObject);
			}
		}

		public Screen GetCurrentScreen()
		{
			m_screens.RemoveAll(s => s == null);
			return m_screens.Count > 0 ? m_screens[m_screens.Count - 1] : null;
		}
	}
}
