using UnityEngine;

/// <summary>
/// Holds the menu sounds: its two sources become the static ones that every button plays.
/// </summary>
public class GlobalMenuAudio : MonoBehaviour {
	public static AudioSource clickAudio, shiftAudio;
	public AudioSource click, shift;

	void Awake() {
		clickAudio = click;
		shiftAudio = shift;
	}
}
