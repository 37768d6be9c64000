/*
 * Plays short sound effects through a pool of four AudioSources in response to player events and
 * star pickups. Each clip goes to the first idle source with a random pitch, and is dropped if all
 * four are busy. Muting sets every source's volume to 0; the on/off flag is read from GlobalPrefs
 * in Awake and saved back in OnDisable. During ad videos, the playing sources are paused and later
 * resumed, and a level reload stops all of them.
 */
using UnityEngine;
using System.Collections;
using System;

public class SoundsManager : MonoBehaviour
{
	public AudioSource audioSource1;
	public AudioSource audioSource2;
	public AudioSource audioSource3;
	public AudioSource audioSource4;

	public AudioClip starSound;
	public AudioClip deathSound1;
	public AudioClip deathSound2;
	public AudioClip winSound; 
	public AudioClip jumpSound;
	public AudioClip landingSound;


	bool audioOnOff;
	GlobalPrefs audioPrefs;

	public float lowPitchRange = .95f;			
	public float highPitchRange = 1.05f;	

    AudioSource[] audioSources;

    bool[] audioIsPlaying; 

	void OnEnable()
	{
		EventManager.onPlayerDeath += PlayerDeath; 
		EventManager.onPlayerWin += PlayerWin; 
		EventManager.onPlayerJump += PlayerJump;
		EventManager.onPickUpStar += StarPickUp;
		EventManager.onPlayerLanding += PlayerLanding;
		EventManager.onLevelReload += StopSounds;
		AdColony.OnVideoFinished += OnAdvertVideoFinished;
		AdColony.OnVideoStarted += OnAdvertVideoStarted;
	}

	void OnDisable()
	{
		EventManager.onPlayerDeath -= PlayerDeath; 
		EventManager.onPlayerWin -= PlayerWin; 
		EventManager.onPlayerJump -= PlayerJump;
		EventManager.onPickUpStar -= StarPickUp;
		EventManager.onPlayerLanding -= PlayerLanding;
		EventManager.onLevelReload -= StopSounds;
		AdColony.OnVideoFinished -= OnAdvertVideoFinished;
		AdColony.OnVideoStarted -= OnAdvertVideoStarted;
		audioPrefs.SoundsEnabled = audioOnOff;
		audioPrefs.Save ();
	}

	void Awake()
	{
		audioPrefs = GlobalPrefs.Instance;
		audioOnOff = audioPrefs.SoundsEnabled;
		// The array must be filled before SetVolume runs, because SetVolume loops over it.
		audioSources = new AudioSource[4];
		audioSources [0] = audioSource1;
		audioSources [1] = audioSource2;
		audioSources [2] = audioSource3;
		audioSources [3] = audioSource4;
		// Parallel to audioSources: entry i records whether source i was paused for an ad.
		audioIsPlaying = new bool[audioSources.Length];
		SetVolume (audioOnOff);
	}
	public void SoundOff()
	{
        audioOnOff = !audioOnOff;
		SetVolume (audioOnOff);
	}
	void StarPickUp(Vector3 pos)
	{
		PlayRandomPitch(starSound);
	}
	void PlayerLanding()
	{
		PlayRandomPitch (landingSound);
	}
	void PlayerJump(bool repeated)
	{
		PlayRandomPitch (jumpSound);
	}
	void PlayerWin(int number)
	{
	}
	void PlayerDeath(int number)
	{
		PlayRandomPitch(deathSound1);
		PlayRandomPitch(deathSound2);
		// Every death plays both clips, and a non-zero number requests them a second time; with
		// four idle sources, number 1 takes all four, and any request that finds no idle source is
		// skipped.
		switch (number) {
		case 0:

			break;
		case 1:
			PlayRandomPitch(deathSound1);
			PlayRandomPitch(deathSound2);
			break;
		default:
			PlayRandomPitch(deathSound1);
			PlayRandomPitch(deathSound2);
			break;
		}
	}
	void PlaySingle(AudioClip clip)
	{
		for (int i = 0; i < audioSources.Length; i++) {
			if (!audioSources [i].isPlaying) {
				audioSources [i].clip = clip;
				audioSources [i].Play ();
				break;
			}
		}
	}

	void PlayRandomPitch(AudioClip clip)
	{		
		// Random.Range with floats includes both ends, so the pitch falls between 0.95 and 1.05 by
		// default.
		float randomPitch = UnityEngine.Random.Range (lowPitchRange, highPitchRange);
		for (int i = 0; i < audioSources.Length; i++) {
			// Sources still playing are skipped, and the loop stops at the first idle one.
			if (!audioSources [i].isPlaying) {
				audioSources [i].pitch = randomPitch;
				audioSources [i].clip = clip;
				audioSources [i].Play ();
				break;
			}
		}
	}
	void SetVolume(bool audioOnOff)
	{
		if (audioOnOff) {
			foreach (AudioSource s in audioSources) {
				s.volume = 1;
			}
		} else {
			foreach (AudioSource s in audioSources) {
				s.volume = 0;
			}
		}
	}
	IEnumerator PlayWinSound_Coroutine(float time)
	{
		yield return new WaitForSeconds (time);
		PlayRandomPitch (winSound);
	}

	void StopSounds(bool quickReload)
	{
		foreach (AudioSource s in audioSources) {
			s.Stop ();
		}
	}

    void OnAdvertVideoStarted ()
	{
        // Every entry is rewritten here, so flags from an earlier ad do not linger.
        for (int i = 0; i < audioSources.Length; i++) {
            if (audioSources[i].isPlaying) {
                audioSources[i].Pause();
                audioIsPlaying[i] = true;
			} else {
                audioIsPlaying[i] = false;
            }
		}
	}
    void OnAdvertVideoFinished (bool b)
	{
        for (int i = 0; i < audioSources.Length; i++) {
            // Only sources this class paused are resumed; sources that had already finished stay
            // stopped.
            if (audioIsPlaying[i]) {
                audioSources[i].UnPause();
            }
		}
	}
}
