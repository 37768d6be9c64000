/*
 * Waits for the player-win event, then loads the scene at build index 5 after a 6.8-second delay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndMenuUI : MonoBehaviour 
{
	private float loadWinScene = 6.8f;

	void OnEnable ()
	{
		EventManager.onPlayerWin += PlayerWin;
	}
	void OnDisable ()
	{
		EventManager.onPlayerWin -= PlayerWin;	
	}

	void PlayerWin(int number)
	{
		Invoke("LoadEndScreen", loadWinScene);
	}
	
	void LoadEndScreen()
	{
		SceneManager.LoadScene(5);
	}
}
