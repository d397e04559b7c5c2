using System;
using System.Collections.Generic;
using KWCore.Utils;
using UnityEngine;

/// <summary>
/// Car prefabs for drivers without a car model of their own, plus the fixed police-chase target
/// and the flatbed truck.
/// </summary>
public class CarPool : MonoSingleton<CarPool>
{
	[SerializeField] private List<GameObject> m_cars = new List<GameObject>();
	[SerializeField] private List<GameObject> m_targetCars = new List<GameObject>();

	[Header("Police Chase")]
	[SerializeField] private GameObject m_policeChaseCar;
	[SerializeField] private DriverAttribute m_policeChaseDriver;

	[Header("Flatbed Truck")]
	[SerializeField] private GameObject m_flatbedTruck;
	[SerializeField] private DriverAttribute m_flatbedTruckDriver;

	/// <summary>
	/// A random prefab from the target list for a target vehicle, else from the ordinary list.
	/// </summary>
	public GameObject GetCar(bool targetVehicle)
	{
		List<GameObject> cars = targetVehicle ? m_targetCars : m_cars;
		return cars[UnityEngine.Random.Range(0, cars.Count)];
	}

	/// <summary>
	/// Item1 is the target's car prefab, Item2 its driver.
	/// </summary>
	public Tuple<GameObject, DriverAttribute> GetDriverAndCarForPoliceChase()
	{
		return new Tuple<GameObject, DriverAttribute>(m_policeChaseCar, m_policeChaseDriver);
	}

	public GameObject GetFlatbedTruck()
	{
		return m_flatbedTruck;
	}

	public DriverAttribute GetFlatbedTruckDriver()
	{
		return m_flatbedTruckDriver;
	}

	protected override void Init()
	{
	}
}
