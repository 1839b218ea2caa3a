// Stand-in for the Unity engine's sound, animation and camera components (not the engine itself).
// No sound plays and no frame is drawn: each keeps what it was asked to do.
using System.Linq;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool isPlaying;
		public bool ignoreListenerVolume;

		public void Play() { isPlaying = true; }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public class Animation : Behaviour
	{
		string playing;

		public bool Play(string animation) { playing = animation; return true; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		// The live camera tagged MainCamera.
		public static Camera main {
			get {
				GameObject o = EngineHost.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == "MainCamera" && g.GetComponent<Camera>() != null);
				return o == null ? null : o.GetComponent<Camera>();
			}
		}

		public static Camera mainCamera { get { return main; } }

		// Screen units are world units: the ray starts in front of the scene and looks along +z.
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, position.y, -1000), Vector3.forward); }
	}
}
