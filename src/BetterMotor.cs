/*
 * At start, sets the car's engine torque and top speed, choosing the stronger pair when the saved
 * MotorEquiped flag is 1.
 */
using UnityEngine;

public class BetterMotor : MonoBehaviour
{
	public RCCCarControllerV2 car;

	// Use this for initialization
	void Start ()
	{
		if (car == null)
		{
			return;
		}
		if (PlayerPrefs.GetInt("MotorEquiped") == 1)
		{
			car.engineTorque = 4500;
			car.maxspeed = 200;
		}
		else
		{
			car.engineTorque = 2500;
			car.maxspeed = 160;
		}
	}
}
