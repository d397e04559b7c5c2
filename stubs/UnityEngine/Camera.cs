// Stand-in for the Unity engine: a pinhole Camera, the Screen and mouse Input. Not Unity's code; written from the game's calls.
using System;

namespace UnityEngine
{
	/// <summary>A perspective camera looking down its forward axis; fieldOfView is vertical, the screen 1080x1920.</summary>
	public class Camera : Behaviour
	{
		/// <summary>The first enabled camera on an active scene object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (Component c in EngineLoop.SceneComponents())
				{
					if (c is Camera cam && cam.enabled && c.m_gameObject.CompareTag("MainCamera"))
					{
						return cam;
					}
				}
				return null;
			}
		}

		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;

		// Pixels per unit at distance one in front of the camera.
		private float Focal => Screen.height * 0.5f / (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);

		// The camera-space direction through a screen point, with z = 1.
		private Vector3 Through(Vector3 screen) => new Vector3((screen.x - Screen.width * 0.5f) / Focal, (screen.y - Screen.height * 0.5f) / Focal, 1f);

		/// <summary>Pixels from the bottom left; z is the depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float z = Math.Abs(p.z) < 1e-6f ? 1e-6f : p.z;
			return new Vector3(Screen.width * 0.5f + p.x / z * Focal, Screen.height * 0.5f + p.y / z * Focal, p.z);
		}

		/// <summary>A ray from the near plane through the given pixel.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 d = transform.rotation * Through(position);
			return new Ray(transform.position + d * nearClipPlane, d);
		}
	}

	public static class Screen
	{
		public static int width => 1080;
		public static int height => 1920;
	}

	/// <summary>The mouse the host sets (EngineLoop.SetMouse); no touches, no keys.</summary>
	public static class Input
	{
		internal static Vector3 s_mousePosition;
		internal static bool s_held;
		private static bool s_wasHeld;
		private static bool s_down;

		public static Vector3 mousePosition => s_mousePosition;

		public static bool GetMouseButton(int button) => button == 0 && s_held;
		public static bool GetMouseButtonDown(int button) => button == 0 && s_down;

		internal static void BeginFrame()
		{
			s_down = s_held && !s_wasHeld;
			s_wasHeld = s_held;
		}

		internal static void ResetState()
		{
			s_mousePosition = Vector3.zero;
			s_held = s_wasHeld = s_down = false;
		}
	}
}
