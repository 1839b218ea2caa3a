// Stand-in for the Unity engine's colliders, rays, layers and rigid bodies (not the engine itself).
namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool enabled = true;

		public abstract Bounds bounds { get; }

		// Casts the ray against this collider alone.
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float d = bounds.Intersect(ray);
			if (d < 0 || d > distance) { return false; }
			hitInfo.point = ray.GetPoint(d);
			hitInfo.distance = d;
			hitInfo.collider = this;
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		public override Bounds bounds { get { return new Bounds(center, size).ToWorld(transform); } }
	}

	public static class Physics
	{
		// The nearest hit over the live, enabled colliders of the layers in the mask.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (GameObject o in EngineHost.objects.ToArray()) {
				Collider c = o.GetComponent<Collider>();
				RaycastHit hit;
				if (c != null && o.activeInHierarchy && c.enabled && (layerMask & (1 << o.layer)) != 0
					&& c.Raycast(ray, out hit, distance) && (!found || hit.distance < hitInfo.distance)) {
					hitInfo = hit;
					found = true;
				}
			}
			return found;
		}
	}

	public static class LayerMask
	{
		static readonly string[] NAMES = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", null, null, null, "Terrain" };

		public static int NameToLayer(string layerName) { return System.Array.IndexOf(NAMES, layerName); }
	}

	// Moves its object by its velocity at every fixed step.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}
}
