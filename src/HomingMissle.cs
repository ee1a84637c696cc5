using UnityEngine;

/// <summary>
/// Marks a homing missile; FlyAI tells a missile hit by its presence.
/// </summary>
public class HomingMissle : MonoBehaviour
{
}
