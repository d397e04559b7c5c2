// Stand-in for the studio framework (KWCore popups): popups loaded from their resource paths, the fade transition, and the popup-closed event. Written from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using KWCore.Events;
using UnityEngine;

namespace KWCore.Events
{
	public static class CoreEvents
	{
		public static event Action<PopUpBase> PopupClosed;

		internal static void SendPopupClosed(PopUpBase popup)
		{
			PopupClosed?.Invoke(popup);
		}
	}
}

/// <summary>
/// The root component of a popup prefab. Popups open over the screens under the root canvas.
/// </summary>
public class PopUpBase : MonoBehaviour
{
	private static readonly List<PopUpBase> s_openPopups = new List<PopUpBase>();

	public static T ShowPopup<T>(string path) where T : PopUpBase
	{
		GameObject prefab = Resources.Load<GameObject>(path);
		KWUserInterface.ScreenManager screens = KWUserInterface.ScreenManager.Instance;
		Transform root = screens ? screens.RootTransform : null;
		GameObject instance = root ? Instantiate(prefab, root) : Instantiate(prefab);
		T popup = instance.GetComponent<T>();

		s_openPopups.Add(popup);
		EngineLoop.Print("popup: " + prefab.name);
		return popup;
	}

	public static bool IsTherePopupActive()
	{
		s_openPopups.RemoveAll(p => p == null);
		return s_openPopups.Count > 0;
	}

	/// <summary>
	/// Raises CoreEvents.PopupClosed and removes the popup.
	/// </summary>
	public void Close()
	{
		s_openPopups.Remove(this);
		CoreEvents.SendPopupClosed(this);
		Destroy(gameObject);
	}
}

/// <summary>
/// Covers the screen, calls back while covered, uncovers and closes. Runs on unscaled time, so it
/// also works while the game is slowed or paused.
/// </summary>
public class PopUpFadeTransition : PopUpBase
{
	private const float FADE_DURATION = 0.3f;

	public void DoFade(Action onCovered)
	{
		StartCoroutine(FadeRoutine(onCovered));
	}

	private IEnumerator FadeRoutine(Action onCovered)
	{
		CanvasGroup canvasGroup = GetComponent<CanvasGroup>();
		for (float time = 0f; time < FADE_DURATION; time += Time.unscaledDeltaTime)
		{
			SetAlpha(canvasGroup, time / FADE_DURATION);
			yield return null;
		}
		SetAlpha(canvasGroup, 1f);

		onCovered?.Invoke();

		for (float time = 0f; time < FADE_DURATION; time += Time.unscaledDeltaTime)
		{
			SetAlpha(canvasGroup, 1f - time / FADE_DURATION);
			yield return null;
		}
		SetAlpha(canvasGroup, 0f);

		Close();
	}

	private static void SetAlpha(CanvasGroup canvasGroup, float alpha)
	{
		if (canvasGroup)
		{
			canvasGroup.alpha = alpha;
		}
	}
}

/// <summary>
/// An information popup; the game only checks for its type when a popup closes.
/// </summary>
public class PopUpInfo : PopUpBase
{
}
