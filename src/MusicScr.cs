/*
 * Keeps one music player across scene loads. The first instance becomes the static instance, and
 * later copies destroy their object. It switches between the menu and game clips and starts
 * playback only when MyConst.music allows it.
 */
using UnityEngine;

public class MusicScr : MonoBehaviour
{
	AudioSource aus;
	public static MusicScr instance = null;
	public AudioClip gameMusic, menuMusic;
	int state = 0; //0-menu, 1-game
	void Awake ()
	{
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}
		aus = GetComponent<AudioSource> ();
		DontDestroyOnLoad (gameObject);
	}

	public void playMenu ()
	{
		state = 0;
		aus.clip = menuMusic;
		if (MyConst.music) {
			aus.Play ();
		}
	}

	public void playGame ()
	{
		// Calling playGame again while game music is already playing does nothing, so the track
		// keeps going instead of restarting.
		if (state == 1 && aus.isPlaying)
			return;
		state = 1;
		aus.clip = gameMusic;
		if (MyConst.music) {
			aus.Play ();
		}
	}

	public void pause ()
	{
		aus.Pause ();
	}

	public void stop ()
	{
		aus.Stop ();
	}

	public void playThis (AudioClip new_music)
	{
		aus.clip = new_music;
		aus.Play ();
	}

	public void continuePlay ()
	{
		aus.Play ();
	}
}
