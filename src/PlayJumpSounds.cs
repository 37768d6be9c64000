/*
 * Plays a random clip from jumps at a random pitch within minMaxPitchRange on each player-jump
 * event.
 */
using UnityEngine;

public class PlayJumpSounds : MonoBehaviour
{
    SoundPlayerMultiple soundPlayer;

    public Vector2 minMaxPitchRange = new Vector2(0.8f, 1.2f);

    public AudioClip[] jumps;

    void OnEnable()
    {
        EventManager.onPlayerJump += OnJump;
    }

    void OnDisable()
    {
        EventManager.onPlayerJump -= OnJump;
    }

    void Awake()
    {
        soundPlayer = GetComponent<SoundPlayerMultiple>();
    }


    void OnJump(bool repeated)
    {
        int index = Random.Range(0, jumps.Length);
        // The index is drawn on every call, but when repeated is true nothing plays.
        if (!repeated)
            soundPlayer.PlaySoundRandomPitch(jumps[index], minMaxPitchRange.x, minMaxPitchRange.y);
    }

}
