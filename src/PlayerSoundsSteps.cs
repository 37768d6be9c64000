/*
 * Plays footsteps while the player runs. One coroutine alternates the left and right foot sources
 * with a random step clip and pitch, waiting stepTime after each step. A running flag, set by
 * events, switches the coroutine between stepping and silence. Jump and death events clear the
 * flag, landing and level-loaded events set it, and pause events pause or resume both feet.
 */
using UnityEngine;
using System.Collections;

public class PlayerSoundsSteps : MonoBehaviour
{

    public Vector2 pitchValue = new Vector2(0.9f, 1.1f);

    bool running = true;

    public AudioClip[] steps;
    public AudioSource leftFoot;
    public AudioSource rightFoot;

    public float stepTime = 0.3f;

    WaitForSeconds _waitForSecond;
    /// <summary>
    /// Created once in Start from stepTime, so later changes to stepTime have no effect. While it
    /// is still null, Start has not run yet.
    /// </summary>
    public WaitForSeconds WaitForSecond { get { return _waitForSecond; } }

    void OnEnable()
    {
        EventManager.onPlayerJump += NotRuning;
        EventManager.onPlayerLanding += Runing;
        EventManager.onLevelReload += StopSounds;
        EventManager.onPlayerDeath += NotRuning;
        EventManager.onLevelIsLoaded += OnGameStarted;
        EventManager.onPauseGame += OnPause;
        EventManager.onGameStarted += StartSounds;
        // Enabled again after Start: the steps stopped by OnDisable start again.
        if (_waitForSecond != null)
            StartCoroutine(PlayStepsSounds_Coroutine());
    }

    void OnDisable()
    {
        EventManager.onPlayerJump -= NotRuning;
        EventManager.onPlayerLanding -= Runing;
        EventManager.onLevelReload -= StopSounds;
        EventManager.onPlayerDeath -= NotRuning;
        EventManager.onLevelIsLoaded -= OnGameStarted;
        EventManager.onPauseGame -= OnPause;
        EventManager.onGameStarted -= StartSounds;
        StopAllCoroutines();
    }

    void Awake()
    {
    }

    void Start()
    {
        _waitForSecond = new WaitForSeconds(stepTime);
        StartCoroutine(PlayStepsSounds_Coroutine());
    }

    void StartSounds()
    {

    }

    /// <summary>
    /// Two overloads let the same flag be cleared by the jump event, which passes a bool, and by
    /// the death event, which passes an int.
    /// </summary>
    void NotRuning(bool repeated)
    {
        running = false;
    }
    void NotRuning(int number)
    {
        running = false;
    }
    void Runing()
    {
        running = true;
    }

    void OnPause(bool pause)
    {
        if (pause)
        {

            if (rightFoot.isPlaying)
                rightFoot.Pause();

            if (leftFoot.isPlaying)
                leftFoot.Pause();
        }
        else
        {

            // No isPlaying check here: paused sources do not report playing.
            rightFoot.UnPause();

            leftFoot.UnPause();
        }
    }

    IEnumerator PlayStepsSounds_Coroutine()
    {
        while (true)
        {

            int leftClipIndex = Random.Range(0, steps.Length);
            int rightClipIndex = Random.Range(0, steps.Length);

            // running is read only before each pair, so a jump during the left step still plays
            // the right step. With stepTime 0.3, a pair takes 0.6 s.
            if (running)
            {
                PlayRandomPitch(leftFoot, steps[leftClipIndex]);
                // WaitForSeconds runs on scaled time, so at timeScale 0 the wait does not finish
                // and the steps hold during a pause.
                yield return WaitForSecond;
                PlayRandomPitch(rightFoot, steps[rightClipIndex]);
                yield return WaitForSecond;
            }
            else
            {
                if (leftFoot.isPlaying)
                    leftFoot.Stop();

                if (rightFoot.isPlaying)
                    rightFoot.Stop();

                yield return null;
            }
        }
    }

    void PlayRandomPitch(AudioSource source, AudioClip clip)
    {
        float pithc = Random.Range(pitchValue.x, pitchValue.y);
        source.pitch = pithc;
        source.clip = clip;
        source.Play();

    }

    void StopSounds(bool b)
    {
    }

    void OnGameStarted()
    {
        running = true;
    }


}
