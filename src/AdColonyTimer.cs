/*
 * Counts down timeToStartAd seconds of scaled time, but only while the active scene's build index
 * is at least PlayerInfo.firstLevelBuildIndex. It then sets readyToPlayAd to Ready, where it stays
 * until ResetTimer; with the default 10, an ad becomes allowed after about 10 s in a level.
 */
using UnityEngine;

public class AdColonyTimer : MonoBehaviour
{
	#region variables
	public enum ReadyToPlayAd{
		NotReady,
		Ready
	}
	public float timeToStartAd = 10f;
	private float timer;
	public ReadyToPlayAd readyToPlayAd;
	int buildIndex;
	bool stateIsSet;
	#endregion
	// Use this for initialization
	void Awake ()
	{
		ResetTimer ();
	}
	
	void OnLevelWasLoaded ()
	{
		// buildIndex is only set here, so it stays 0 until a scene load fires this callback.
		buildIndex = UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex;
	}
	
	void Update ()
	{
		if (buildIndex >= PlayerInfo.firstLevelBuildIndex && readyToPlayAd != AdColonyTimer.ReadyToPlayAd.Ready) {
			if (timer >= Mathf.Epsilon) {
				timer -= Time.deltaTime;
				if (readyToPlayAd != AdColonyTimer.ReadyToPlayAd.NotReady)
					readyToPlayAd = AdColonyTimer.ReadyToPlayAd.NotReady;
			} else {
				readyToPlayAd = AdColonyTimer.ReadyToPlayAd.Ready;
			}
			
		}
	}
	
	public void ResetTimer ()
	{
		timer = timeToStartAd;
		readyToPlayAd = AdColonyTimer.ReadyToPlayAd.NotReady;
	}
}
