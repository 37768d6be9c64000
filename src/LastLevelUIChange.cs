/*
 * Hides the next-level button on the end menu when the level just won is the last scene in the
 * build settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LastLevelUIChange : MonoBehaviour, IChangeUI
{
   private int lastLevelindex;
    public GameObject nextLevelButton;
    void Awake()
    {
        // The last build index is the scene count minus one; 20 scenes give 19.
        lastLevelindex = SceneManager.sceneCountInBuildSettings-1;
    }

    public void ChangeUI()
    {
        if(lastLevelindex == WinManager.buildIndex)
        {
            nextLevelButton.SetActive(false);
        }
    }
}
