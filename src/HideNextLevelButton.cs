/*
 * Hides the next-level button when the active scene is the last one in the build settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HideNextLevelButton : MonoBehaviour 
{
	public GameObject nextLevelButton;

	void Awake ()
	{
		int buildIndex = SceneManager.GetActiveScene().buildIndex;
		if(buildIndex >= SceneManager.sceneCountInBuildSettings - 1)
		{
			nextLevelButton.SetActive(false);
		}
	}
}
