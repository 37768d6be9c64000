/*
 * Builds up a looping charge sound at level end. Delay seconds after the player-win event, it
 * starts the loop and ramps pitch from 1 to pitchMaxVaule and volume from 0 to 1 over chargerTime.
 * The teleport event stops it.
 */
using UnityEngine;
using System.Collections;

public class PlayLevelEndCharger : MonoBehaviour
{

    public float chargerTime;
    public float delay = 1f;
    public float pitchMaxVaule;

    SoundPlayerSimple soundPlayer;
    AudioSource source;

    void OnEnable()
    {
        EventManager.onPlayerWin += Play;
        EventManager.onPlayerIsTeleported += Stop;
    }

    void OnDisable()
    {
        EventManager.onPlayerWin -= Play;
        EventManager.onPlayerIsTeleported -= Stop;
    }

    void Awake()
    {

        soundPlayer = GetComponent<SoundPlayerSimple>();
        source = GetComponent<AudioSource>();
    }

    void Play(int number)
    {
        // Invoke finds the method by its name string, so renaming StartMyCoroutine breaks the
        // delayed start without a compile error.
        Invoke("StartMyCoroutine", delay);

    }

    IEnumerator Play_Corouytine()
    {
        soundPlayer.PlaySoundLooped();
        float lerpTime = 0;

        while (lerpTime < chargerTime)
        {
            lerpTime += Time.deltaTime;
            // Halfway through chargerTime, percentage is 0.5, giving volume 0.5 and a pitch midway
            // to pitchMaxVaule.
            float percentage = lerpTime / chargerTime;
            source.pitch = Mathf.Lerp(1f, pitchMaxVaule, percentage);
            source.volume = Mathf.Lerp(0f, 1f, percentage);


            yield return null;
        }
    }
    void Stop()
    {
        soundPlayer.StopSound();
    }

    void StartMyCoroutine()
    {
        StartCoroutine(Play_Corouytine());
    }
}
