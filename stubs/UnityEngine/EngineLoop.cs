// Stand-in for the Unity engine: the player loop, the object registry and the lifecycle messages. Not Unity's code; written from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
	/// <summary>
	/// What the host drives in place of the Unity player: frames, the scene load, prefabs, input and the
	/// printed lines. Not part of Unity's API.
	/// </summary>
	public static class EngineLoop
	{
		private sealed class Message
		{
			public MethodInfo Method;
			public bool HasArgument;
		}

		public const float FrameTime = 1f / 60f;

		/// <summary>Receives every printed line (Debug.Log, errors, the stand-ins' reports).</summary>
		public static Action<string> Output = Console.WriteLine;

		/// <summary>Raised when a Text (or TMPro text) in the scene gets a new value (not during a scene load, not on prefabs).</summary>
		public static event Action<Component, string> TextSet;

		/// <summary>
		/// Set by the host: finishes a scene load. For a Single load the scene's objects are already gone
		/// (OnDisable/OnDestroy); the loader builds the scene between BeginLoad and EndLoad.
		/// </summary>
		public static Action<string, LoadSceneMode> SceneLoader;

		private static readonly List<GameObject> s_objects = new List<GameObject>();
		private static readonly List<Component> s_components = new List<Component>();
		private static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		private static readonly List<Object> s_pendingDestroy = new List<Object>();
		private static readonly List<KeyValuePair<Object, double>> s_timedDestroy = new List<KeyValuePair<Object, double>>();
		private static readonly List<Component> s_deferred = new List<Component>();
		private static readonly Dictionary<Type, Dictionary<string, Message>> s_messages = new Dictionary<Type, Dictionary<string, Message>>();
		private static bool s_loading;
		private static bool s_quiet;

		public static void Print(string line)
		{
			if (!s_quiet && Output != null)
			{
				Output(line);
			}
		}

		/// <summary>For Text (and TextMeshProUGUI, which is one): reports a new value unless it is asset or scene-load data.</summary>
		internal static void RaiseTextSet(Component text, string value)
		{
			if (TextSet != null && !s_loading && !text.gameObject.IsAsset)
			{
				TextSet(text, value);
			}
		}

		/// <summary>
		/// Ends the current scene (OnDisable/OnDestroy quietly) and empties every engine registry: objects,
		/// prefabs, Resources, clips, time, input, EventSystem.current, the loaded scene. Output and TextSet
		/// are kept.
		/// </summary>
		public static void ResetWorld(int seed)
		{
			s_loading = false;
			s_deferred.Clear();
			s_quiet = true;
			try
			{
				foreach (GameObject go in s_objects.ToArray())
				{
					if (!go.m_destroyed && !go.IsAsset && go.transform.parent == null)
					{
						DestroyNow(go);
					}
				}
			}
			finally
			{
				s_quiet = false;
			}
			foreach (GameObject go in s_objects)
			{
				go.m_destroyed = true;
			}
			foreach (Component c in s_components)
			{
				c.m_destroyed = true;
			}
			s_objects.Clear();
			s_components.Clear();
			s_coroutines.Clear();
			s_pendingDestroy.Clear();
			s_timedDestroy.Clear();
			Physics.ResetState();
			Time.ResetState();
			Input.ResetState();
			Random.InitState(seed);
			Resources.ResetState();
			Animator.ResetClips();
			SceneManager.ResetState();
			EventSystem.current = null;
			Gizmos.color = Color.white;
			Object.ResetIds();
		}

		/// <summary>Scene load: until EndLoad, new components wait for their Awake/OnEnable.</summary>
		public static void BeginLoad()
		{
			s_loading = true;
		}

		/// <summary>Awake then OnEnable for every component made during the load, in creation order.</summary>
		public static void EndLoad()
		{
			s_loading = false;
			Component[] deferred = s_deferred.ToArray();
			s_deferred.Clear();
			foreach (Component c in deferred)
			{
				c.m_deferred = false;
				Refresh(c);
			}
		}

		/// <summary>An asset GameObject: it and whatever is parented under it get no messages until instantiated.</summary>
		public static GameObject NewPrefab(string name)
		{
			GameObject go = new GameObject(name);
			go.m_isAsset = true;
			return go;
		}

		public static void SetMouse(Vector3 screenPosition, bool held)
		{
			Input.s_mousePosition = screenPosition;
			Input.s_held = held;
		}

		/// <summary>Selects the button's object and invokes onClick, if the button is active and interactable.</summary>
		public static bool Click(Button button)
		{
			if (button == null || !button.IsActive() || !button.IsInteractable())
			{
				return false;
			}
			if (EventSystem.current != null)
			{
				EventSystem.current.SetSelectedGameObject(button.gameObject);
			}
			try
			{
				button.onClick.Invoke();
			}
			catch (Exception e)
			{
				Report(e);
			}
			return true;
		}

		/// <summary>
		/// One frame: input (a fresh press clears the selection and sends OnMouseDown), Start, Update,
		/// coroutines, animators, LateUpdate, physics (bodies, agents, triggers), then the destroys.
		/// </summary>
		public static void Step()
		{
			Time.BeginFrame();
			Input.BeginFrame();
			LoadRequestedScenes();
			if (Input.GetMouseButtonDown(0))
			{
				if (EventSystem.current != null)
				{
					EventSystem.current.SetSelectedGameObject(null);
				}
				MouseDown();
			}
			Component[] all = s_components.ToArray();
			foreach (Component c in all)
			{
				if (c is MonoBehaviour mb && mb.m_live && !mb.m_started && !mb.m_destroyed)
				{
					mb.m_started = true;
					if (Send(mb, "Start") is IEnumerator routine)
					{
						StartCoroutine(mb, routine);
					}
				}
			}
			all = s_components.ToArray();
			Phase(all, "Update");
			RunCoroutines();
			foreach (Component c in all)
			{
				if (c is Animator a && a.m_live && !a.m_destroyed)
				{
					a.Tick();
				}
			}
			Phase(all, "LateUpdate");
			Physics.Step(s_components.ToArray());
			ProcessDestroys();
		}

		private static void LoadRequestedScenes()
		{
			foreach (KeyValuePair<string, LoadSceneMode> request in SceneManager.TakeRequests())
			{
				if (request.Value == LoadSceneMode.Single)
				{
					// Newest first, so what was made later (cars, screens) goes before the managers it reports to.
					List<GameObject> objects = new List<GameObject>(SceneObjects());
					objects.Reverse();
					foreach (GameObject go in objects)
					{
						if (go.transform.parent == null)
						{
							DestroyNow(go);
						}
					}
					ProcessDestroys();
				}
				SceneLoader?.Invoke(request.Key, request.Value);
			}
		}

		private static void Phase(Component[] all, string message)
		{
			foreach (Component c in all)
			{
				if (c is MonoBehaviour && c.m_live && c.m_started && !c.m_destroyed)
				{
					Send(c, message);
				}
			}
		}

		private static void MouseDown()
		{
			Camera cam = Camera.main;
			if (cam == null || !Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit hit, cam.farClipPlane))
			{
				return;
			}
			foreach (MonoBehaviour mb in hit.collider.gameObject.GetComponents<MonoBehaviour>())
			{
				if (mb.m_live)
				{
					Send(mb, "OnMouseDown");
				}
			}
		}

		internal static void Register(GameObject go) => s_objects.Add(go);

		internal static void Register(Component c) => s_components.Add(c);

		internal static IEnumerable<GameObject> SceneObjects()
		{
			foreach (GameObject go in s_objects.ToArray())
			{
				if (!go.m_destroyed && !go.IsAsset)
				{
					yield return go;
				}
			}
		}

		internal static IEnumerable<Component> SceneComponents()
		{
			foreach (Component c in s_components.ToArray())
			{
				if (!c.m_destroyed && !c.m_gameObject.IsAsset && c.m_gameObject.activeInHierarchy)
				{
					yield return c;
				}
			}
		}

		internal static List<Object> FindObjects(Type type, bool includeInactive, bool firstOnly)
		{
			List<Object> found = new List<Object>();
			if (type == typeof(GameObject))
			{
				foreach (GameObject go in SceneObjects())
				{
					if (includeInactive || go.activeInHierarchy)
					{
						found.Add(go);
					}
				}
				return found;
			}
			foreach (Component c in s_components.ToArray())
			{
				if (type.IsInstanceOfType(c) && !c.m_destroyed && !c.m_gameObject.IsAsset && (includeInactive || c.m_gameObject.activeInHierarchy))
				{
					found.Add(c);
					if (firstOnly)
					{
						break;
					}
				}
			}
			return found;
		}

		/// <summary>Brings a component's Awake/OnEnable/OnDisable in line with its object's state.</summary>
		internal static void Refresh(Component c)
		{
			if (c.m_destroyed || c.m_dying)
			{
				return;
			}
			GameObject go = c.m_gameObject;
			if (go.IsAsset)
			{
				if (c.m_live)
				{
					c.m_live = false;
					Send(c, "OnDisable");
				}
				return;
			}
			if (!c.m_awoken)
			{
				if (!go.activeInHierarchy)
				{
					return;
				}
				if (s_loading)
				{
					if (!c.m_deferred)
					{
						c.m_deferred = true;
						s_deferred.Add(c);
					}
					return;
				}
				c.m_awoken = true;
				Send(c, "Awake");
				if (c.m_destroyed || c.m_dying)
				{
					return;
				}
			}
			bool live = go.activeInHierarchy && (!(c is Behaviour b) || b.enabled);
			if (live == c.m_live)
			{
				return;
			}
			c.m_live = live;
			Send(c, live ? "OnEnable" : "OnDisable");
		}

		/// <summary>Refresh for an object and everything under it; coroutines on inactive objects end.</summary>
		internal static void RefreshTree(GameObject go)
		{
			List<Component> list = new List<Component>();
			CollectTree(go.transform, list, null);
			foreach (Component c in list)
			{
				Refresh(c);
			}
			foreach (Coroutine co in s_coroutines)
			{
				if (co.m_owner == null || !co.m_owner.m_gameObject.activeInHierarchy)
				{
					co.m_done = true;
				}
			}
		}

		private static void CollectTree(Transform t, List<Component> components, List<GameObject> objects)
		{
			components.AddRange(t.m_gameObject.m_components);
			if (objects != null)
			{
				objects.Add(t.m_gameObject);
			}
			foreach (Transform child in t.m_children.ToArray())
			{
				CollectTree(child, components, objects);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.m_gameObject.activeInHierarchy)
			{
				Debug.LogError("StartCoroutine: " + owner.name + " is inactive");
				return null;
			}
			Coroutine co = new Coroutine(owner, routine);
			s_coroutines.Add(co);
			co.Advance();
			return co;
		}

		private static void RunCoroutines()
		{
			foreach (Coroutine co in s_coroutines.ToArray())
			{
				if (!co.m_done)
				{
					co.Advance();
				}
			}
			s_coroutines.RemoveAll(co => co.m_done);
		}

		internal static void Destroy(Object obj, float t)
		{
			if ((object)obj == null || obj.m_destroyed)
			{
				return;
			}
			if (t > 0f)
			{
				s_timedDestroy.Add(new KeyValuePair<Object, double>(obj, Time.s_time + t));
				return;
			}
			if (obj.m_pendingDestroy)
			{
				return;
			}
			obj.m_pendingDestroy = true;
			s_pendingDestroy.Add(obj);
		}

		private static void ProcessDestroys()
		{
			foreach (KeyValuePair<Object, double> d in s_timedDestroy.ToArray())
			{
				if (Time.s_time + 1e-5 >= d.Value)
				{
					s_timedDestroy.Remove(d);
					Destroy(d.Key, 0f);
				}
			}
			for (int i = 0; i < s_pendingDestroy.Count; i++)
			{
				DestroyNow(s_pendingDestroy[i]);
			}
			s_pendingDestroy.Clear();
			s_objects.RemoveAll(o => o.m_destroyed);
			s_components.RemoveAll(c => c.m_destroyed);
		}

		/// <summary>OnDisable, then OnDestroy (for those that had Awake), then the objects compare equal to null.</summary>
		internal static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj.m_destroyed || obj.m_dying)
			{
				return;
			}
			obj.m_dying = true;
			List<Component> components = new List<Component>();
			List<GameObject> objects = new List<GameObject>();
			if (obj is GameObject go)
			{
				CollectTree(go.transform, components, objects);
			}
			else if (obj is Component single)
			{
				components.Add(single);
			}
			foreach (Component c in components)
			{
				c.m_dying = true;
				if (c.m_live)
				{
					c.m_live = false;
					Send(c, "OnDisable");
				}
			}
			foreach (Component c in components)
			{
				if (c.m_awoken)
				{
					Send(c, "OnDestroy");
				}
			}
			if (obj is GameObject root)
			{
				root.transform.Attach(null);
			}
			else if (obj is Component comp)
			{
				comp.m_gameObject.m_components.Remove(comp);
			}
			foreach (Component c in components)
			{
				c.m_destroyed = true;
			}
			foreach (GameObject g in objects)
			{
				g.m_destroyed = true;
			}
			obj.m_destroyed = true;
		}

		/// <summary>Calls a message (no argument, or one) on a component if its class or a base class declares it.</summary>
		internal static object Send(Component c, string message, object argument = null)
		{
			Message m = FindMessage(c.GetType(), message);
			if (m == null)
			{
				return null;
			}
			try
			{
				return m.Method.Invoke(c, m.HasArgument ? new[] { argument } : null);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException ?? e);
				return null;
			}
		}

		private static Message FindMessage(Type type, string name)
		{
			if (!s_messages.TryGetValue(type, out Dictionary<string, Message> byName))
			{
				byName = new Dictionary<string, Message>();
				s_messages[type] = byName;
			}
			if (byName.TryGetValue(name, out Message found))
			{
				return found;
			}
			for (Type t = type; t != null && t != typeof(Object) && found == null; t = t.BaseType)
			{
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (mi.Name != name || mi.IsGenericMethodDefinition)
					{
						continue;
					}
					ParameterInfo[] ps = mi.GetParameters();
					bool usable = ps.Length == 0 || (ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(typeof(Collider)));
					if (usable && (found == null || ps.Length == 0))
					{
						found = new Message { Method = mi, HasArgument = ps.Length == 1 };
					}
				}
			}
			byName[name] = found;
			return found;
		}

		/// <summary>An exception in a script: printed as an error line, and the frame goes on.</summary>
		internal static void Report(Exception e)
		{
			string where = "";
			if (e.StackTrace != null)
			{
				string first = e.StackTrace.Split('\n')[0].Trim();
				where = " (" + first + ")";
			}
			Print("error: " + e.GetType().Name + ": " + e.Message + where);
		}
	}
}
