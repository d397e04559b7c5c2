using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows lines in speech bubbles under this object; each bubble goes after a few seconds.
/// </summary>
public class SpeechBubblesSpawner : MonoBehaviour
{
	private const float BUBBLE_LIFETIME = 3f;

	[SerializeField] private Text m_speechBubblePrefab;

	public void PushSpeech(string text)
	{
		Text bubble = Instantiate(m_speechBubblePrefab, transform);
		bubble.text = text;
		Destroy(bubble.gameObject, BUBBLE_LIFETIME);
	}

	/// <summary>
	/// The delay is in scaled time, and the line is dropped if this object is disabled first.
	/// </summary>
	public void PushSpeechDelayed(string text, float delay)
	{
		StartCoroutine(PrilaLia.CoroutineUtils.Delay(delay, () => PushSpeech(text)));
	}
}
