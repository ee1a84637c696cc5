using UnityEngine;

public class RocketLauncher : MonoBehaviour
{
	public int ammo;
}
