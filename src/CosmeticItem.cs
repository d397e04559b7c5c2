/*
 * Shows the object only for client IDs listed in clientIds. OnEnable re-applies the last result,
 * which is false until CheckEnable runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class CosmeticItem : MonoBehaviour
{
	public List<string> clientIds;

	private bool m_cosmeticEnabled;

	void OnEnable()
	{
		gameObject.SetActive(m_cosmeticEnabled);
	}

	public void CheckEnable(string clientID)
	{
		m_cosmeticEnabled = clientIds.Contains(clientID);
		gameObject.SetActive(m_cosmeticEnabled);
	}
}
