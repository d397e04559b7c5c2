// The host's scene and prefabs: what the Unity editor would hold in the game scene and the prefab files, built
// in code with every serialized field set by reflection, as Unity's loader does. Art is blank placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using KWCore.UI;
using KWCore.Utils;
using KWGameplay;
using KWUserInterface;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Host
{
	public sealed partial class SceneBuilder
	{
		/// <summary>
		/// Layer index 8. AI cars are put on it, and AssetsConfig's mask, 1 &lt;&lt; 8, selects it.
		/// </summary>
		public const int CARS_LAYER = 8;
		/// <summary>
		/// There are three lanes, indexed 0 to 2, across x -6 to 6.
		/// </summary>
		public static readonly float[] LaneX = { -6f, 0f, 6f };
		public static readonly Vector3 PlayerStart = new Vector3(11f, 0f, 0f);

		/// <summary>
		/// BuildPrefabs fills this dictionary, and BuildScene reads it, so BuildPrefabs must run
		/// first.
		/// </summary>
		public readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();
		public readonly Dictionary<string, Material> Materials = new Dictionary<string, Material>();
		public readonly Dictionary<string, Sprite> Sprites = new Dictionary<string, Sprite>();

		// ---------------------------------------------------------------- helpers

		/// <summary>A new object under parent (local position); inactive when asked.</summary>
		public static GameObject Go(string name, Transform parent = null, Vector3 position = default(Vector3), bool active = true)
		{
			GameObject go = new GameObject(name);
			if (parent != null)
			{
				// Passing false keeps local values, so the localPosition set next is relative to
				// the parent. With no parent, it is the world position.
				go.transform.SetParent(parent, false);
			}
			go.transform.localPosition = position;
			if (!active)
			{
				go.SetActive(false);
			}
			return go;
		}

		/// <summary>The component (the one there, or a new one) with the given member / value pairs set.</summary>
		public static T Add<T>(GameObject go, params object[] members) where T : Component
		{
			T component = go.GetComponent<T>();
			// The exact-type check means a component that is only a subclass of T is not reused,
			// so a new T is added.
			if (component == null || component.GetType() != typeof(T))
			{
				component = go.AddComponent<T>();
			}
			// Members come as name/value pairs. For example, ("speed", 12f, "enabled", false)
			// makes two Set calls.
			for (int i = 0; i < members.Length; i += 2)
			{
				Set(component, (string)members[i], members[i + 1]);
			}
			return component;
		}

		/// <summary>Sets a serialized field (any access, declared on the type or a base) or a property.</summary>
		public static void Set(object target, string member, object value)
		{
			// DeclaredOnly together with walking BaseType reaches private fields declared on base
			// classes, which a single GetField call on the derived type does not return.
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo field = t.GetField(member, flags);
				if (field != null)
				{
					field.SetValue(target, Convert(value, field.FieldType));
					return;
				}
				PropertyInfo property = t.GetProperty(member, flags);
				// A read-only property is passed over, and the search continues in the base types.
				if (property != null && property.CanWrite)
				{
					property.SetValue(target, Convert(value, property.PropertyType));
					return;
				}
			}
			throw new MissingMemberException(target.GetType().Name, member);
		}

		private static object Convert(object value, Type type)
		{
			// Null and values already of the target type pass through unchanged. A GameObject[]
			// given to a GameObject[] field is stored as is.
			if (value == null || type.IsInstanceOfType(value))
			{
				return value;
			}
			// A list given for an array or List<> field is rebuilt element by element. For
			// example, a GameObject[] given for a List<GameObject> becomes a new List<GameObject>.
			if (value is IList items && (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))))
			{
				Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				IList result = type.IsArray ? Array.CreateInstance(element, items.Count) : (IList)Activator.CreateInstance(type);
				for (int i = 0; i < items.Count; i++)
				{
					if (type.IsArray)
					{
						result[i] = Convert(items[i], element);
					}
					else
					{
						result.Add(Convert(items[i], element));
					}
				}
				return result;
			}
			if (type.IsEnum)
			{
				// A string is parsed as an enum member's name. An integer becomes the member with
				// that value.
				return value is string name ? Enum.Parse(type, name) : Enum.ToObject(type, value);
			}
			foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public))
			{
				// Only an implicit operator whose parameter is exactly the value's runtime type
				// matches.
				if (method.Name == "op_Implicit" && method.ReturnType == type && method.GetParameters()[0].ParameterType == value.GetType())
				{
					return method.Invoke(null, new[] { value });
				}
			}
			// Everything else goes through Convert.ChangeType, for example an int 2 for a float
			// field becomes 2f.
			return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>A ScriptableObject asset with its fields set.</summary>
		public static T Asset<T>(string name, params object[] members) where T : ScriptableObject
		{
			T asset = ScriptableObject.CreateInstance<T>();
			asset.name = name;
			for (int i = 0; i < members.Length; i += 2)
			{
				Set(asset, (string)members[i], members[i + 1]);
			}
			return asset;
		}

		public Material Mat(string name)
		{
			// Materials are cached by name, so each name yields one shared instance.
			if (!Materials.TryGetValue(name, out Material material))
			{
				material = new Material { name = name };
				Materials[name] = material;
			}
			return material;
		}

		public Sprite Spr(string name)
		{
			// Sprites are likewise cached by name, so repeated names yield the same Sprite.
			if (!Sprites.TryGetValue(name, out Sprite sprite))
			{
				sprite = new Sprite { name = name };
				Sprites[name] = sprite;
			}
			return sprite;
		}

		public static Text Txt(string name, Transform parent, string value = "", bool active = true)
		{
			Text text = Add<Text>(Go(name, parent, default(Vector3), active));
			text.text = value;
			return text;
		}

		public static Image Img(string name, Transform parent, bool active = true)
		{
			return Add<Image>(Go(name, parent, default(Vector3), active));
		}

		/// <summary>A button; onClick is a method of a component (Instantiate points it at the copy).</summary>
		public static Button Btn(string name, Transform parent, UnityAction onClick = null, bool active = true)
		{
			GameObject go = Go(name, parent, default(Vector3), active);
			Add<Image>(go);
			Button button = Add<Button>(go);
			if (onClick != null)
			{
				button.onClick.AddListener(onClick);
			}
			return button;
		}

		/// <summary>An Animator with the framework's UIAnimator beside it.</summary>
		public static UIAnimator Anim(GameObject go)
		{
			Add<Animator>(go);
			// Because Add reuses existing components, calling Anim twice on one object adds
			// nothing the second time.
			return Add<UIAnimator>(go);
		}

		public static BoxCollider Box(GameObject go, Vector3 size, Vector3 center, bool trigger)
		{
			// Size, center and isTrigger are properties, which Set reaches through its property
			// branch.
			return Add<BoxCollider>(go, "size", size, "center", center, "isTrigger", trigger);
		}

		public MeshRenderer Mesh(string name, Transform parent, string material, Vector3 position = default(Vector3), bool active = true)
		{
			MeshRenderer renderer = Add<MeshRenderer>(Go(name, parent, position, active));
			renderer.sharedMaterial = Mat(material);
			return renderer;
		}

		private static GameObject Prefab(string name)
		{
			return EngineLoop.NewPrefab(name);
		}

		private static Transform Pose(string name, Transform parent, Vector3 position, Vector3 lookAt)
		{
			Transform t = Go(name, parent).transform;
			// This sets the world position, overriding the local one Go set, and LookAt then aims
			// at a world point.
			t.position = position;
			t.LookAt(lookAt);
			return t;
		}
	}
}
