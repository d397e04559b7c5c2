// Stand-in for the Unity engine: a NavMeshAgent that drives straight to its destination. Not Unity's code; written from the game's calls.
using UnityEngine;

namespace UnityEngine.AI
{
	/// <summary>
	/// No navmesh: the agent moves in a straight line toward its destination at speed (scaled time), turning
	/// toward its heading at angularSpeed, and stops once within stoppingDistance. Disabling it drops the path.
	/// </summary>
	public sealed class NavMeshAgent : Behaviour
	{
		[System.NonSerialized] private Vector3 m_destination;
		[System.NonSerialized] private bool m_hasPath;

		public float speed { get; set; } = 3.5f;
		public float angularSpeed { get; set; } = 120f;
		public float stoppingDistance { get; set; }
		public bool updateRotation { get; set; } = true;
		public bool updatePosition { get; set; } = true;
		[field: System.NonSerialized] public bool isStopped { get; set; }

		public Vector3 destination
		{
			get { return m_destination; }
			set { SetDestination(value); }
		}

		[field: System.NonSerialized] public Vector3 velocity { get; set; }

		public bool SetDestination(Vector3 target)
		{
			m_destination = target;
			m_hasPath = true;
			return true;
		}

		public void ResetPath()
		{
			m_hasPath = false;
			velocity = Vector3.zero;
		}

		internal void Tick(float dt)
		{
			velocity = Vector3.zero;
			if (!m_hasPath || isStopped || dt <= 0f)
				return;
			Vector3 to = m_destination - transform.position;
			float distance = to.magnitude;
			if (distance <= stoppingDistance || distance < 1e-5f)
				return;
			Vector3 heading = to / distance;
			velocity = heading * speed;
			if (updatePosition)
				transform.position = distance <= speed * dt ? m_destination : transform.position + heading * (speed * dt);
			Vector3 flat = new Vector3(heading.x, 0f, heading.z);
			if (updateRotation && flat.sqrMagnitude > 1e-8f)
				transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(flat), angularSpeed * dt);
		}

		private void OnDisable()
		{
			ResetPath();
		}
	}
}
