/*
 * Waits 2.6 seconds of scaled time, then loads the scene at build index 4 if GlobalPrefs asks for
 * the tutorial, or raises the main-menu event otherwise.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class InitSceneManager : MonoBehaviour 
{
	IEnumerator Start()
	{
		float startTime = 2.6f;
		float lerpTime = 0;

		GlobalPrefs prefs = GlobalPrefs.Instance;

		bool tutorial = prefs.PlayTutorial;

		while (lerpTime < startTime)
		{
			lerpTime += Time.deltaTime;

			yield return null;
		}

		if(tutorial)
		{
			SceneManager.LoadScene(4);
		}else
		{
			EventManager.OnLoadMainMenu(true);
		}
	}
}
