/*
 * Plays music and ambience through PlayMusic, which swaps the clip on a source and restarts it
 * from the beginning. Effects go through PlayOneShot on effectSource, so they overlap rather than
 * cut each other off. The sources and clips come from the inspector, and staticscript gives other
 * scripts the first enabled instance.
 */
using UnityEngine;

/// <summary>
/// Music is replaced on its source, effects play once over it.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager staticscript;

	[Header ("Sources")]
	public AudioSource musicSource;
	public AudioSource ambienceSource;
	public AudioSource effectSource;

	[Header ("Clips")]
	public AudioClip inGameMusic;
	public AudioClip carSelectionMusic;
	public AudioClip ambience;
	public AudioClip buttonSound;
	public AudioClip nextCarClick;
	public AudioClip levelWin;
	public AudioClip levelFail;

	void OnEnable ()
	{
		if (staticscript == null) {
			staticscript = this;
		}
	}

	void OnDisable ()
	{
		if (staticscript != null) {
			staticscript = null;
		}
	}

	public void InGameMusic ()
	{
		PlayMusic (musicSource, inGameMusic);
	}

	/// <summary>
	/// Only the music source stops; ambience keeps playing.
	/// </summary>
	public void StopIngameSound ()
	{
		musicSource.Stop ();
	}

	public void CarSelectionPage ()
	{
		PlayMusic (musicSource, carSelectionMusic);
	}

	public void Ambience ()
	{
		PlayMusic (ambienceSource, ambience);
	}

	public void ButtonSound ()
	{
		effectSource.PlayOneShot (buttonSound);
	}

	public void NextCarClick ()
	{
		effectSource.PlayOneShot (nextCarClick);
	}

	public void LevelWin ()
	{
		effectSource.PlayOneShot (levelWin);
	}

	public void LevelFail ()
	{
		effectSource.PlayOneShot (levelFail);
	}

	void PlayMusic (AudioSource _source, AudioClip _clip)
	{
		_source.clip = _clip;
		_source.Play ();
	}
}
