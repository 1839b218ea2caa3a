// Stand-in for the Unity engine's meshes, renderers, text meshes and materials (not the engine itself).
// Nothing is drawn: what an object shows is what its components hold.

namespace UnityEngine
{
	public class Mesh : Object
	{
		Vector3[] _vertices = new Vector3[0];
		Vector2[] _uv = new Vector2[0];
		public Bounds bounds;

		public Vector3[] vertices { get { return (Vector3[])_vertices.Clone(); } set { _vertices = (Vector3[])value.Clone(); } }
		public Vector2[] uv { get { return (Vector2[])_uv.Clone(); } set { _uv = (Vector2[])value.Clone(); } }

		public void RecalculateBounds() { bounds = Bounds.Around(_vertices); }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		// Width of one character, in the object's units.
		internal const float CHARACTER_WIDTH = 0.5f;
		public string text = string.Empty;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		// The mesh's box in the world, or for a text its longest line's width.
		public Bounds bounds {
			get {
				TextMesh text = GetComponent<TextMesh>();
				if (text != null) {
					int longest = 0;
					foreach (string line in text.text.Split('\n')) { longest = System.Math.Max(longest, line.Length); }
					return new Bounds(transform.position, new Vector3(longest * TextMesh.CHARACTER_WIDTH * transform.lossyScale.x, 0, 0));
				}
				MeshFilter filter = GetComponent<MeshFilter>();
				return filter == null ? new Bounds(transform.position, Vector3.zero) : filter.mesh.bounds.ToWorld(transform);
			}
		}
	}

	public class MeshRenderer : Renderer { }
}
