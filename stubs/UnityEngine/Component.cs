// Stand-in for the Unity engine's Component, Behaviour and MonoBehaviour (not the engine itself).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		// This object's components first, then its children's, depth first.
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			List<Component> found = new List<Component>();
			foreach (Transform t in transform.Subtree()) {
				if (!includeInactive && !t.gameObject.activeInHierarchy) { continue; }
				foreach (Component c in t.gameObject.components) {
					if (type.IsInstanceOfType(c)) { found.Add(c); }
				}
			}
			return found.ToArray();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled {
			get { return _enabled; }
			set {
				_enabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null) { EngineHost.Sync(mb); }
			}
		}
	}

	// Messages (Awake, OnEnable, Start, Update...) are found by name on the script's class.
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, isOn, started;

		public void Invoke(string methodName, float time) { EngineHost.Schedule(this, methodName, time, -1); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			EngineHost.Schedule(this, methodName, time, repeatRate);
		}

		public void CancelInvoke() { EngineHost.Cancel(this, null); }
		public void CancelInvoke(string methodName) { EngineHost.Cancel(this, methodName); }
	}
}
