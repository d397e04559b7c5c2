// Stand-in for the Unity engine: a NavMeshAgent that drives straight to its destination. Not Unity's code; written from the game's calls.
using UnityEngine;

namespace UnityEngine.AI
{
	/// <summary>
	/// No navmesh: the agent moves in a straight line toward its destination at speed (scaled time) and
	/// stops once within stoppingDistance. It does not turn. Disabling it drops the path.
	/// </summary>
	public sealed class NavMeshAgent : Behaviour
	{
		[System.NonSerialized] private Vector3 m_destination;
		[System.NonSerialized] private bool m_hasPath;

		public float speed { get; set; } = 3.5f;
		public float stoppingDistance { get; set; }
		[field: System.NonSerialized] public bool isStopped { get; set; }

		public Vector3 destination => m_destination;

		public bool SetDestination(Vector3 target)
		{
			m_destination = target;
			m_hasPath = true;
			return true;
		}

		internal void Tick(float dt)
		{
			if (!m_hasPath || isStopped || dt <= 0f)
			{
				return;
			}
			Vector3 to = m_destination - transform.position;
			float distance = to.magnitude;
			if (distance <= stoppingDistance || distance < 1e-5f)
			{
				return;
			}
			transform.position = distance <= speed * dt ? m_destination : transform.position + to / distance * (speed * dt);
		}

		private void OnDisable()
		{
			m_hasPath = false;
		}
	}
}
