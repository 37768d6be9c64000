/*
 * Picks the sounds for a player death from the number the player-death event carries and plays
 * them together through SoundPlayerMultiple, each sound taking the next pooled AudioSource.
 * Numbers 0 and 5 play nothing. The other matched numbers get a high-pitched scream, together with
 * a hazard clip or the death sound. Any number not matched, such as 19, plays the scream and the
 * death sound within minMaxPitchRange.
 */
using UnityEngine;

public class PlayerDeathSounds : MonoBehaviour
{
    SoundPlayerMultiple soundPlayer;

    public AudioClip deathSound;
    public AudioClip screamSound;

    public AudioClip laserSound;
    public AudioClip lavaSound;
    public AudioClip sawSound;
    public AudioClip acidSound;
    public AudioClip flameDeathSound;
    public AudioClip crusherDeath;

    public Vector2 minMaxPitchRange = new Vector2(0.8f, 1.2f);

    void OnEnable()
    {
        EventManager.onPlayerDeath += PlaySoundOnDeath;
    }

    void OnDisable()
    {
        EventManager.onPlayerDeath -= PlaySoundOnDeath;
    }

    void Awake()
    {
        soundPlayer = GetComponent<SoundPlayerMultiple>();
    }

    void Start()
    {
    }

    void PlaySoundOnDeath(int number)
    {
        //long fall
        if (number == 0)
        {
        }
        else if (number == 1 || number == 2 || number == 6 || number == 7 || number == 12 || number == 15 || number == 16 || number == 17 || number == 18)
        {

            // The scream is pitched well above normal, here 2.5 to 3 times, while the death sound
            // varies between 0.8 and 1.5.
            soundPlayer.PlaySoundRandomPitch(deathSound, 0.8f, 1.5f);
            soundPlayer.PlaySoundRandomPitch(screamSound, 2.5f, 3f);
        }
        else if (number == 3)
        {
            // This overload fixes pitch at 1 and sets volume to 0.56. The volume stays on that
            // pooled source for later sounds that do not set one.
            soundPlayer.PlaySound(laserSound, 0.56f);
            soundPlayer.PlaySoundRandomPitch(screamSound, 2.2f, 2.5f);
        }
        //looooooooooong Lava falll
        else if (number == 4)
        {
            soundPlayer.PlaySound(lavaSound);
            soundPlayer.PlaySoundRandomPitch(screamSound, 2.2f, 2.5f);
        }
        //bottomless fall
        else if (number == 5)
        {

        }

        //SAW
        else if (number == 9)
        {
            // The fourth argument is the volume, 0.56 here, with pitch between 1.0 and 1.1.
            soundPlayer.PlaySoundRandomPitch(sawSound, 1.0f, 1.1f, 0.56f);
            soundPlayer.PlaySoundRandomPitch(screamSound, 2.2f, 3f);
        }
        //Acid Pool
        else if (number == 10)
        {
            soundPlayer.PlaySoundRandomPitch(acidSound, minMaxPitchRange.x, minMaxPitchRange.y);
            soundPlayer.PlaySoundRandomPitch(deathSound, minMaxPitchRange.x, minMaxPitchRange.y);

            soundPlayer.PlaySoundRandomPitch(screamSound, 2.2f, 2.5f);

        }
        //flames
        else if (number == 11)
        {
            soundPlayer.PlaySoundRandomPitch(flameDeathSound, 0.9f, 1.1f, 0.75f);
            soundPlayer.PlaySoundRandomPitch(screamSound, 2.2f, 2.5f);
        }
        //bloody pit
        else if (number == 8 || number == 13)
        {
            soundPlayer.PlaySoundRandomPitch(deathSound, minMaxPitchRange.x, minMaxPitchRange.y);
            soundPlayer.PlaySoundRandomPitch(screamSound, 2.2f, 2.5f);
        }
        //elevator crusher
        else if (number == 14)
        {
            // Three sounds start at once, so three pooled sources are taken; with fewer sources on
            // the object, the earliest of these sounds is cut off.
            soundPlayer.PlaySoundRandomPitch(crusherDeath, minMaxPitchRange.x, minMaxPitchRange.y, 0.75f);
            soundPlayer.PlaySoundRandomPitch(deathSound, minMaxPitchRange.x, minMaxPitchRange.y);
            soundPlayer.PlaySoundRandomPitch(screamSound, 2.2f, 2.5f);
        }

        else
        {
            //punch dead
            soundPlayer.PlaySoundRandomPitch(screamSound, minMaxPitchRange.x, minMaxPitchRange.y);
            soundPlayer.PlaySoundRandomPitch(deathSound, minMaxPitchRange.x, minMaxPitchRange.y);
        }

    }

}
