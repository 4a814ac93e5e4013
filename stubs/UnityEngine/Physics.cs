// Stand-in for the Unity engine (4.x API): ray casts against box colliders, and the bodies and
// collision reports the scripts touch. No physics is simulated: bodies keep what is set on them.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	// A box centred on its object, sized by the object's scale, aligned with the world axes.
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		// The distance along the ray to the box, as the engine reports it: a ray that starts inside
		// the box does not see it.
		internal bool Cast(Vector3 origin, Vector3 direction, out float distance)
		{
			Vector3 centre = transform.position, scale = transform.localScale;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			Slab(origin.x, direction.x, centre.x, Math.Abs(size.x * scale.x) / 2, ref near, ref far);
			Slab(origin.y, direction.y, centre.y, Math.Abs(size.y * scale.y) / 2, ref near, ref far);
			Slab(origin.z, direction.z, centre.z, Math.Abs(size.z * scale.z) / 2, ref near, ref far);
			distance = near;
			return near >= 0 && near <= far;
		}

		static void Slab(float origin, float direction, float centre, float half, ref float near, ref float far)
		{
			if (direction == 0)
			{
				if (Math.Abs(origin - centre) > half)
					near = float.PositiveInfinity;
				return;
			}
			float t1 = (centre - half - origin) / direction, t2 = (centre + half - origin) / direction;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float angularDrag = 0.05f;
		public float mass = 1;
		public Vector3 velocity;

		// A force over one physics step of 0.02 s changes the velocity; nothing moves the body.
		public void AddForce(Vector3 force)
		{
			velocity += force * (0.02f / mass);
		}
	}

	public class Collision
	{
		public Collider collider;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;

		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		// The nearest box collider of an active object within maxDistance.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			direction = direction.normalized;
			foreach (BoxCollider box in EngineHost.boxes)
			{
				float distance;
				if (box.enabled && box.gameObject.activeInHierarchy && box.Cast(origin, direction, out distance) && distance <= maxDistance)
				{
					maxDistance = distance;
					hitInfo = new RaycastHit { collider = box, distance = distance, point = origin + direction * distance };
				}
			}
			return hitInfo.collider != null;
		}
	}
}
