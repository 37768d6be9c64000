/*
 * Drives a looping platform sound from visibility and motion. It registers with
 * VisibleObjectsManager, waits in Start until it is marked visible, then starts the loop. While
 * visible it watches the PlatformMove and MovingEnemy on the parent; the first time each is seen
 * moving, it bends the pitch up and back over that move's duration. Once marked invisible it stops
 * the sound and disables the AudioSource. Start runs a single time, so the sound does not come
 * back.
 */
using UnityEngine;
using System.Collections;

public class PlayPlatfromSound : MonoBehaviour, IVisualizable
{
    /// <summary>
    /// The Vector3 position converts to Vector2, dropping z.
    /// </summary>
    public Vector2 TransformPosition { get { return transform.position; } }
    SoundPlayerSimple soundPlayer;
    AudioSource source;

    //play sound when copressed
    PlatformMove platfromMove;

    public float pitchRange1 = 2f;
    public float pitchRange2 = 3f;
    Set3DSounds set3Dsounds;
    MovingEnemy movingEnemy;

    bool isVisible;

    void Awake()
    {
        source = GetComponent<AudioSource>();
        soundPlayer = GetComponent<SoundPlayerSimple>();
        platfromMove = transform.parent.GetComponent<PlatformMove>();
        movingEnemy = transform.parent.GetComponent<MovingEnemy>();
        VisibleObjectsManager.iVisualizable.Add(this);
    }

    public void ObjectIsVisible()
    {
        isVisible = true;
    }

    public void ObjectIsInvisilbe()
    {
        isVisible = false;
    }

    IEnumerator Start()
    {
        while (!isVisible)
        {
            yield return null;
        }

        soundPlayer.PlaySoundLooped();

        bool sound01Played = false;
        bool sound02Played = false;

        while (isVisible)
        {
            //fade sounds if player jumps off platform
            if (!sound01Played && platfromMove.platformMoveState == PlatformMove.PlatformMoveState.MovingAfterJump)
            {
                float lerpTime = 0f;
                // speed is used as the sweep's total time in seconds; speed 2 gives one second up
                // to pitchRange1 and one second back.
                float halfTime = platfromMove.speed * 0.5f;
                while (lerpTime < halfTime)
                {
                    lerpTime += Time.deltaTime;
                    float pecentage = lerpTime / halfTime;
                    source.pitch = Mathf.Lerp(1, pitchRange1, pecentage);

                    yield return null;
                }
                while (lerpTime < platfromMove.speed)
                {
                    lerpTime += Time.deltaTime;
                    // lerpTime keeps counting from the first half, so the way back counts from
                    // halfTime.
                    float pecentage = (lerpTime - halfTime) / halfTime;
                    source.pitch = Mathf.Lerp(pitchRange1, 1, pecentage);
                    yield return null;
                }
                // Each sweep runs once and finishes even if visibility ends during it, since
                // isVisible is checked only at the top of the outer loop.
                sound01Played = true;
                yield return null;
            }
            if (!sound02Played && movingEnemy.movingToEndPos)
            {
                float lerpTime = 0f;
                // The same up-and-back pitch sweep, paced by moveDuration and peaking at
                // pitchRange2.
                float halfTime = movingEnemy.moveDuration * 0.5f;
                while (lerpTime < halfTime)
                {
                    lerpTime += Time.deltaTime;
                    float pecentage = lerpTime / halfTime;
                    source.pitch = Mathf.Lerp(1, pitchRange2, pecentage);
                    yield return null;
                }
                while (lerpTime < movingEnemy.moveDuration)
                {
                    lerpTime += Time.deltaTime;
                    float pecentage = (lerpTime - halfTime) / halfTime;
                    source.pitch = Mathf.Lerp(pitchRange2, 1, pecentage);
                    yield return null;
                }
                sound02Played = true;
                yield return null;
            }
            yield return null;

        }
        // Reached once ObjectIsInvisilbe clears isVisible.
        soundPlayer.StopSound();
        source.enabled = false;
    }
}
