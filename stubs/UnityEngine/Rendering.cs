// Stand-in for the Unity engine: renderers, materials, textures, sprites, meshes, particles as plain data. Not Unity's code; written from the game's calls.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Nothing is drawn. Reading material gives this renderer its own copy of the shared one, as Unity does.</summary>
	public class Renderer : Component
	{
		private Material[] m_materials = new Material[1];
		private bool m_ownsMaterial;

		public bool enabled { get; set; } = true;

		public Material sharedMaterial
		{
			get { return m_materials.Length > 0 ? m_materials[0] : null; }
			set
			{
				if (m_materials.Length == 0)
					m_materials = new Material[1];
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

		public Material[] sharedMaterials
		{
			get { return (Material[])m_materials.Clone(); }
			set
			{
				m_materials = (Material[])value.Clone();
				m_ownsMaterial = false;
			}
		}

		public Material[] materials
		{
			get
			{
				if (!m_ownsMaterial)
				{
					for (int i = 0; i < m_materials.Length; i++)
					{
						if (m_materials[i] != null)
							m_materials[i] = new Material(m_materials[i]) { name = m_materials[i].name + " (Instance)" };
					}
					m_ownsMaterial = true;
				}
				return (Material[])m_materials.Clone();
			}
			set { sharedMaterials = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; set; }
	}

	public sealed class TrailRenderer : Renderer
	{
		public bool emitting { get; set; } = true;
		public float time { get; set; } = 5f;

		public void Clear()
		{
		}
	}

	public sealed class LineRenderer : Renderer
	{
		private Vector3[] m_positions = new Vector3[2];

		public int positionCount
		{
			get { return m_positions.Length; }
			set { System.Array.Resize(ref m_positions, value); }
		}

		public bool useWorldSpace { get; set; } = true;

		public void SetPosition(int index, Vector3 position) => m_positions[index] = position;

		public Vector3 GetPosition(int index) => m_positions[index];
	}

	public sealed class ParticleSystem : Component
	{
		private bool m_playing;

		public bool isPlaying => m_playing;
		public bool isStopped => !m_playing;

		public void Play() => m_playing = true;
		public void Play(bool withChildren) => m_playing = true;
		public void Stop() => m_playing = false;
		public void Stop(bool withChildren) => m_playing = false;

		public void Clear()
		{
		}
	}

	public class Shader : Object
	{
		public static Shader Find(string name) => new Shader { name = name };
	}

	/// <summary>Named values only: floats, colors and textures by property name.</summary>
	public class Material : Object
	{
		private Dictionary<string, object> m_values = new Dictionary<string, object>();

		public Material()
		{
		}

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			m_values = new Dictionary<string, object>(source.m_values);
		}

		public Shader shader { get; set; }

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public bool HasProperty(string name) => m_values.ContainsKey(name);
		public void SetFloat(string name, float value) => m_values[name] = value;
		public float GetFloat(string name) => m_values.TryGetValue(name, out object v) && v is float f ? f : 0f;
		public void SetInt(string name, int value) => m_values[name] = (float)value;
		public int GetInt(string name) => (int)GetFloat(name);
		public void SetColor(string name, Color value) => m_values[name] = value;
		public Color GetColor(string name) => m_values.TryGetValue(name, out object v) && v is Color c ? c : Color.white;
		public void SetTexture(string name, Texture value) => m_values[name] = value;
		public Texture GetTexture(string name) => m_values.TryGetValue(name, out object v) ? v as Texture : null;

		internal override Object CloneAsset()
		{
			Material copy = (Material)base.CloneAsset();
			copy.m_values = new Dictionary<string, object>(m_values);
			return copy;
		}
	}

	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	/// <summary>A placeholder image; the host makes blank ones with a name.</summary>
	public sealed class Sprite : Object
	{
		public Texture2D texture { get; set; }
	}

	public sealed class Mesh : Object
	{
	}
}
