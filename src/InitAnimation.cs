/*
 * Start sets the first level's build index and requests a scene load; disabling the component
 * clears the tutorial flag and saves it.
 */
using UnityEngine;
using System.Collections;

public class InitAnimation : MonoBehaviour {
	
	public Transform[] wayPoints;
	
	IEnumerator Start () {
        EventManager.OnChangeSceneIndex(PlayerInfo.firstLevelBuildIndex);
		EventManager.OnLoadScene();
		yield return null;
	}
	
	void OnDisable() {
		GlobalPrefs prefs = GlobalPrefs.Instance;
        prefs.PlayTutorial = false;
		prefs.Save();
	}
}
