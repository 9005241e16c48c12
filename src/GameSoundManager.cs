/*
 * Awake adds one looping AudioSource for music and one for effects to its own object and makes the
 * clips, so the other calls need Awake to have run first. Effects go through PlayOneShot and may
 * overlap one another; SoundStopAll stops both sources at once.
 */
using UnityEngine;

/// <summary>
/// Plays the music and effects through its own AudioSources; the clips are blank placeholders.
/// </summary>
public class GameSoundManager : Singleton<GameSoundManager>
{
	protected GameSoundManager() {}

	AudioSource bgm;
	AudioSource sfx;
	AudioClip clip_BGM, clip_Click, clip_Get, clip_Sugar, clip_LvUp;

	void Awake()
	{
		bgm = gameObject.AddComponent<AudioSource>();
		bgm.loop = true;
		sfx = gameObject.AddComponent<AudioSource>();

		// 44100 samples at 44100 Hz make one second of mono music, and each effect's 4410 samples
		// last a tenth of a second.
		clip_BGM = AudioClip.Create("BGM", 44100, 1, 44100, false);
		clip_Click = AudioClip.Create("Click", 4410, 1, 44100, false);
		clip_Get = AudioClip.Create("Get", 4410, 1, 44100, false);
		clip_Sugar = AudioClip.Create("Sugar", 4410, 1, 44100, false);
		clip_LvUp = AudioClip.Create("LvUp", 4410, 1, 44100, false);
	}

	public void SoundStopAll()
	{
		bgm.Stop();
		sfx.Stop();
	}

	public void PlayBGM()
	{
		bgm.clip = clip_BGM;
		bgm.Play();
	}

	public void PlayClick()
	{
		sfx.PlayOneShot(clip_Click);
	}

	public void Play_Get()
	{
		sfx.PlayOneShot(clip_Get);
	}

	public void Play_Sugar()
	{
		sfx.PlayOneShot(clip_Sugar);
	}

	public void Play_LvUp()
	{
		sfx.PlayOneShot(clip_LvUp);
	}
}
