/*
 * Raises the level-loaded event in Awake, then waits frame by frame until the player's x reaches 1
 * before raising game-started.
 */
using UnityEngine;
using System.Collections;

public class LevelIsLoadedScript : MonoBehaviour {
	
	void Awake () {
		EventManager.OnLevelIsLoaded();
	}

	IEnumerator Start () {
		while (PlayerInfo.position.x < 1f) {
			yield return null;
		}
        EventManager.OnGameStarted();
	}
}
