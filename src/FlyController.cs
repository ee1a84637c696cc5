/*
 * Flies a rigidbody from control values that Move stores and each physics step applies: forward
 * thrust that fades as speed nears maxSpeed, separate drag on sideways and forward motion, lift
 * that cancels gravity plus a vertical push from pitch, yaw torque with angular damping, and a
 * torque that rights the craft.
 */
using UnityEngine;

public class FlyController : MonoBehaviour 
{
	private Rigidbody rb;
	public float maxSpeed = 0;
	public float power = 0;
    public float speed = 0;
    private float yaw;
    private float pitch;
    private float roll;
    private float throttle;

    public float p;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        if (rb == null)
        {
            Destroy(this);
        }
    }

    void FixedUpdate()
    {
        speed = Vector3.Dot(transform.forward, rb.velocity);

        p = 0;
        if (throttle > 0 && speed < maxSpeed)
        {
            // The thrust factor is the cosine of the speed share times π/2: 1 at rest, about 0.71
            // at half maxSpeed and 0 at maxSpeed.
            p = Mathf.Cos((Mathf.PI / 2) * Mathf.Max(0, speed) / maxSpeed);
        }
        else if (throttle < 0 && speed > -maxSpeed)
        {
            p = Mathf.Cos((Mathf.PI / 2) * Mathf.Max(0, -speed) / maxSpeed);
        }
        rb.AddForce(transform.forward * throttle * 3 * power * p, ForceMode.Acceleration);
		
		Vector3 velocity = rb.velocity;
		Vector3 fVel = transform.forward * Vector3.Dot(transform.forward, velocity);
		velocity -= fVel;
		// Drag grows with v² + v; at equal speed sideways drag is four times forward drag, and
		// full throttle cuts forward drag to 5%.
		float drag = 0.02f * (velocity.sqrMagnitude + velocity.magnitude);
        rb.AddForce(- velocity.normalized * drag, ForceMode.VelocityChange);
		
		drag = 0.005f * (fVel.sqrMagnitude + fVel.magnitude) * (1 - 0.95f * Mathf.Sqrt(Mathf.Abs(throttle)));
		rb.AddForce(- fVel.normalized * drag, ForceMode.VelocityChange);

		Vector3 to = Vector3.up;
		// Lift cancels gravity exactly, then adds an upward acceleration of 100·pitch, so pitch
		// 0.5 gives 50 units/s².
		rb.AddForce((-Physics.gravity - Vector3.down * 100 * pitch) * rb.mass, ForceMode.Force);

        rb.AddTorque(transform.up * yaw, ForceMode.Acceleration);
		Vector3 angularVelocity = rb.angularVelocity;
		if (angularVelocity.sqrMagnitude > 0)
		{
			rb.AddTorque(- angularVelocity * 0.02f, ForceMode.VelocityChange);
		}
		
		// Roll
		
		Vector3 rollAxis = Vector3.Cross(transform.up, to);
		float rollAngleCos = Vector3.Dot(transform.up, to);
		// While the craft's up still points upward, a torque about up × world up turns it back to
		// level; when it is upside down, a forward push is applied instead.
		if (rollAngleCos > 1e-5f)
		{
			rb.AddTorque(15 * rollAxis, ForceMode.Acceleration);
		}
		if (rollAngleCos < -1e-5f)
		{
			rb.AddForce(15 * transform.forward, ForceMode.Acceleration);
		}

    }

    public void Move(float yaw, float pitch, float roll, float throttle)
    {
        this.yaw = yaw;
        this.pitch = pitch;
        this.roll = roll;
        this.throttle = throttle;
    }
}
