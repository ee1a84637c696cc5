/*
 * Steers a flying enemy through its FlyController and disables any player input component on the
 * same object. FixedUpdate picks one behaviour per step in priority order: turn away from another
 * FlyAI inside its trigger, chase and bomb the player while the player is below height 5, or
 * otherwise wander between minHeight and maxHeight. Update keeps smoothed velocity estimates of
 * itself and the player, which the bomb aim uses. On any collision it explodes, is respawned or
 * destroyed, and adds to saved counters and Score according to what hit it.
 */
using UnityEngine;

[RequireComponent(typeof(FlyController))]
public class FlyAI : MonoBehaviour
{
	private FlyController controller;
	private float yaw;
	private float pitch;
	private float roll;
	private float throttle;
	public GameObject explosionPrefab;
	private FlyAI obstacle;
	public UFOSpawner spawner;
    public Transform player;
    public Vector3 velocity;
    private Vector3 prevPos;
    public Vector3 playerVelocity;
    private Vector3 playerPrevPos;
    public Bomb bombPref;
    private float bombTimer = 0;
    public float t1;
    public float t2;
    public float minHeight = 30f;
    public float maxHeight = 50f;

	
	
	void Start ()
	{
		if (spawner == null)
		{
			spawner = GameObject.FindObjectOfType< UFOSpawner >();
		}
		if (GetComponent< FlyInputController >() != null)
		{
			GetComponent< FlyInputController >().enabled = false;
		}
		controller = GetComponent< FlyController >();
		throttle = 1.0f;
		if (spawner != null)
		{
			spawner.Respawn(gameObject);
		}
        prevPos = transform.position;
        if (player != null)
        {
            playerPrevPos = player.transform.position;
        }
	}

    void Update()
    {
        // Exponential smoothing: each frame's measured velocity counts 10% and the previous
        // estimate 90%; the player's estimate uses 50/50 and follows changes faster.
        velocity = 0.1f * (transform.position - prevPos) / Time.deltaTime + 0.9f * velocity;
        prevPos = transform.position;
        if (player != null)
        {
            playerVelocity = 0.5f * (player.transform.position - playerPrevPos) / Time.deltaTime + 0.5f * playerVelocity;
            playerPrevPos = player.transform.position;
        }
        if (bombTimer > 0)
        {
            bombTimer -= Time.deltaTime;
        }
    }

    void FixedUpdate()
    {
        if (obstacle != null)
        {
            Vector3 dir = obstacle.transform.position - transform.position;
            dir.Normalize();
            // The sign of the cross product along up tells which side the other ship is on; it
            // pitches and yaws to the opposite side, nudges its rotation directly and skips the
            // other behaviours for this step.
            if (Vector3.Dot(Vector3.Cross(dir, transform.forward), transform.up) > 0)
            {
                pitch = 0.5f;
                yaw = 1f;
                transform.Rotate(0, 0.01f, 0);
            }
            else
            {
                pitch = -0.5f;
                yaw = -1f;
                transform.Rotate(0, -0.01f, 0);
            }
            controller.Move(yaw, pitch, roll, throttle);
            return;
        }
        if (player != null && player.transform.position.y < 5)
        {
            Vector3 dir = player.transform.position - transform.position;
            dir.y = 0;
            dir.Normalize();
            Vector3 my = transform.forward;
            // side depends on which side of the heading the player lies; yaw of -0.8 times it
            // turns the ship toward the player.
            float side = Vector3.Dot(Vector3.up, Vector3.Cross(dir, my));
            yaw = -side * 0.8f;
            // Pitch pulls toward height 125 and is not clamped here: at y 100 it is 0.5, at y 150
            // it is -0.5.
            pitch = (125 - transform.position.y) / 50f;

            // Drops are at least 5 seconds apart; bombTimer counts down in Update.
            if (bombTimer <= 0)
            {
                if(CalculateBomb())
                {
					Debug.Log("Bomb");
                    Bomb bomb = GameObject.Instantiate(bombPref);
                    // The bomb starts 5 units below the ship and inherits its smoothed velocity.
                    bomb.transform.position = transform.position + 5 * Vector3.down;
                    bomb.rb.velocity = velocity;
                    bombTimer = 5;
                }
            }
        }

        else
        {
            // Wandering is a random walk of yaw within ±0.2 and pitch within ±1, with pitch pushed
            // up below minHeight and down above maxHeight.
            yaw += Random.Range(-0.01f, 0.01f);
            if (yaw < -0.2f)
            {
                yaw = -0.2f;
            }
            if (yaw > 0.2f)
            {
                yaw = 0.2f;
            }
            pitch += Random.Range(-0.01f, 0.01f);
            if (transform.position.y < minHeight)
            {
                pitch = pitch + 0.02f;
            }
            if (transform.position.y > maxHeight)
            {
                pitch = pitch - 0.01f;
            }
            if (pitch < -1.0f)
            {
                pitch = -1.0f;
            }
            if (pitch > 1.0f)
            {
                pitch = 1.0f;
            }
        }
        controller.Move(yaw, pitch, roll, throttle);
	}
	void OnCollisionEnter(Collision col)
	{
		GameObject go = GameObject.Instantiate(explosionPrefab);
		go.transform.position = transform.position;
        if (spawner != null)
        {
            // Respawn receives this same object, so the scoring below still runs; without a
            // spawner the object is destroyed at the end of the frame.
            spawner.Respawn(gameObject);
        }
        else
        {
            GameObject.Destroy(gameObject);
        }

        // A player ram gives 100 and counts under Ram; a missile kill gives 10 and a bullet kill
        // 20, both counted under UFO. Only the first matching case applies.
        if (col.gameObject.GetComponent<Player>() != null)
        {
            int killed = PlayerPrefs.GetInt("Ram");
            killed++;
            PlayerPrefs.SetInt("Ram", killed);
            int score = PlayerPrefs.GetInt("Score");
            score += 100;
            PlayerPrefs.SetInt("Score", score);
        }
        else if (col.gameObject.GetComponent<HomingMissle>() != null)
        {
            int killed = PlayerPrefs.GetInt("UFO");
            killed++;
            PlayerPrefs.SetInt("UFO", killed);
            int score = PlayerPrefs.GetInt("Score");
            score += 10;
            PlayerPrefs.SetInt("Score", score);
        }
        else if (col.gameObject.GetComponent<Bullet>() != null)
        {
            int killed = PlayerPrefs.GetInt("UFO");
            killed++;
            PlayerPrefs.SetInt("UFO", killed);
            int score = PlayerPrefs.GetInt("Score");
            score += 20;
            PlayerPrefs.SetInt("Score", score);
        }
	}
	void OnTriggerEnter(Collider other)
	{
		// Only one obstacle is tracked at a time; another ship entering is ignored until the
		// tracked one leaves.
		if (obstacle != null)
		{
			return;
		}
		FlyAI ai = other.GetComponent< FlyAI >();
		if (ai == null)
		{
			// Searching parents lets a collider on a child object stand for its ship.
			ai = other.GetComponentInParent< FlyAI >();
		}
		if (ai == null)
		{
			return;
		}
		obstacle = ai;
	}
	void OnTriggerExit(Collider other)
	{
		if (obstacle == null)
		{
			return;
		}
		FlyAI ai = other.GetComponent< FlyAI >();
		if (ai == null)
		{
			ai = other.GetComponentInParent< FlyAI >();
		}
		if (ai == null)
		{
			return;
		}
		// Only the tracked ship's exit clears it.
		if (obstacle == ai)
		{
			obstacle = null;
		}
	}

    private bool CalculateBomb()
    {
        if (player == null)
        {
            return false;
        }
        // t1 is the free-fall time from the drop point 5 below the ship down to height 0: from y
        // 50 with gravity -9.81, t1 = sqrt(90/9.81) ≈ 3.03 s.
        t1 = Mathf.Sqrt(Mathf.Abs(2 * (transform.position.y - 5) / Physics.gravity.y));
        // offset is the horizontal gap from the drop point to where the player will be after t1 at
        // its smoothed velocity; t2 is the time the bomb needs to cover it at the ship's speed.
        Vector3 offset = player.transform.position + t1 * playerVelocity - (transform.position + 5 * Vector3.down);
        offset.y = 0;
        t2 = offset.magnitude / velocity.magnitude;
        // The drop happens only when both times agree within 0.1 s; a zero ship speed makes t2
        // infinite or NaN and the test fails.
        if (Mathf.Abs(t2 - t1) < 0.1f)
        {
            return true;
        }
        return false;
    }
}
