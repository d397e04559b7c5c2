/*
 * Exposes the inspector-set car type; its setter ignores any value.
 */
using UnityEngine;

public class CarTypeTag : MonoBehaviour
{
	public CarType carTag { get => m_carTag; private set { } }
	[SerializeField] private CarType m_carTag;
}
