/*
 * Spawns the officer prefab for the player's chosen gender as a child of this object, both at
 * Start and when the main menu is entered with no officer present. Nothing is spawned while
 * GameProgressManager.CurrentLevel is 0.
 */
using KWCore.Utils;
using UnityEngine;

public class PoliceSpawner : MonoBehaviour
{
    [SerializeField]
    private GameObject m_male;

    [SerializeField]
    private GameObject m_female;

    private GameObject m_selected;

    private void Awake()
    {
        GameplayEvents.GameStateChangedEvent += GameplayEvents_GameStateChangedEvent;
    }

    private void OnDestroy()
    {
        GameplayEvents.GameStateChangedEvent -= GameplayEvents_GameStateChangedEvent;
    }

    private void GameplayEvents_GameStateChangedEvent(GameStates state)
    {
        // A spawned officer that was destroyed also compares equal to null in Unity, so it is
        // replaced here.
        if (state == GameStates.MAIN_MENU && m_selected == null)
        {
            Spawn();
        }
    }

    private void Start()
    {
        Spawn();
    }

    private void Spawn()
    {
        if (KWGameplay.GameProgressManager.CurrentLevel != 0)
        {
            GameObject prefab = CharacterSelectionManager.Instance.IsMale() ? m_male : m_female;
            m_selected = Instantiate(prefab, transform);
        }
    }
}
