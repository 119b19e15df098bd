/*
 * Loads an audio clip from Resources and attaches it to a new GameObject's AudioSource.
 */
using UnityEngine;

public class onesound {
	public AudioClip ac;
	public AudioSource azz;

	public onesound() {
	}
	public onesound(string resource_string) {
		azz = new GameObject ().AddComponent<AudioSource> ();
		ac = Resources.Load (resource_string) as AudioClip;
		azz.clip = ac;
	}
}
