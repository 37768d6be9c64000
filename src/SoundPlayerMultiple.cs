/*
 * Plays overlapping one-shot and looped clips by sharing all AudioSources on this object as a
 * round-robin pool. Each play takes the source at the front of a queue and sends it to the back.
 * Pause events pause or resume every source, and the level-reload event and OnDisable stop them.
 * The video-advert finished event pauses them. Callers give the clip, the pitch and sometimes the
 * volume with each call.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundPlayerMultiple : MonoBehaviour
{
    /// <summary>
    /// The same sources as the queue, kept in a fixed order for pausing.
    /// </summary>
    AudioSource[] audioSourcesArray;
    Queue<AudioSource> audioSources;
    int orderNumber;

    void OnEnable()
    {
        EventManager.onPauseGame += OnPause;
        EventManager.onLevelReload += StopAll;
        AdColony.OnVideoFinished += OnVideAdvert;
    }
    void OnDisable()
    {
        StopAll(true);

        EventManager.onPauseGame -= OnPause;
        EventManager.onLevelReload -= StopAll;
        AdColony.OnVideoFinished -= OnVideAdvert;

    }

    void Awake()
    {
        audioSourcesArray = GetComponents<AudioSource>();

        audioSources = new Queue<AudioSource>(GetComponents<AudioSource>());
    }

    /// <summary>
    /// Turns the queue over: the oldest source is stopped and moved to the back, so with N sources
    /// the (N+1)th sound cuts off the first. loop is set to false, because PlaySoundLooped may have
    /// left it true.
    /// </summary>
    AudioSource GetAudioSource()
    {
        var source = audioSources.Dequeue();
        source.loop = false;

        if (source.isPlaying)
        {
            source.Stop();
        }

        audioSources.Enqueue(source);

        return source;

    }
    /// <summary>
    /// Pitch is reset to 1 but volume is not, so a source keeps whatever volume an earlier volume
    /// overload gave it.
    /// </summary>
    public void PlaySound(AudioClip clip)
    {
        AudioSource source = GetAudioSource();

        source.pitch = 1f;
        source.clip = clip;
        source.Play();
    }

    public void PlaySound(AudioClip clip, float volume)
    {
        AudioSource source = GetAudioSource();
        source.clip = clip;
        source.pitch = 1f;
        source.volume = volume;
        source.Play();
    }

    public void PlaySoundRandomPitch(AudioClip clip, float lowPitchRange, float highPitchRange)
    {
        float pitch = Random.Range(lowPitchRange, highPitchRange);
        AudioSource source = GetAudioSource();
        source.pitch = pitch;
        source.clip = clip;
        source.Play();

    }

    public void PlaySoundRandomPitch(AudioClip clip, float lowPitchRange, float highPitchRange, float volume)
    {
        float pitch = Random.Range(lowPitchRange, highPitchRange);
        AudioSource source = GetAudioSource();
        source.volume = volume;
        source.pitch = pitch;
        source.clip = clip;
        source.Play();

    }

    /// <summary>
    /// Pitch is left as the source last had it, and loop stays true until GetAudioSource hands this
    /// source out again.
    /// </summary>
    public void PlaySoundLooped(AudioClip clip)
    {
        AudioSource source = GetAudioSource();
        source.loop = true;
        source.clip = clip;
        source.Play();
    }

    void StopAll(bool b)
    {
        foreach (AudioSource a in audioSources)
        {
            a.Stop();
        }
    }

    public void PauseAll()
    {
        for (int i = 0; i < audioSourcesArray.Length; i++)
        {
            if (audioSourcesArray[i].isPlaying)
                audioSourcesArray[i].Pause();
        }
    }
    public void UnPauseAll()
    {
        for (int i = 0; i < audioSourcesArray.Length; i++)
        {
            // UnPause is called on every source, because paused sources do not report isPlaying.
            audioSourcesArray[i].UnPause();
        }
    }

    void OnPause(bool pause)
    {
        if (pause)
        {
            PauseAll();
        }
        else
        {
            UnPauseAll();
        }
    }

    /// <summary>
    /// This only pauses; the sources stay paused until a later unpause event.
    /// </summary>
    void OnVideAdvert(bool b)
    {
        PauseAll();
    }
}
