/*
 * Holds four clips and, through the static Instance set in Awake, plays any given clip at its own
 * position.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {
	public static AudioController Instance;
	public AudioClip lose;
	public AudioClip win;
	public AudioClip destory;
	public AudioClip hit4;

	void Awake () {
		Instance = this;
	}

	public void playAudio (AudioClip clip) {
		AudioSource.PlayClipAtPoint(clip, transform.position);
	}
}
