// Stand-in for the Unity engine: GameObject (components, activation, tags, layers, Find). Not Unity's code; written from the game's calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal Transform m_transform;
		internal bool m_activeSelf = true;
		internal bool m_isAsset;
		private string m_tag = "Untagged";

		public GameObject(string name) : this(name, false)
		{
		}

		internal GameObject(string name, bool rectTransform)
		{
			this.name = name;
			m_transform = rectTransform ? new RectTransform() : new Transform();
			m_transform.m_gameObject = this;
			m_components.Add(m_transform);
			EngineLoop.Register(this);
			EngineLoop.Register(m_transform);
		}

		public GameObject gameObject => this;
		public Transform transform => m_transform;
		public bool activeSelf => m_activeSelf;
		public bool activeInHierarchy => m_activeSelf && (m_transform.m_parent == null || m_transform.m_parent.m_gameObject.activeInHierarchy);

		/// <summary>True for a prefab asset and everything under it: such objects get no messages.</summary>
		internal bool IsAsset => m_transform.root.m_gameObject.m_isAsset;

		public string tag
		{
			get { return m_tag; }
			// Any tag string is accepted here; Unity rejects a tag that is not defined in the
			// project.
			set { m_tag = string.IsNullOrEmpty(value) ? "Untagged" : value; }
		}

		/// <summary>
		/// Any int is stored here; Unity only takes layers 0 to 31.
		/// </summary>
		public int layer { get; set; }

		public bool CompareTag(string tag) => m_tag == tag;

		public void SetActive(bool value)
		{
			if (m_activeSelf == value)
			{
				return;
			}
			m_activeSelf = value;
			EngineLoop.RefreshTree(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type componentType)
		{
			Component c = AddRaw(componentType);
			EngineLoop.Refresh(c);
			return c;
		}

		/// <summary>Adds a component without any message (Instantiate's copies and AddComponent use it).</summary>
		internal Component AddRaw(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_gameObject = this;
			m_components.Add(c);
			EngineLoop.Register(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_components)
			{
				if (c is T t && !c.m_destroyed)
				{
					return t;
				}
			}
			return default;
		}

		public bool TryGetComponent<T>(out T component)
		{
			component = GetComponent<T>();
			return component != null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in m_components)
			{
				if (c is T t && !c.m_destroyed)
				{
					list.Add(t);
				}
			}
			return list.ToArray();
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default;
		}

		/// <summary>Depth first, this object first; inactive objects only when asked.</summary>
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			Collect(m_transform, includeInactive, list);
			return list.ToArray();
		}

		private static void Collect<T>(Transform t, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !t.m_gameObject.activeInHierarchy)
			{
				return;
			}
			list.AddRange(t.m_gameObject.GetComponents<T>());
			foreach (Transform child in t.m_children)
			{
				Collect(child, includeInactive, list);
			}
		}

		public T GetComponentInParent<T>(bool includeInactive)
		{
			for (Transform t = m_transform; t != null; t = t.m_parent)
			{
				if (!includeInactive && !t.m_gameObject.activeInHierarchy)
				{
					continue;
				}
				T c = t.m_gameObject.GetComponent<T>();
				if (c != null)
				{
					return c;
				}
			}
			return default;
		}
	}
}
