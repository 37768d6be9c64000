/*
 * Fades a looping sound by the player's horizontal distance. Once registered with
 * VisibleObjectsManager, it starts the loop on an ObjectIsVisible call when the loop is not
 * already playing, and sets the volume on each call. ObjectIsInvisilbe stops the loop and disables
 * this component.
 */
using UnityEngine;

[RequireComponent(typeof(SoundPlayerSimple))]
public class Set3DSounds : MonoBehaviour, IVisualizable
{
    [Range(0, 1)]
    public float maxVolume = 1f;
    float minVolume = 0f;

    SoundPlayerSimple soundPlayer;
    AudioSource audioSource;

    bool soundIsPlaying = false;

    public bool setRandomPitch = true;

    public Vector2 TransformPosition { get { return transform.position; } }

    void Awake()
    {
        soundPlayer = GetComponent<SoundPlayerSimple>();
        audioSource = GetComponent<AudioSource>();
        VisibleObjectsManager.iVisualizable.Add(this);

        if (minVolume > maxVolume)
            minVolume = maxVolume;

        audioSource.volume = minVolume;
        if (setRandomPitch)
            audioSource.pitch = Random.Range(0.85f, 1.15f);

    }

    public void ObjectIsVisible()
    {
        //here set volumes;

        if (!soundIsPlaying)
        {
            soundPlayer.PlaySoundLooped();
            soundIsPlaying = true;
        }

        float plyaerPosX = PlayerInfo.position.x;
        float objPosX = transform.position.x;
        float distance = Mathf.Abs(plyaerPosX - objPosX);

        float lerpValue = 0f;
        // InverseLerp(range, 0, distance) is 1 at distance 0 and 0 at range or beyond; with
        // visibleValue 10 and distance 4 it gives 0.6. The range is visibleValue when the player's
        // x is below the object's, and invisibleValue otherwise.
        if (plyaerPosX < objPosX)
        {
            // plyaer is  behind object
            lerpValue = Mathf.InverseLerp(VisibleObjectsManager.visibleValue, 0f, distance);
        }
        else
        {
            // plyaer is  in front of object
            lerpValue = Mathf.InverseLerp(VisibleObjectsManager.invisibleValue, 0f, distance);
        }
        // With minVolume at 0, this is maxVolume * lerpValue.
        audioSource.volume = (maxVolume - minVolume) * lerpValue;
    }

    public void ObjectIsInvisilbe()
    {
        //stop sounds if is playing
        if (soundIsPlaying)
        {
            soundPlayer.StopSound();
            soundIsPlaying = false;
        }

        this.enabled = false;
    }


}
