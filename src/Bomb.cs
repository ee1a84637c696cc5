/*
 * Drives a falling bomb: each frame it raises the sound pitch as it nears the ground and keeps a
 * ground marker under it that shrinks and grows more opaque as it falls. On collision, or below y
 * -1, it spawns an explosion, destroys itself and pushes nearby rigidbodies away.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class Bomb : MonoBehaviour
{
	public Rigidbody rb;
	public GameObject explosion;
	public AudioSource sound;
	public float radius = 50.0f;
	public MeshRenderer bombPlace;
	
	void Start ()
	{
		rb = GetComponent< Rigidbody >();
	}
    void Update()
    {
        float a = 3;
        float b = 0.5f;
        // s runs from near 0 high up to 1 at ground level, so pitch goes from about 3 toward 0.5;
        // at y 100, s ≈ 0.37 and pitch ≈ 2.1.
        float s = Mathf.Exp(- Mathf.Abs(0.01f * transform.position.y));
        sound.pitch = (1 - s) * a + s * b;

        float maxAlpha = 0.6f;
        float alpha = maxAlpha * Mathf.Exp(-Mathf.Abs(transform.position.y) / 50.0f);
        Color c = bombPlace.material.color;
        c.a = alpha;
        bombPlace.material.color = c;

        float s2 = radius + Mathf.Abs(transform.position.y);
        Vector3 newPos = transform.position;
        newPos.y = 0.2f;
        bombPlace.transform.position = newPos;
        bombPlace.transform.localScale = new Vector3(s2, 0.1f, s2);
        if (transform.position.y < -1)
        {
            OnCollisionEnter();
        }
	}

	public void OnCollisionEnter()
	{
		GameObject.Instantiate(explosion, transform.position, transform.rotation);
		// Destroy takes effect at the end of the frame, so transform.position below still reads
		// the bomb's position.
		GameObject.Destroy(gameObject);
		Vector3 cameraDir = Camera.main.transform.forward;
		cameraDir.y = 0;
		cameraDir.Normalize();

		Ray ray = new Ray(transform.position, Vector3.forward);
		// A sphere of the blast radius swept only 0.01 units finds the bodies to push.
		RaycastHit[] hits = Physics.SphereCastAll(ray, radius, 1e-2f);
		for (int i = 0; i < hits.Length; i++)
		{
			if (hits[i].rigidbody != null)
			{
				Vector3 r = hits[i].rigidbody.transform.position - transform.position;
				Vector3 r2 = -r;
				r2.y = 0;
				r2.Normalize();
				// Bodies lying farther along the camera's horizontal forward than the bomb are
				// skipped; only those beside it or nearer the camera are pushed.
				if (Vector3.Dot(cameraDir, r2) < -0.05f)
				{
					continue;
				}
				// Strength falls with distance: radius 50 and a body 15 away give 10000/(25+30) ≈
				// 182, applied as acceleration away from the bomb.
				float impulse = 10000.0f / (radius / 2.0f + 2.0f * r.magnitude);
				r.Normalize();
				hits[i].rigidbody.AddForce(impulse * r, ForceMode.Acceleration);
			}
		}
	}
}
