// Stand-in for the Unity engine: Rigidbody, colliders and collisions (state only, no simulation).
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

		public Collision(Collider other)
		{
			collider = other;
			contacts = new[] { new ContactPoint { point = other.transform.position, normal = Vector3.up } };
		}
		public Transform transform { get { return collider.transform; } }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}
}
