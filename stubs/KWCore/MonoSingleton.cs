// Stand-in for the studio framework (KWCore): the scene singleton base and the plain singleton. Written from the game's calls.
using UnityEngine;

namespace KWCore.Utils
{
	/// <summary>
	/// One component of type T in the scene. Instance finds it when read before the object's own
	/// Awake (or when a subclass's own Awake hides this one); Init runs once either way.
	/// </summary>
	public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
	{
		private static T s_instance;

		private bool m_initialised;

		public static T Instance
		{
			get
			{
				if (s_instance == null)
				{
					s_instance = FindObjectOfType<T>();
					if (s_instance != null)
					{
						s_instance.InitOnce();
					}
				}
				return s_instance;
			}
		}

		protected abstract void Init();

		private void Awake()
		{
			if (s_instance == null)
			{
				s_instance = (T)this;
			}
			if (s_instance == this)
			{
				InitOnce();
			}
		}

		protected virtual void OnDestroy()
		{
			if (s_instance == this)
			{
				s_instance = null;
			}
		}

		private void InitOnce()
		{
			if (!m_initialised)
			{
				m_initialised = true;
				Init();
			}
		}
	}
}

/// <summary>
/// A plain object made on first use and shared from then on.
/// </summary>
public class Singleton<T> where T : class, new()
{
	private static T s_instance;

	public static T Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new T();
			}
			return s_instance;
		}
	}
}
