using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PullOverBox : MonoBehaviour
{
    /// <summary>
    /// Orders cars fastest first, so loops and GetCar reach the quickest car before slower ones.
    /// SortedSet treats cars that compare equal as one entry, so cars of equal speed are told apart.
    /// </summary>
    public class SortBySpeed : IComparer<Car>
    {
        public int Compare(Car x, Car y)
        {
            int bySpeed = y.currentSpeed.CompareTo(x.currentSpeed);
            return bySpeed != 0 ? bySpeed : x.GetInstanceID().CompareTo(y.GetInstanceID());
        }
    }

    [SerializeField]
    private BoxCollider m_col;

    [SerializeField]
    private Transform m_speedOffPoint;

    /// <summary>
    /// Holds cars currently overlapping the trigger. OnTriggerEnter adds them and OnTriggerExit
    /// removes them.
    /// </summary>
    private SortedSet<Car> m_carsInVolume;

    private void Awake()
    {
        m_carsInVolume = new SortedSet<Car>(new SortBySpeed());
        GameplayEvents.PullOverButtonPressed += GameplayEvents_PullOverButtonPressed;
        GameplayEvents.GameStateChangedEvent += GameplayEvents_GameStateChangedEvent;
    }

    private void GameplayEvents_GameStateChangedEvent(GameStates state)
    {
        if (state == GameStates.INVESTIGATION_SCENE)
        {
            // clean this class out between traffic stops
            m_carsInVolume = new SortedSet<Car>(new SortBySpeed());
        }
    }
    private void OnDestroy()
    {
        GameplayEvents.PullOverButtonPressed -= GameplayEvents_PullOverButtonPressed;
        GameplayEvents.GameStateChangedEvent -= GameplayEvents_GameStateChangedEvent;
    }

    /// <summary>
    /// Cars behind the speed-off point are sent away. Among cars past it, the first in speed order
    /// gets no call here, and each later one is stopped.
    /// </summary>
    private void GameplayEvents_PullOverButtonPressed()
    {
        bool leadCarSlowed = false;
        foreach (Car car in m_carsInVolume)
        {
            // Skips entries whose Car has since been destroyed.
            if (car)
            {
                // Z is treated as the direction of travel, so a lower z means the car has not yet
                // reached the point.
                if (car.transform.position.z < m_speedOffPoint.position.z)
                {
                    car.DriveOff();
                }
                else
                {
                    if (leadCarSlowed == true)
                    {
                        // we hit more then one if somehow more then one gets here so lets just keep going
                        car.Stop();
                    }

                    leadCarSlowed = true;
                }
            }
        }
    }

    public bool IsCarInfrontOfSpeedOffPoint(Car car)
    {
        return car != null && car.transform.position.z > m_speedOffPoint.position.z;
    }

    /// <summary>
    /// The override is used only if it is past the speed-off point. Otherwise the fastest car past
    /// it is returned, or null if there is none.
    /// </summary>
    public Car GetCar(Car carOverride = null)
    {
        Car carToTarget = null;
        bool canTarget = carOverride != null 
            && carOverride.transform.position.z > 
                m_speedOffPoint.position.z;

        if (canTarget)
        {
            carToTarget = carOverride;
        }

        if (carToTarget == null)
        {
            if (m_carsInVolume.Count > 0)
            {
                foreach (var car in m_carsInVolume)
                {
                    if (car &&
                        car.transform.position.z > m_speedOffPoint.position.z)
                    {
                        carToTarget = car;
                        break;
                    }
                }
            }
        }

        return carToTarget;
    }

    private void OnDrawGizmos()
    {
        // debug where we detect cars
        Gizmos.color = new Color(1, 0, 0, 0.4f);
        Gizmos.DrawCube(transform.position + m_col.center, m_col.size);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.TryGetComponent(out Car car))
        {
            m_carsInVolume.Add(car);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.TryGetComponent(out Car car))
        {
            // Speeds change inside the volume, so the set is sorted again without the car rather
            // than searched by its current speed.
            m_carsInVolume = new SortedSet<Car>(m_carsInVolume.Where(inVolume => inVolume != car), new SortBySpeed());
        }
    }
}
