// Stand-in for the Unity engine (not Unity's code): rigidbodies moved by their velocity and
// gravity each fixed step, box colliders for raycasts, and no collision detection.
using System;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32 }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1f;
		public bool isKinematic;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;
		bool sleeping;

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		/// <summary>Force adds force / mass over one fixed step; Impulse adds force / mass at once.</summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			sleeping = false;
			velocity += force / mass * (mode == ForceMode.Impulse ? 1f : Time.fixedDeltaTime);
		}

		public void AddTorque(float x, float y, float z)
		{
			sleeping = false;
			angularVelocity += new Vector3(x, y, z) / mass * Time.fixedDeltaTime;
		}

		/// <summary>A push away from the position, falling off to nothing at the radius; full force where the radius is 0.</summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			Vector3 away = transform.position - explosionPosition;
			if (explosionRadius > 0f && away.magnitude > explosionRadius) return;
			float falloff = explosionRadius > 0f ? 1f - away.magnitude / explosionRadius : 1f;
			AddForce(away.normalized * explosionForce * falloff);
		}

		public bool IsSleeping() { return sleeping; }
		public void Sleep() { sleeping = true; }
		public void WakeUp() { sleeping = false; }

		internal void Step(float dt)
		{
			if (isKinematic || sleeping) return;
			if (useGravity) velocity += Physics.gravity * dt;
			transform.position += velocity * dt;
			transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles + angularVelocity * Mathf.Rad2Deg * dt);
		}
	}

	/// <summary>A box centred on the object's position, its size the object's lossyScale.</summary>
	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class Collision
	{
		public Collision(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; private set; }
		public Collider collider { get { return gameObject.collider; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		/// <summary>The nearest enabled collider of an active object whose box the ray crosses.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (Object found in Object.FindObjectsOfType(typeof(Collider)))
			{
				Collider c = (Collider)found;
				float distance;
				if (c.enabled && Crosses(ray, c.transform.position, c.transform.lossyScale / 2f, out distance) && distance < hitInfo.distance)
					hitInfo = new RaycastHit { collider = c, distance = distance };
			}
			return hitInfo.collider != null;
		}

		static bool Crosses(Ray ray, Vector3 centre, Vector3 half, out float distance)
		{
			float near = 0f, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { centre.x - Math.Abs(half.x), centre.y - Math.Abs(half.y), centre.z - Math.Abs(half.z) };
			float[] hi = { centre.x + Math.Abs(half.x), centre.y + Math.Abs(half.y), centre.z + Math.Abs(half.z) };
			distance = 0f;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1E-07f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			distance = near;
			return true;
		}

		internal static void Step(float dt)
		{
			foreach (Object body in Object.FindObjectsOfType(typeof(Rigidbody))) ((Rigidbody)body).Step(dt);
		}
	}
}
