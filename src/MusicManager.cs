/*
 * Plays one music clip per level when the level-loaded event fires, and follows game events. It
 * pauses and resumes for game pause and ad videos, stops on reload, and fades out 4.5 seconds
 * after a win or right after a death with a non-zero number. Muting sets the volume to 0 instead
 * of stopping playback. The on/off flag is read from GlobalPrefs in Awake and saved back in
 * OnDisable.
 */
using UnityEngine;
using System.Collections;

public class MusicManager : MonoBehaviour
{
	public AudioSource musicSource;
	public AudioClip music;
	bool musicOnOff;
	GlobalPrefs musicPref;
	bool isPlaying;


	void Awake()
	{
		musicPref = GlobalPrefs.Instance;
		musicOnOff = musicPref.MusicEnabled;
		musicSource = GetComponent<AudioSource> ();
		SetMusicVolume (musicOnOff);
	}
	void OnEnable()
	{
		EventManager.onLevelIsLoaded += OnLevelIsLoaded;
		EventManager.onPauseGame += OnPauseGame;
		EventManager.onLevelReload += StopMusicReload;
		EventManager.onPlayerWin += OnWin;
		EventManager.onPlayerDeath += OnDeath;
		AdColony.OnVideoFinished += OnAdvertVideoFinished;
		AdColony.OnVideoStarted += OnAdvertVideoStarted;
	}
	void OnDisable()
	{
		EventManager.onLevelIsLoaded -= OnLevelIsLoaded;
		EventManager.onPauseGame -= OnPauseGame;
		EventManager.onLevelReload -= StopMusicReload;
		EventManager.onPlayerWin -= OnWin;
		EventManager.onPlayerDeath -= OnDeath;
		AdColony.OnVideoFinished -= OnAdvertVideoFinished;
		AdColony.OnVideoStarted -= OnAdvertVideoStarted;
		musicSource.Stop ();
		musicPref.MusicEnabled = musicOnOff;
		musicPref.Save ();
	}

	public void MusicOnOff()
	{
        // Takes effect at once through the volume; the flag is only persisted in OnDisable.
        musicOnOff = !musicOnOff;
		SetMusicVolume (musicOnOff);
	}
	void OnPauseGame(bool pause)
	{
		if (pause) {
			musicSource.Pause ();
		} else {
			musicSource.Play ();
		}
	}
	void StopMusicReload(bool quickReload)
	{
		musicSource.Stop ();
	}
	void OnLevelIsLoaded()
	{
		PlayMusic ();
	}
	void PlayMusic()
	{
		musicSource.clip = music;
		// Volume is reapplied because a fade-out can leave it at 0 even with music on.
		SetMusicVolume (musicOnOff);
		musicSource.Play ();
	}
	void SetMusicVolume(bool musicOnOff)
	{
		if (musicOnOff) {
			musicSource.volume = 1;
		} else {
			musicSource.volume = 0;
		}
	}
	void StopMusic(int number)
	{
		if (musicOnOff) {
			StartCoroutine (FadeVolume_Coroutine (1f, 1f, 0f));
		}
	}
	IEnumerator FadeVolume_Coroutine(float time,float from, float to)
	{
		float lerpTime = 0f;
		while (lerpTime < time) {
			lerpTime += Time.deltaTime;
			float precent = lerpTime / time;
			musicSource.volume = Mathf.Lerp (from, to, precent);
			yield return null;
		}
	}
	IEnumerator FadeOutVolume_Coroutine(float time)
	{
		float lerpTime = 0f;
		// Starts from the current volume, so a muted source (volume 0) stays silent throughout the
		// fade.
		float from = musicSource.volume;
		while (lerpTime < time) {
			lerpTime += Time.deltaTime;
			// Mathf.Lerp clamps its factor, so an overshoot on the last frame still lands on 0;
			// for example, time 1 at 0.02 s per frame takes 50 frames.
			float precent = lerpTime / time;
			musicSource.volume = Mathf.Lerp (from, 0, precent);
			yield return null;
		}
		musicSource.Stop ();
	}
	void OnAdvertVideoStarted()
	{
		// isPlaying remembers that this handler did the pausing, so the finish handler resumes
		// only music it paused itself.
		if (musicSource.isPlaying) {
			isPlaying = true;
			musicSource.Pause ();
		}
	}
	void OnAdvertVideoFinished(bool b)
	{
		if (isPlaying) {
			musicSource.UnPause ();
			isPlaying = false;
		}
	}
	void OnWin(int difficult)
	{
		// Invoked by name after 4.5 seconds, so renaming StopMusicOnWin breaks it.
		Invoke ("StopMusicOnWin", 4.5f);
	}
	void StopMusicOnWin()
	{
		StartCoroutine (FadeOutVolume_Coroutine (1));
	}
	void OnDeath(int deathNum)
	{
		// Death number 0 leaves the music playing.
		if (deathNum != 0) {
			StartCoroutine (FadeOutVolume_Coroutine (1));
		}

	}
}
