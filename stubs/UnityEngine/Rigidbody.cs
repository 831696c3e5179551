// Stand-in for the Unity engine: Rigidbody, colliders and collisions (state only, no simulation).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	public enum RigidbodyConstraints { None }

	public sealed class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1f, drag, angularDrag = 0.05f;
		public RigidbodyConstraints constraints;

		Vector3 Change(Vector3 f, ForceMode mode)
		{
			switch (mode)
			{
				case ForceMode.Force: return f * (Time.fixedDeltaTime / mass);
				case ForceMode.Acceleration: return f * Time.fixedDeltaTime;
				case ForceMode.Impulse: return f / mass;
				default: return f;
			}
		}
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode) { velocity += Change(force, mode); }
		public void AddRelativeForce(Vector3 force) { AddRelativeForce(force, ForceMode.Force); }
		public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.TransformDirection(force), mode); }
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode) { AddForce(force, mode); }
		public void AddTorque(Vector3 torque) { AddTorque(torque, ForceMode.Force); }
		public void AddTorque(Vector3 torque, ForceMode mode) { angularVelocity += Change(torque, mode); }
	}

	public class PhysicMaterial : Object
	{
		public PhysicMaterial() { }
		public PhysicMaterial(string name) { this.name = name; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public PhysicMaterial sharedMaterial;
		public PhysicMaterial material
		{
			get { if (sharedMaterial == null || !sharedMaterial.name.EndsWith(" (Instance)")) sharedMaterial = new PhysicMaterial((sharedMaterial == null ? "Default" : sharedMaterial.name) + " (Instance)"); return sharedMaterial; }
			set { sharedMaterial = value; }
		}
		public Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r != null) return r; } return null; }
		}
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center, size = new Vector3(1, 1, 1);

		// Half the size of the box in world space, taken as axis-aligned.
		internal Vector3 WorldHalf
		{
			get { Vector3 s = Vector3.Scale(size, transform.lossyScale); return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f; }
		}
	}
	public sealed class SphereCollider : Collider { }
	public sealed class WheelCollider : Collider { }

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;

		// A collision of self with another body. The contacts are where their boxes (axis-aligned; a collider that is no
		// box, or none, is a point) touch: the corners of the face they meet on, across the axis they are least deep into
		// each other along (or farthest apart), in the middle of a gap; the normal points from the other body to self.
		public Collision(Collider other, GameObject self)
		{
			collider = other;
			float[] a = Box(self.GetComponent<Collider>() ?? (Component)self.transform), b = Box(other), lo = new float[3], hi = new float[3];
			int axis = 0;
			for (int i = 0; i < 3; i++)
			{
				lo[i] = Math.Max(a[i] - a[i + 3], b[i] - b[i + 3]);
				hi[i] = Math.Min(a[i] + a[i + 3], b[i] + b[i + 3]);
				if (hi[i] - lo[i] < hi[axis] - lo[axis]) axis = i;
			}
			float[] n = new float[3];
			n[axis] = a[axis] < b[axis] ? -1f : 1f;
			List<ContactPoint> points = new List<ContactPoint>();
			for (int corner = 0; corner < 8; corner++)
			{
				float[] p = new float[3];
				for (int i = 0; i < 3; i++)
					p[i] = i == axis || lo[i] > hi[i] ? (lo[i] + hi[i]) * 0.5f : (corner >> i & 1) == 0 ? lo[i] : hi[i];
				ContactPoint c = new ContactPoint { point = new Vector3(p[0], p[1], p[2]), normal = new Vector3(n[0], n[1], n[2]) };
				if (!points.Exists(q => q.point == c.point)) points.Add(c);
			}
			contacts = points.ToArray();
		}
		// The centre and half size of a collider's box in world space
		static float[] Box(Component c)
		{
			BoxCollider box = c as BoxCollider;
			Vector3 center = box != null ? c.transform.TransformPoint(box.center) : c.transform.position;
			Vector3 half = box != null ? box.WorldHalf : Vector3.zero;
			return new[] { center.x, center.y, center.z, half.x, half.y, half.z };
		}
		public Transform transform { get { return collider.transform; } }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}
}
