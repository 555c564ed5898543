using UnityEngine;

/// <summary>
/// The level's looping background track: calm until an enemy is alerted, then the alert track.
/// </summary>
public class PlayBgSound : MonoBehaviour {
	public AudioClip calm;
	public AudioClip alert;

	void Start () {
		audio.clip = calm;
		audio.loop = true;
		audio.Play();
	}

	void SwitchSound () {
		if (audio.clip != alert) {
			audio.clip = alert;
			audio.Play();
		}
	}
}
