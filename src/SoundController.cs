using UnityEngine;
using System;

/// <summary>
/// The truck's engine sound, on the truck's own AudioSource. It runs from the start until
/// StopSounds(true) silences it; StopSounds(false) lets it play again.
/// </summary>
[Serializable]
public class SoundController : MonoBehaviour {

	public virtual void Start () {
		audio.Play();
	}

	public virtual void StopSounds (bool stop) {
		if (stop)
			audio.Stop();
		else
			audio.Play();
	}
}
