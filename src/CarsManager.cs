/*
 * Keeps the live cars and a lane history in registration order, plus the first car handed over as
 * the chase car. It answers which car PullOverBox should deal with.
 */
using System.Collections.Generic;
using KWCore.Utils;
using UnityEngine;

public class CarsManager : MonoSingleton<CarsManager>
{
	private const int FIRST_POLICE_CAR = 1;

	List<Car> m_cars = new List<Car>();
	List<int> m_laneHistory = new List<int>();

	private PullOverBox m_pullOverBox;

	private Car m_policeChaseCar;

	void Awake()
	{
		m_pullOverBox = FindObjectOfType<PullOverBox>();
	}

	public void RegisterCar(Car car)
	{
		m_cars.Add(car);
		m_laneHistory.Add(car.lane);
	}

	/// <summary>
	/// Only the first chase car is kept; later calls are ignored.
	/// </summary>
	public void RegisterPoliceChaseCar(Car car)
	{
		if (m_policeChaseCar == null)
		{
			m_policeChaseCar = car;
		}
	}

	public void UnRegisterCar(Car car)
	{
		if (m_cars.Contains(car))
		{
			m_cars.Remove(car);
		}

		if (car != null)
		{
			Destroy(car.gameObject);
		}
	}

	public void Reset()
	{
		m_laneHistory.Clear();

		if (m_cars != null)
		{
			for (int i = m_cars.Count - 1; i >= 0; i--)
			{
				Destroy(m_cars[i].gameObject);
			}

			m_cars.Clear();
		}
	}

	/// <summary>
	/// Destroys the other cars' objects but leaves m_cars unchanged.
	/// </summary>
	public void RemoveAllButThePulledCar()
	{
		Car carPulling = GameManager.Instance.GetCurrentCarPullingOver();

		foreach (Car car in m_cars)
		{
			if (car != carPulling)
			{
				Destroy(car.gameObject);
			}
		}
	}

	/// <summary>
	/// During a chase, the chase car counts only while PullOverBox reports it in front of the
	/// speed-off point. Otherwise the car at list index 1 is used if there is one, and in all other
	/// cases PullOverBox picks the car.
	/// </summary>
	public Car GetClosestCar()
	{
		if (m_policeChaseCar)
		{
			if (m_pullOverBox.IsCarInfrontOfSpeedOffPoint(m_policeChaseCar))
			{
				return m_policeChaseCar;
			}
			else if (m_cars.IsValidIndex(FIRST_POLICE_CAR))
			{
				return m_cars[FIRST_POLICE_CAR];
			}
		}

		return m_pullOverBox.GetCar();
	}

	public bool HasCars()
	{
		return m_cars.Count > 0;
	}

	/// <summary>
	/// Returns the first registered car that is in front of the speed-off point, else the newest
	/// car. It logs an error and returns null when there are no cars.
	/// </summary>
	public Car GetLastSpawnedCar()
	{
		foreach (Car car in m_cars)
		{
			if (m_pullOverBox.IsCarInfrontOfSpeedOffPoint(car))
			{
				return car;
			}
		}

		if (m_cars.Count > 0)
		{
			return m_cars[m_cars.Count - 1];
		}

		Debug.LogError("No cars were spawned");
		return null;
	}

	public int GetLastSpawnedCarLane()
	{
		if (m_laneHistory.Count > 0)
		{
			return m_laneHistory[m_laneHistory.Count - 1];
		}

		Debug.LogError("No cars were spawned");
		return 0;
	}

	protected override void Init()
	{
	}
}
