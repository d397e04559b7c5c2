using KWCore.Utils;
using UnityEngine;

/// <summary>
/// Scene-wide asset references: the police car and driver of a chase convoy, and the layer cars
/// look for each other on.
/// </summary>
public class AssetsConfig : MonoSingleton<AssetsConfig>
{
	[SerializeField] private DriverAttribute m_policeDriver;
	[SerializeField] private GameObject m_policeCar;
	[SerializeField] private LayerMask m_carsLayer;

	public DriverAttribute PoliceDriver => m_policeDriver;
	public GameObject PoliceCar => m_policeCar;
	public LayerMask CarsLayer => m_carsLayer;

	protected override void Init()
	{
	}
}
