/*
 * Plays the police car sound when the car starts. If DelayedPlay was called before Start, it also
 * starts the sirens 0.1 seconds later through a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CopCar : MonoBehaviour
{
	[SerializeField] private SirensController m_sirens;

	private bool m_useDelayedPlay;

	void Start()
	{
		Ellavio.PlaySFX(KWCore.Umbrella.Audio.AudioSoundList.PoliceCar, 0UL, true, true);

		if (m_useDelayedPlay)
		{
			m_useDelayedPlay = false;
			StartCoroutine(DelayedPlayRoutine());
		}
	}

	public void PlaySirens()
	{
		m_sirens.Play();
	}

	public void DelayedPlay()
	{
		m_useDelayedPlay = true;
	}

	IEnumerator DelayedPlayRoutine()
	{
		yield return new WaitForSeconds(0.1f);
		PlaySirens();
	}
}
