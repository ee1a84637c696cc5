// Stand-in of Unity's physics (not a physics engine): rigid bodies moved by gathered forces and gravity
// at each step, and a sphere query by distance alone. Shapes and collision detection are left out: the
// host delivers OnCollisionEnter and OnTriggerEnter itself with SendMessage. See README.md.
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1;
		// Gathered until the physics step: accelerations over the step, and changes at once.
		private Vector3 acceleration, change, angularAcceleration, angularChange;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			Gather(force, mode, ref acceleration, ref change);
		}

		// Torque takes the mass as its inertia.
		public void AddTorque(Vector3 torque, ForceMode mode)
		{
			Gather(torque, mode, ref angularAcceleration, ref angularChange);
		}

		private void Gather(Vector3 v, ForceMode mode, ref Vector3 perSecond, ref Vector3 atOnce)
		{
			if (mode == ForceMode.Force || mode == ForceMode.Impulse)
			{
				v = v / mass;
			}
			if (mode == ForceMode.Force || mode == ForceMode.Acceleration)
			{
				perSecond += v;
			}
			else
			{
				atOnce += v;
			}
		}

		internal void Step(float dt)
		{
			velocity += (acceleration + Physics.gravity) * dt + change;
			angularVelocity += angularAcceleration * dt + angularChange;
			acceleration = change = angularAcceleration = angularChange = Vector3.zero;
			transform.position += velocity * dt;
			float turn = angularVelocity.magnitude * dt * 180 / Mathf.PI;
			if (turn > 0)
			{
				transform.rotation = Quaternion.AngleAxis(turn, angularVelocity) * transform.rotation;
			}
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Rigidbody rigidbody;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		// The step of each body on an active object.
		internal static void Step(float dt)
		{
			foreach (Rigidbody rb in Bodies())
			{
				rb.Step(dt);
			}
		}

		// A hit for each body within radius of the ray's origin.
		public static RaycastHit[] SphereCastAll(Ray ray, float radius, float maxDistance)
		{
			return Bodies().Where(rb => (rb.transform.position - ray.origin).magnitude <= radius)
				.Select(rb => new RaycastHit { rigidbody = rb }).ToArray();
		}

		private static Rigidbody[] Bodies()
		{
			return GameObject.ActiveComponents().OfType<Rigidbody>().ToArray();
		}
	}
}
