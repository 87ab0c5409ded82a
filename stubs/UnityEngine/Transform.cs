// Stand-in for Unity's engine API (transforms, bounds and physics): positions add up the parent chain, boxes overlap, overlaps begin collisions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }

		public Vector3 localEulerAngles { get; set; }

		public Vector3 localScale { get; set; } = Vector3.one;

		/// <summary>
		/// World position is the parent's world position plus localPosition, with the parent's
		/// rotation and scale ignored in this stub, unlike Unity, which applies both; the setter
		/// reverses the same sum.
		/// </summary>
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// Reads and writes the local angles in this stub, unlike Unity, whose eulerAngles include
		/// every parent's rotation.
		/// </summary>
		public Vector3 eulerAngles
		{
			get { return localEulerAngles; }
			set { localEulerAngles = value; }
		}

		internal Quaternion rotation
		{
			get { return Quaternion.Euler(localEulerAngles); }
			set { localEulerAngles = value.eulerAngles; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				AttachTo(value);
				position = world;
				Engine.SyncTree(gameObject);
			}
		}

		internal void AttachTo(Transform newParent)
		{
			parentTransform = newParent;
			newParent.children.Add(this);
		}

		public Transform FindChild(string name)
		{
			return children.Find(child => child.name == name);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.magnitude == 0f)
			{
				return;
			}
			float toDegrees = (float) (180.0 / Math.PI);
			float yaw = (float) Math.Atan2(d.x, d.z) * toDegrees;
			float pitch = -(float) Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * toDegrees;
			localEulerAngles = new Vector3(Mathf.Repeat(pitch, 360f), Mathf.Repeat(yaw, 360f), 0f);
		}
	}

	public struct Bounds
	{
		private Vector3 center;
		public Vector3 size;

		internal Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}

		internal Vector3 min { get { return center - size * 0.5f; } }
		internal Vector3 max { get { return center + size * 0.5f; } }

		public bool Intersects(Bounds other)
		{
			Vector3 aMin = min, aMax = max, bMin = other.min, bMax = other.max;
			return aMin.x <= bMax.x && aMax.x >= bMin.x && aMin.y <= bMax.y && aMax.y >= bMin.y && aMin.z <= bMax.z && aMax.z >= bMin.z;
		}

		public void Expand(float amount)
		{
			size += new Vector3(amount, amount, amount);
		}

		internal static Bounds Place(Transform t, Vector3 center, Vector3 size)
		{
			Vector3 s = t.localScale;
			Vector3 scaled = Vector3.Scale(size, s);
			return new Bounds(t.position + Vector3.Scale(center, s), new Vector3(Math.Abs(scaled.x), Math.Abs(scaled.y), Math.Abs(scaled.z)));
		}
	}

	public class Renderer : Component
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		public Bounds bounds { get { return Bounds.Place(transform, center, size); } }
	}

	public abstract class Collider : Component
	{
		public abstract Bounds bounds { get; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		public override Bounds bounds { get { return Bounds.Place(transform, center, size); } }
	}

	public enum RigidbodyConstraints
	{
		FreezePositionY
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;

		/// <summary>
		/// Does nothing in this stub, unlike Unity, which pushes the body; AddExplosionForce below
		/// is empty in the same way.
		/// </summary>
		public void AddRelativeForce(Vector3 force)
		{
		}

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
		}

		public void MoveRotation(Quaternion rot)
		{
			transform.rotation = rot;
		}
	}

	public class Collision
	{
		private readonly Collider other;

		internal Collision(Collider other)
		{
			this.other = other;
		}

		public GameObject gameObject { get { return other.gameObject; } }
	}

	internal static class Physics
	{
		private static HashSet<long> touching = new HashSet<long>();

		internal static void Clear()
		{
			touching.Clear();
		}

		private static bool HasBody(Collider c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
			{
				if (t.gameObject.GetComponent<Rigidbody>() != null)
				{
					return true;
				}
			}
			return false;
		}

		internal static void Step()
		{
			List<Collider> live = new List<Collider>();
			List<bool> bodies = new List<bool>();
			List<Bounds> boxes = new List<Bounds>();
			foreach (Collider c in Engine.colliders)
			{
				if (!c.destroyed && c.gameObject.activeInHierarchy)
				{
					live.Add(c);
					bodies.Add(HasBody(c));
					boxes.Add(c.bounds);
				}
			}
			HashSet<long> now = new HashSet<long>();
			List<Collider[]> entering = new List<Collider[]>();
			for (int i = 0; i < live.Count; i++)
			{
				for (int j = i + 1; j < live.Count; j++)
				{
					if ((bodies[i] || bodies[j]) && live[i].gameObject != live[j].gameObject && boxes[i].Intersects(boxes[j]))
					{
						long key = ((long) live[i].id << 32) | (uint) live[j].id;
						now.Add(key);
						if (!touching.Contains(key))
						{
							entering.Add(new Collider[] { live[i], live[j] });
						}
					}
				}
			}
			touching = now;
			foreach (Collider[] pair in entering)
			{
				Send(pair[0], pair[1]);
				Send(pair[1], pair[0]);
			}
		}

		private static void Send(Collider to, Collider other)
		{
			if (to.destroyed || other.destroyed)
			{
				return;
			}
			Collision collision = new Collision(other);
			foreach (Component c in to.gameObject.components.ToArray())
			{
				if (c is MonoBehaviour && !c.destroyed)
				{
					Engine.Call((MonoBehaviour) c, "OnCollisionEnter", collision);
				}
			}
		}
	}
}
