/*
 * Plays the clip already set on this object's AudioSource once, through SoundPlayerSimple, when
 * the player-teleported event fires.
 */
using UnityEngine;

public class PlayLevelEndExplosion : MonoBehaviour
{
    SoundPlayerSimple soundPlayer;

    void OnEnable()
    {
        EventManager.onPlayerIsTeleported += Play;
    }

    void OnDisable()
    {
        EventManager.onPlayerIsTeleported -= Play;
    }

    void Awake()
    {
        soundPlayer = GetComponent<SoundPlayerSimple>();
    }


    void Play()
    {
        soundPlayer.PlaySound();
    }

}
