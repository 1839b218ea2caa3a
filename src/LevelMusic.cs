using UnityEngine;

/// <summary>
/// Sits on the main camera beside its music source.
/// </summary>
public class LevelMusic : MonoBehaviour {

	// Music plays at the music volume alone; every other sound goes through the listener at the effects volume.
	public void SetupLevelMusic(CurrentConfig cc) {
		audio.ignoreListenerVolume = true;
		audio.volume = cc.musicVolume;
		AudioListener.volume = cc.fxVolume;
		audio.Play();
	}
}
