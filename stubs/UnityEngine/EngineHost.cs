// Stand-in for the Unity engine's player loop (not the engine itself): the scene's objects, the messages
// sent to scripts, invokes on game time, and the frame that the host drives one call at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		class Invocation { public MonoBehaviour target; public string method; public float due, repeat; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		static bool loading;
		public static bool quit;

		// The objects of the current scene.
		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		// Ends the scene and clears the engine's state, so that a new run starts from nothing.
		public static void Reset()
		{
			End();
			scenes.Clear();
			Input.Clear();
			Time.time = 0;
			Time.timeScale = 1f;
			AudioListener.volume = 1f;
			AudioListener.pause = false;
			Application.loadedLevelName = string.Empty;
			quit = false;
		}

		static void End()
		{
			foreach (GameObject o in objects) { o.destroyed = true; }
			objects.Clear();
			invocations.Clear();
		}

		// Objects built by the scene's code get their messages once the whole scene stands.
		internal static void Load(string name)
		{
			End();
			Application.loadedLevelName = name;
			loading = true;
			scenes[name]();
			loading = false;
			foreach (GameObject o in objects.ToArray()) {
				if (o.transform.parent == null) { Refresh(o.transform); }
			}
		}

		// Sends Awake, OnEnable and OnDisable where an object's liveness has changed.
		internal static void Refresh(Transform top)
		{
			if (loading) { return; }
			foreach (Transform t in top.Subtree().ToArray()) {
				GameObject o = t.gameObject;
				bool now = o.activeInHierarchy;
				if (now == o.isLive) { continue; }
				o.isLive = now;
				foreach (MonoBehaviour mb in o.components.OfType<MonoBehaviour>().ToArray()) {
					if (o.activeInHierarchy != now) { break; }
					if (now && !mb.awoken) { Wake(mb); } else { Sync(mb); }
				}
			}
		}

		internal static void Wake(MonoBehaviour mb)
		{
			mb.awoken = true;
			Send(mb, "Awake");
			Sync(mb);
		}

		internal static void Sync(MonoBehaviour mb)
		{
			bool on = mb.awoken && mb.enabled && mb.gameObject.isLive;
			if (on == mb.isOn || loading) { return; }
			mb.isOn = on;
			Send(mb, on ? "OnEnable" : "OnDisable");
		}

		// The most derived declaration of the message, whatever its access.
		static void Send(MonoBehaviour mb, string message)
		{
			string key = mb.GetType().FullName + "." + message;
			MethodInfo m;
			if (!messages.TryGetValue(key, out m)) {
				for (Type t = mb.GetType(); m == null && t != null; t = t.BaseType) {
					m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				messages[key] = m;
			}
			if (m != null) {
				try {
					m.Invoke(mb, null);
				} catch (TargetInvocationException e) {
					throw e.InnerException;
				}
			}
		}

		static bool Running(MonoBehaviour mb) { return mb.gameObject.activeInHierarchy && mb.enabled; }

		// Start runs once, before the first update, while the script is live and enabled.
		static void Call(MonoBehaviour mb, string message)
		{
			if (!Running(mb)) { return; }
			if (!mb.started) {
				mb.started = true;
				Send(mb, "Start");
				if (!Running(mb)) { return; }
			}
			if (message != "Start") { Send(mb, message); }
		}

		internal static void Schedule(MonoBehaviour mb, string method, float time, float repeat)
		{
			invocations.Add(new Invocation { target = mb, method = method, due = Time.time + time, repeat = repeat });
		}

		internal static void Cancel(MonoBehaviour mb, string method)
		{
			invocations.RemoveAll(i => i.target == mb && (method == null || i.method == method));
		}

		// One frame: Start where due, FixedUpdate, the rigid bodies' step, Update, due invokes, LateUpdate.
		public static void Frame()
		{
			Time.deltaTime = Time.FRAME * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (string message in new[] { "Start", "FixedUpdate", "Update", "LateUpdate" }) {
				if (message == "LateUpdate") { RunInvocations(); }
				foreach (MonoBehaviour mb in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray()) {
					Call(mb, message);
				}
				if (message == "FixedUpdate") {
					foreach (GameObject o in objects.ToArray().Where(g => g.activeInHierarchy)) {
						Rigidbody body = o.GetComponent<Rigidbody>();
						if (body != null) { o.transform.position = o.transform.position + body.velocity * Time.deltaTime; }
					}
				}
			}
			Input.EndFrame();
		}

		static void RunInvocations()
		{
			foreach (Invocation i in invocations.ToArray()) {
				if (i.due > Time.time + 1e-4f || !invocations.Contains(i)) { continue; }
				if (i.repeat >= 0) { i.due += i.repeat; } else { invocations.Remove(i); }
				if (!i.target.gameObject.destroyed) { Send(i.target, i.method); }
			}
		}
	}
}
