// Stand-in for the Unity engine: renderers, materials and sprites as plain data. Not Unity's code; written from the game's calls.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Nothing is drawn. Reading material gives this renderer its own copy of the shared one, as Unity does.</summary>
	public class Renderer : Component
	{
		private Material[] m_materials = new Material[1];
		private bool m_ownsMaterial;

		public Material sharedMaterial
		{
			get { return m_materials.Length > 0 ? m_materials[0] : null; }
			set
			{
				if (m_materials.Length == 0)
				{
					m_materials = new Material[1];
				}
				m_materials[0] = value;
				m_ownsMaterial = false;
			}
		}

		public Material material
		{
			get
			{
				Material shared = sharedMaterial;
				if (!m_ownsMaterial && shared != null)
				{
					sharedMaterial = new Material(shared) { name = shared.name + " (Instance)" };
					m_ownsMaterial = true;
				}
				return sharedMaterial;
			}
			set { sharedMaterial = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public sealed class TrailRenderer : Renderer
	{
		public bool emitting { get; set; } = true;
	}

	public sealed class LineRenderer : Renderer
	{
		private Vector3[] m_positions = new Vector3[2];

		public void SetPosition(int index, Vector3 position) => m_positions[index] = position;
	}

	/// <summary>Named float values only (SetFloat); nothing reads them.</summary>
	public class Material : Object
	{
		private Dictionary<string, object> m_values = new Dictionary<string, object>();

		public Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			m_values = new Dictionary<string, object>(source.m_values);
		}

		public void SetFloat(string name, float value) => m_values[name] = value;
	}

	/// <summary>A placeholder image; the host makes blank ones with a name.</summary>
	public sealed class Sprite : Object
	{
	}
}
