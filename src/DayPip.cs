/*
 * Marks the pip on or off by showing or hiding its filled image.
 */
using UnityEngine;

public class DayPip : MonoBehaviour
{
	[SerializeField] GameObject m_filledImage;

    public void IsEnabled(bool isEnabled)
	{
        m_filledImage.SetActive(isEnabled);
    }
}
