using UnityEngine;

/// <summary>
/// Marks the player's craft; FlyAI tells a ram by its presence.
/// </summary>
public class Player : MonoBehaviour
{
}
