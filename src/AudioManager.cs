/*
 * Keeps a single AudioManager alive across scene loads and gives each configured Sound its own
 * AudioSource, which Play and Stop then find by name.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	public Sound[] sounds;
	public static AudioManager instance;

	void Awake() {

		// A manager arriving with a later scene destroys itself and returns before touching its
		// sounds, so the first instance's sources stay in use.
		if (instance == null) {
			instance = this;
		} else {
			Destroy (gameObject);
			return;
		}
		DontDestroyOnLoad (gameObject);

		foreach (Sound s in sounds) {
			s.source = gameObject.AddComponent<AudioSource> ();
			s.source.clip = s.clip;

			s.source.volume = s.volume;
			s.source.pitch = s.pitch;
			s.source.loop = s.loop;
		}
	}

	public void Play(string name) {
		// Array.Find returns the first match, so if two sounds share a name only the first is
		// played.
		Sound s = System.Array.Find (sounds, sound => sound.name == name);

		if (s == null) {
			Debug.LogWarning ("Sound: " + name + " not found!");
			return;
		}

		s.source.Play ();
	}

	public void Stop(string name) {
		Sound s = System.Array.Find (sounds, sound => sound.name == name);

		if (s == null) {
			Debug.LogWarning ("Sound: " + name + " not found!");
			return;
		}

		s.source.Stop ();
	}

}
