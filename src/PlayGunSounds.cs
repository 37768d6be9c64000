/*
 * Plays audioClip01 through the SoundPlayerSimple on this object each time any GunEnemy raises its
 * shot event; the number passed with the event is not used.
 */
using UnityEngine;

public class PlayGunSounds : MonoBehaviour
{

    public AudioClip audioClip01;

    SoundPlayerSimple soundPlayer;

    void OnEnable()
    {
        GunEnemy.onShot += OnShot;
    }
    void OnDisable()
    {
        GunEnemy.onShot -= OnShot;
    }

    void Start()
    {
        soundPlayer = GetComponent<SoundPlayerSimple>();
    }

    void OnShot(int number)
    {
        soundPlayer.PlaySound(audioClip01);
    }
}
