// Stand-in for the Unity engine's GameObject (not the engine itself): named, tagged objects holding components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, destroyed, isLive;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Add(new Transform());
			EngineHost.objects.Add(this);
			foreach (Type t in components) { AddComponent(t); }
		}

		public Transform transform { get { return (Transform)components[0]; } }

		// Its own flag; it is live only while it and every parent are active.
		public bool active {
			get { return activeSelf; }
			set { activeSelf = value; EngineHost.Refresh(transform); }
		}

		public bool activeInHierarchy {
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (Transform t in transform.Subtree()) { t.gameObject.activeSelf = state; }
			EngineHost.Refresh(transform);
		}

		Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component AddComponent(Type type)
		{
			Component c = Add((Component)Activator.CreateInstance(type));
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && isLive) { EngineHost.Wake(mb); }
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		// The scripts and the engine stand-in are one assembly, where the class is found by its name.
		public Component AddComponent(string className) { return AddComponent(Type.GetType(className)); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public static GameObject Find(string name)
		{
			return EngineHost.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return EngineHost.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
		}
	}
}
