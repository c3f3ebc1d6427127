// Stands in for Realistic Car Controller (outside code): its settings asset, with the two
// steering flags, and its camera, which follows the player's car.
using UnityEngine;

public class RCC_Settings
{
	public static readonly RCC_Settings instance = new RCC_Settings();

	public bool useAccelerometerForSteering;
	public bool useSteeringWheelForSteering = true;
}

public class RCC_Camera : MonoBehaviour
{
	public Transform _playerCar;

	void Update()
	{
		if (_playerCar != null)
		{
			transform.position = _playerCar.position;
		}
	}
}
