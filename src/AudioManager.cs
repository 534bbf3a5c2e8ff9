/*
 * Plays music and effect clips through two AudioSources. Each play first checks GameManager's
 * musicOn or soundOn flag, and each change handler writes that flag, mutes the source and saves at
 * once.
 */
using UnityEngine;

/// <summary>
/// Music and effects; silent while GameManager says music or sound is off.
/// </summary>
public class AudioManager : Singleton<AudioManager>
{
    public AudioSource musicSource;
    public AudioSource effectsSource;
    public AudioClip[] songs;
    public AudioClip[] taps;
    public AudioClip[] sounds;

    public void PlayTap(int index)
    {
        if (GameManager.Instance.soundOn)
        {
            effectsSource.PlayOneShot(taps[index]);
        }
    }

    public void PlaySound(int index)
    {
        if (GameManager.Instance.soundOn)
        {
            effectsSource.PlayOneShot(sounds[index]);
        }
    }

    public void PlayRandomSong()
    {
        if (GameManager.Instance.musicOn)
        {
            // Random.Range with int bounds excludes the maximum, so with three songs the index is
            // 0, 1 or 2.
            musicSource.clip = songs[Random.Range(0, songs.Length)];
            musicSource.Play();
        }
    }

    public void StopMusic()
    {
        musicSource.Stop();
    }

    /// <summary>
    /// The toggles are inverted: true means muted.
    /// </summary>
    public void MusicChange(bool muted)
    {
        GameManager.Instance.musicOn = !muted;
        // The flag and the source's mute are both set, so a song that is already playing falls
        // silent at once.
        musicSource.mute = muted;
        GameManager.Instance.SaveLocal();
    }

    public void SoundChange(bool muted)
    {
        GameManager.Instance.soundOn = !muted;
        effectsSource.mute = muted;
        GameManager.Instance.SaveLocal();
    }
}
