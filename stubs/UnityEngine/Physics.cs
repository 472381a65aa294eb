// Stand-in for the Unity engine's physics, kept plain: a Rigidbody's velocity moves it, box
// colliders are axis-aligned boxes (rotation and scale ignored) that raise trigger and collision
// messages and answer raycasts, with no collision response. Wheel colliders hold what is set on
// them and find no ground.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public bool isKinematic;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		/// <summary>The Rigidbody on this object or the nearest one above it.</summary>
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody body = t.GetComponent<Rigidbody>();
					if (body != null)
					{
						return body;
					}
				}
				return null;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal Vector3 Min => transform.position + center - size / 2f;
		internal Vector3 Max => transform.position + center + size / 2f;
	}

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
		public ContactPoint[] contacts { get; internal set; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
	}

	public static class LayerMask
	{
		/// <summary>The layer's number from the host's layer names, -1 for an unknown name.</summary>
		public static int NameToLayer(string layerName) => Array.IndexOf(Host.Layers, layerName);
	}

	public static class Physics
	{
		internal static readonly Dictionary<(BoxCollider, BoxCollider), bool> touching = new Dictionary<(BoxCollider, BoxCollider), bool>();

		private static List<BoxCollider> Boxes() => Host.objects.Where(o => o.inScene && o.activeInHierarchy)
			.SelectMany(o => o.components.OfType<BoxCollider>()).Where(b => b.enabled).ToList();

		/// <summary>Nearest box the ray enters within maxDistance; boxes holding the origin are passed.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			float nearest = maxDistance;
			foreach (BoxCollider box in Boxes())
			{
				Vector3 min = box.Min, max = box.Max;
				float enter = 0f, exit = float.MaxValue;
				bool inside = true;
				for (int axis = 0; axis < 3; axis++)
				{
					float o = Axis(ray.origin, axis), d = Axis(ray.direction, axis), lo = Axis(min, axis), hi = Axis(max, axis);
					inside &= o > lo && o < hi;
					if (Math.Abs(d) < 1e-7f)
					{
						if (o < lo || o > hi) exit = -1f;
						continue;
					}
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (!inside && enter <= exit && enter <= nearest)
				{
					nearest = enter;
					hitInfo = new RaycastHit { collider = box, point = ray.origin + ray.direction * enter };
				}
			}
			return hitInfo.collider != null;
		}

		private static float Axis(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;

		/// <summary>
		/// One fixed step: velocities move their bodies, then each pair of overlapping boxes on
		/// different bodies, at least one of them a Rigidbody's, gets its messages.
		/// </summary>
		internal static void Simulate()
		{
			foreach (GameObject o in Host.objects.Where(o => o.inScene && o.activeInHierarchy).ToList())
			{
				Rigidbody body = o.GetComponent<Rigidbody>();
				if (body != null && !body.isKinematic)
				{
					o.transform.position += body.velocity * Time.fixedDeltaTime;
				}
			}
			List<BoxCollider> boxes = Boxes();
			Rigidbody[] bodies = boxes.Select(box => box.attachedRigidbody).ToArray();
			var now = new Dictionary<(BoxCollider, BoxCollider), bool>();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					Rigidbody ra = bodies[i], rb = bodies[j];
					if ((ra == null && rb == null) || ra == rb || !Overlap(a, b))
					{
						continue;
					}
					bool trigger = a.isTrigger || b.isTrigger, entered = !touching.ContainsKey((a, b));
					now[(a, b)] = trigger;
					if (trigger)
					{
						Send(a, entered ? "OnTriggerEnter" : "OnTriggerStay", b);
						Send(b, entered ? "OnTriggerEnter" : "OnTriggerStay", a);
					}
					else if (entered)
					{
						Send(a, "OnCollisionEnter", Hit(a, b));
						Send(b, "OnCollisionEnter", Hit(b, a));
					}
				}
			}
			foreach (var pair in touching.Keys.ToList())
			{
				var (a, b) = pair;
				if (touching[pair] && !now.ContainsKey(pair) && a != null && b != null)
				{
					Send(a, "OnTriggerExit", b);
					Send(b, "OnTriggerExit", a);
				}
			}
			touching.Clear();
			foreach (var pair in now)
			{
				touching[pair.Key] = pair.Value;
			}
		}

		private static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}

		/// <summary>The collision as self sees it: the contact at the middle of the overlap, its normal along the shallowest axis, from other to self.</summary>
		private static Collision Hit(BoxCollider self, BoxCollider other)
		{
			Vector3 lo = new Vector3(Math.Max(self.Min.x, other.Min.x), Math.Max(self.Min.y, other.Min.y), Math.Max(self.Min.z, other.Min.z));
			Vector3 hi = new Vector3(Math.Min(self.Max.x, other.Max.x), Math.Min(self.Max.y, other.Max.y), Math.Min(self.Max.z, other.Max.z));
			Vector3 depth = hi - lo, away = self.transform.position - other.transform.position;
			Vector3 normal = depth.x <= depth.y && depth.x <= depth.z ? new Vector3(Math.Sign(away.x), 0f, 0f)
				: depth.y <= depth.z ? new Vector3(0f, Math.Sign(away.y), 0f) : new Vector3(0f, 0f, Math.Sign(away.z));
			return new Collision { gameObject = other.gameObject, contacts = new[] { new ContactPoint { point = (lo + hi) / 2f, normal = normal } } };
		}

		private static void Send(Collider target, string message, object argument)
		{
			foreach (MonoBehaviour b in target.gameObject.components.OfType<MonoBehaviour>().ToList())
			{
				if (!target.destroyed)
				{
					Host.Call(b, message, argument);
				}
			}
		}
	}

	public struct JointSpring
	{
		public float spring, damper;
	}

	public struct WheelFrictionCurve
	{
		public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness;
	}

	public struct WheelHit
	{
		public Vector3 point;
	}

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle, radius = 0.5f, mass = 20f, suspensionDistance = 0.3f;
		public JointSpring suspensionSpring;
		public WheelFrictionCurve forwardFriction, sidewaysFriction;

		/// <summary>The wheel's turning speed, which the host sets.</summary>
		public float rpm { get; set; }

		/// <summary>There is no ground here, so no hit.</summary>
		public bool GetGroundHit(out WheelHit hit)
		{
			hit = default;
			return false;
		}
	}
}
