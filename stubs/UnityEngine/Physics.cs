// Stand-in for the Unity engine: Physics.Raycast against box colliders taken as axis-aligned boxes, Ray, RaycastHit, LayerMask.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point, normal;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.attachedRigidbody != null ? collider.attachedRigidbody.transform : collider.transform; } }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;
		internal static HashSet<(int, int)> ignored = new HashSet<(int, int)>();

		public static void IgnoreLayerCollision(int layer1, int layer2) { IgnoreLayerCollision(layer1, layer2, true); }
		/// <summary>
		/// Any pair of ints is accepted and stored here, whereas Unity rejects layer numbers
		/// outside 0 to 31.
		/// </summary>
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			var key = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
			if (ignore) ignored.Add(key); else ignored.Remove(key);
		}
		public static bool GetIgnoreLayerCollision(int layer1, int layer2) { return ignored.Contains((Math.Min(layer1, layer2), Math.Max(layer1, layer2))); }

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Raycast(ray.origin, ray.direction, out hit, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask) { return Raycast(ray.origin, ray.direction, out hit, maxDistance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(origin, direction, out hit, float.PositiveInfinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) { return Raycast(origin, direction, out hit, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			bool found = false;
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
				foreach (Component c in go.components)
				{
					if (!(c is BoxCollider box) || !box.enabled || c.destroyed) continue;
					// Only the centre goes through the transform, and the slab test runs along the
					// world axes, so a rotated box is hit as if it were not rotated, unlike Unity.
					Vector3 center = go.transform.TransformPoint(box.center);
					if (Slab(origin - center, d, box.WorldHalf, out float t, out Vector3 n) && t <= best)
					{
						best = t;
						found = true;
						hit = new RaycastHit { collider = box, distance = t, point = origin + d * t, normal = n };
					}
				}
			}
			return found;
		}

		// Ray against an axis-aligned box centred at the origin; a ray starting inside does not hit.
		static bool Slab(Vector3 o, Vector3 d, Vector3 half, out float tEnter, out Vector3 normal)
		{
			tEnter = float.NegativeInfinity; normal = Vector3.zero;
			float tExit = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z, hi = i == 0 ? half.x : i == 1 ? half.y : half.z;
				if (Math.Abs(di) < 1e-9f) { if (oi < -hi || oi > hi) return false; continue; }
				float t1 = (-hi - oi) / di, t2 = (hi - oi) / di;
				float sign = -1f;
				if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; sign = 1f; }
				if (t1 > tEnter)
				{
					tEnter = t1;
					normal = new Vector3(i == 0 ? sign : 0, i == 1 ? sign : 0, i == 2 ? sign : 0);
				}
				tExit = Math.Min(tExit, t2);
			}
			return tEnter >= 0f && tEnter <= tExit;
		}
	}

	public struct LayerMask
	{
		static readonly string[] names = new string[32];
		static LayerMask()
		{
			names[0] = "Default"; names[1] = "TransparentFX"; names[2] = "Ignore Raycast"; names[4] = "Water"; names[5] = "UI";
			names[31] = "Car_Layer";
		}
		public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
	}
}
