// Stand-in for the Unity engine's Object and its attributes (not the engine itself).
using System;

namespace UnityEngine
{
	public class Object
	{
		string _name;

		public virtual string name { get { return _name; } set { _name = value; } }

		// An engine object tests true while it exists.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null); }

		public override string ToString() { return name + " (" + GetType().Name + ")"; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	public static class Random { }
}
