/*
 * Wraps the single AudioSource on this object with play, looped-play, stop and pause calls. It
 * follows the pause event and the video-advert finished event on its own.
 */
using UnityEngine;

public class SoundPlayerSimple : MonoBehaviour
{
    AudioSource source;

    void OnEnable()
    {
        EventManager.onPauseGame += OnPause;
        AdColony.OnVideoFinished += OnVideAdvert;
    }
    void OnDisable()
    {
        EventManager.onPauseGame -= OnPause;
        AdColony.OnVideoFinished -= OnVideAdvert;
    }
    void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Plays the clip already set on the source; pitch is left as an earlier call set it.
    /// </summary>
    public void PlaySound()
    {
        source.loop = false;
        source.Play();
    }

    public void PlaySound(AudioClip clip)
    {
        source.clip = clip;
        source.loop = false;
        source.Play();
    }

    /// <summary>
    /// Sets pitch and then goes through PlaySound, so loop is switched off as well.
    /// </summary>
    public void PlaySoundRandomPitch(float lowPitchRange, float highPitchRange)
    {
        float pitch = Random.Range(lowPitchRange, highPitchRange);
        source.pitch = pitch;
        PlaySound();

    }

    public void PlaySoundRandomPitch(AudioClip clip, float lowPitchRange, float highPitchRange)
    {
        float pitch = Random.Range(lowPitchRange, highPitchRange);
        source.pitch = pitch;
        PlaySound(clip);


    }

    public void PlaySoundLooped(AudioClip clip)
    {
        source.clip = clip;
        source.loop = true;
        source.Play();
    }

    public void PlaySoundLooped()
    {
        source.loop = true;
        source.Play();
    }

    public void StopSound()
    {
        if (source.isPlaying)
        {
            source.Stop();
        }
    }

    public void Pause()
    {
        if (source.isPlaying)
            source.Pause();
    }
    /// <summary>
    /// Called without an isPlaying check, since a paused source does not report playing.
    /// </summary>
    public void UnPause()
    {
        source.UnPause();
    }

    void OnPause(bool pause)
    {
        if (pause)
        {
            Pause();
        }
        else
        {
            UnPause();
        }
    }

    /// <summary>
    /// This only pauses; nothing here resumes the sound after the advert.
    /// </summary>
    void OnVideAdvert(bool b)
    {
        Pause();
    }
}
