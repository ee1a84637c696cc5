using UnityEngine;

public class UFOSpawner : MonoBehaviour
{
	public float radius = 100f;

	/// <summary>
	/// Puts the saucer at a random point within radius of the spawner across the ground, at the
	/// spawner's height, and stops it.
	/// </summary>
	public void Respawn(GameObject saucer)
	{
		Vector2 p = Random.insideUnitCircle * radius;
		saucer.transform.position = transform.position + new Vector3(p.x, 0, p.y);
		Rigidbody rb = saucer.GetComponent< Rigidbody >();
		if (rb != null)
		{
			rb.velocity = Vector3.zero;
			rb.angularVelocity = Vector3.zero;
		}
	}
}
