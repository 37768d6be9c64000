/*
 * Plays a menu click from allclips each time the menu-sound event fires, through the
 * SoundPlayerMultiple on the same object.
 */
using UnityEngine;

public class PlayClickButtonSound : MonoBehaviour
{

    public AudioClip []allclips;

    SoundPlayerMultiple soundPlayer;

    void OnEnable()
    {
        soundPlayer = GetComponent<SoundPlayerMultiple>();

        EventManager.onPlayMenuSound += Click;
    }

    void OnDisable()
    {
        EventManager.onPlayMenuSound -= Click;
    }

    void Awake()
    {
    }


    /// <summary>
    /// Numbers at or past allclips.Length fall back to clip 0; with three clips, 5 plays clip 0.
    /// </summary>
    void Click(int soundNum)
    {
        if (soundNum < allclips.Length)
            soundPlayer.PlaySound(allclips[soundNum]);
        else
            soundPlayer.PlaySound(allclips[0]);
    }

}
