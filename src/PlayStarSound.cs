/*
 * Plays pickUpStar at a random pitch within minMaxPitchRange on each star pick-up event; the
 * pickup position is not used.
 */
using UnityEngine;

public class PlayStarSound : MonoBehaviour
{
    public AudioClip pickUpStar;

    SoundPlayerSimple soundPlayer;

    public Vector2 minMaxPitchRange = new Vector2(0.8f, 1.2f);

    void OnEnable()
    {
        EventManager.onPickUpStar += OnPickUpStar;
    }

    void OnDisable()
    {
        EventManager.onPickUpStar -= OnPickUpStar;

    }

    void Awake()
    {
        soundPlayer = GetComponent<SoundPlayerSimple>();
    }

    void OnPickUpStar(Vector3 pos)
    {
        soundPlayer.PlaySoundRandomPitch(pickUpStar, minMaxPitchRange.x, minMaxPitchRange.y);
    }
}
