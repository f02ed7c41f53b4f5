// A stand-in for the Unity engine's physics: gravity, the ground plane y = 0, sphere colliders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum ForceMode { Impulse }

	public class Rigidbody : Component {
		public float mass = 1;
		public Vector3 velocity;
		public bool isKinematic;
		bool grounded;

		public Vector3 position {
			get => transform.position;
			set => transform.position = value;
		}

		public void AddForce(Vector3 force, ForceMode mode) {
			if ( ! isKinematic) velocity += force / mass;
		}

		// On the ground it bounces at half speed or rests, and slides to a stop. Landing is a collision.
		internal void Step() {
			velocity.y -= 9.81f * PlayerLoop.step;
			position += velocity * PlayerLoop.step;
			float radius = GetComponent<SphereCollider>()?.radius ?? 0;
			bool onGround = position.y < radius;
			if (onGround) {
				position = new Vector3(position.x, radius, position.z);
				velocity = new Vector3(velocity.x * .9f, velocity.y < -1 ? velocity.y / -2 : 0, velocity.z * .9f);
				if ( ! grounded) Physics.Collide(this, null);
			}
			grounded = onGround;
		}
	}

	public class Collider : Component { }

	public class SphereCollider : Collider {
		public float radius = .5f;
	}

	public class Collision {
		public Collider collider; // null for the ground
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 normal;
	}

	public struct LayerMask {
		public int value;

		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}

	public static class Physics {
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Step() {
			foreach (Rigidbody body in PlayerLoop.All<Rigidbody>().Where(b => ! b.isKinematic)) body.Step();
			List<SphereCollider> colliders = PlayerLoop.All<SphereCollider>();
			foreach (SphereCollider one in colliders) {
				foreach (SphereCollider other in colliders.Where(c => c != one)) {
					if (Vector3.Distance(one.transform.position, other.transform.position) >= one.radius + other.radius) {
						touching.Remove((one, other));
					} else if (touching.Add((one, other))) {
						Collide(one, other);
					}
				}
			}
		}

		internal static void Collide(Component target, Collider other) {
			foreach (Behaviour behaviour in target.GetComponents<Behaviour>()) {
				PlayerLoop.Send(behaviour, "OnCollisionEnter", new Collision { collider = other });
			}
		}

		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask) {
			hit = new RaycastHit();
			foreach (SphereCollider sphere in PlayerLoop.All<SphereCollider>().Where(c => (layerMask & 1 << c.gameObject.layer) != 0)) {
				Vector3 toCenter = sphere.transform.position - ray.origin;
				float along = Vector3.Dot(toCenter, ray.direction);
				float inside = sphere.radius * sphere.radius - (Vector3.Dot(toCenter, toCenter) - along * along);
				float distance = along - (float)Math.Sqrt(Math.Max(inside, 0));
				if (inside < 0 || distance < 0 || distance > maxDistance) continue;
				maxDistance = distance;
				hit.collider = sphere;
				hit.normal = (ray.direction * distance - toCenter).normalized;
			}
			return hit.collider != null;
		}
	}
}
