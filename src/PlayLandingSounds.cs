/*
 * Plays a random clip from landings on each player-landing event, at a pitch picked between
 * minMaxPitchRange.x and .y, through the SoundPlayerMultiple on this object.
 */
using UnityEngine;

public class PlayLandingSounds : MonoBehaviour
{

    SoundPlayerMultiple soundPlayer;

    public Vector2 minMaxPitchRange = new Vector2(0.8f, 1.2f);

    public AudioClip[] landings;

    void OnEnable()
    {
        EventManager.onPlayerLanding += OnLand;
    }

    void OnDisable()
    {
        EventManager.onPlayerLanding -= OnLand;
    }

    void Awake()
    {
        soundPlayer = GetComponent<SoundPlayerMultiple>();
    }


    void OnLand()
    {
        // Random.Range with int arguments excludes the upper bound, so the index runs from 0 to
        // landings.Length - 1.
        int index = Random.Range(0, landings.Length);
        soundPlayer.PlaySoundRandomPitch(landings[index], minMaxPitchRange.x, minMaxPitchRange.y);

    }

}
