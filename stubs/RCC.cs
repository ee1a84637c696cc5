// Stand-in of the car-controller asset the game used, which can't be had here: only the fields that
// the game's scripts set or read. No car is driven. See README.md.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public float engineTorque;
	public float maxspeed;
}

public class RCCMobileButtons : MonoBehaviour
{
	public GameObject leftButton;
	public GameObject rightButton;
}
