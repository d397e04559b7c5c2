/*
 * Hands the inspector-assigned CarSpawner to other code through GetCarSpawner.
 */
using UnityEngine;

public class GameRoot : MonoBehaviour 
{
    [SerializeField] private CarSpawner m_carSpawner;

    void Awake()
    {
        
    }

    public CarSpawner GetCarSpawner()
    {
        return m_carSpawner;
    }
}
