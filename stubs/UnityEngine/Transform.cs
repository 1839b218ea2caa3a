// Stand-in for the Unity engine's Transform (not the engine itself): the hierarchy and the pose of an object.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Transform _parent;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// The child keeps its world pose, then moves with its new parent.
		public Transform parent {
			get { return _parent; }
			// The child keeps its world position and rotation but not its world scale, since
			// localScale is left as it was; Unity also adjusts the local scale.
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (_parent != null) { _parent.children.Remove(this); }
				_parent = value;
				if (value != null) { value.children.Add(this); }
				position = p;
				rotation = r;
				EngineHost.Refresh(this);
			}
		}

		public Transform root { get { return _parent == null ? this : _parent.root; } }

		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
			set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }

		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
		}

		// Turns about the object's own axis.
		public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up); }

		// Moves along the object's own axes.
		public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }

		/// <summary>
		/// This stub matches a direct child's name only; Unity's lookup also takes a
		/// slash-separated path to deeper descendants.
		/// </summary>
		public Transform FindChild(string name) { return children.Find(c => c.name == name); }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		// This transform, then every descendant depth first.
		internal IEnumerable<Transform> Subtree()
		{
			yield return this;
			foreach (Transform c in children.ToArray()) {
				foreach (Transform t in c.Subtree()) { yield return t; }
			}
		}
	}
}
