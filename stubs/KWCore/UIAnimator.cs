// Stand-in for the studio framework (KWCore.UI): plays named clips on the Animator beside it and calls back when a clip has run. Written from the game's calls.
using System;
using UnityEngine;

namespace KWCore.UI
{
	/// <summary>
	/// The callback of a clip runs once the clip's length has passed in scaled time at the animator's
	/// speed (at the earliest on the next frame). Playing another clip drops the older callback.
	/// </summary>
	public class UIAnimator : MonoBehaviour
	{
		private Animator m_animator;
		private string m_currentAnim;
		private Action m_onComplete;
		private float m_clipTimeLeft;
		private float m_speed = 1f;

		public void PlayAnimation(string animationName, Action onComplete = null)
		{
			m_currentAnim = animationName;
			m_onComplete = onComplete;
			m_clipTimeLeft = Animator.GetClipLength(animationName);
			if (GetAnimator())
			{
				m_animator.Play(animationName);
			}
		}

		public string GetCurrentAnim()
		{
			return m_currentAnim;
		}

		public void SetAnimatorSpeed(float speed)
		{
			m_speed = speed;
			if (GetAnimator())
			{
				m_animator.speed = speed;
			}
		}

		private void Update()
		{
			if (m_onComplete == null)
			{
				return;
			}

			m_clipTimeLeft -= Time.deltaTime * m_speed;
			if (m_clipTimeLeft <= 0f)
			{
				Action onComplete = m_onComplete;
				m_onComplete = null;
				onComplete();
			}
		}

		private Animator GetAnimator()
		{
			if (m_animator == null)
			{
				m_animator = GetComponent<Animator>();
			}
			return m_animator;
		}
	}
}
