// Stand-in for the Unity engine (UnityEngine): 2D physics without simulation. Bodies keep their
// velocity and forces change it, but nothing moves; rays are cast against box colliders only,
// as axis-aligned boxes; collisions are delivered by the host (Host.Collide).
using System;

namespace UnityEngine
{
	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float mass = 1;
		/// <summary>An impulse changes the velocity at once; a force acts over one 0.02 s physics step.</summary>
		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
		{
			velocity += force * ((mode == ForceMode2D.Impulse ? 1 : 0.02f) / mass);
		}
	}

	public class PhysicsMaterial2D : Object
	{
		public float friction = 0.4f;
		public float bounciness;
	}

	public class Collider2D : Behaviour
	{
		public PhysicsMaterial2D sharedMaterial;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		public Vector2 offset;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public struct JointMotor2D
	{
		public float motorSpeed;
		public float maxMotorTorque;
	}

	public class WheelJoint2D : Behaviour
	{
		public JointMotor2D motor;
		public bool useMotor;
	}

	public struct ContactPoint2D
	{
		public Vector2 point;
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public ContactPoint2D[] contacts;
	}

	public struct RaycastHit2D
	{
		public Vector2 point;
		public float distance;
		public Collider2D collider;
	}

	public static class Physics2D
	{
		/// <summary>The nearest hit of the enabled box colliders on the mask's layers; a miss gives a zero point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -5)
		{
			var best = new RaycastHit2D { distance = float.PositiveInfinity };
			Vector2 dir = direction.normalized;
			foreach (BoxCollider2D box in Object.FindObjectsOfType<BoxCollider2D>())
			{
				if (!box.enabled || (layerMask & 1 << box.gameObject.layer) == 0)
					continue;
				Vector3 scale = box.transform.lossyScale;
				Vector2 centre = (Vector2)box.transform.position + new Vector2(box.offset.x * scale.x, box.offset.y * scale.y);
				Vector2 half = new Vector2(Math.Abs(box.size.x * scale.x), Math.Abs(box.size.y * scale.y)) / 2;
				float near = 0, far = distance;
				if (!Slab(origin.x, dir.x, centre.x - half.x, centre.x + half.x, ref near, ref far)
					|| !Slab(origin.y, dir.y, centre.y - half.y, centre.y + half.y, ref near, ref far)
					|| near >= best.distance)
					continue;
				best = new RaycastHit2D { point = origin + dir * near, distance = near, collider = box };
			}
			return best.collider == null ? new RaycastHit2D() : best;
		}

		static bool Slab(float start, float dir, float min, float max, ref float near, ref float far)
		{
			if (Math.Abs(dir) < 1e-9f)
				return start >= min && start <= max;
			float t1 = (min - start) / dir, t2 = (max - start) / dir;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}
	}
}
