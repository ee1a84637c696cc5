/*
 * Moves a pooled bullet along dir at speed, returns it to the pool after 3 seconds or on any
 * collision, and draws a ten-point trail that lags behind it. Run collapses every trail point onto
 * the current position so the trail starts at the bullet.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public Vector3 dir;
    public float speed = 100;
    private float timer = 0;
    private Vector3[] positions = new Vector3[10];
    public LineRenderer trail;
	void Update ()
	{
		transform.Translate(dir * speed * Time.deltaTime, Space.World);
		timer+= Time.deltaTime;
		if (timer > 3)
        {
            timer = 0;
			GMAPool.Utilize(gameObject);
        }
        // TRAIL
        positions[0] = transform.position;
        for (int i = 1; i < positions.Length; i++)
        {
            // Each point moves toward the one ahead, keeping a share of its old spot that grows
            // down the trail: point 1 keeps 5%, point 9 keeps 45%, so later points lag more.
            float t = 0.5f * i / positions.Length;
            positions[i] = t * positions[i] + (1 - t) * positions[i-1];
        }
        for (int i = 0; i < positions.Length; i++)
        {
            trail.SetPosition(i, positions[i]);
        }
    }
    public void Run()
    {
        for (int i = 0; i < positions.Length; i++)
        {
            positions[i] = transform.position;
        }
        for (int i = 0; i < positions.Length; i++)
        {
            trail.SetPosition(i, positions[i]);
        }
    }

	void OnCollisionEnter(Collision col)
	{
		timer = 0;
		GMAPool.Utilize(gameObject);
	}
}
