/*
 * Simulates a win at the current difficulty: raises the win event, unpauses, and 0.3 s later sets
 * scene index 5 and raises the load event.
 */
using UnityEngine;

public class DebugWinTheGame : MonoBehaviour
{
    public void OnWin()
    {
        EventManager.OnPlayerWin(GlobalPrefs.Instance.GlobalDifficult);
      EventManager.OnPauseGame(false);
      // Called by name, so renaming Load breaks this call without a compile error.
      Invoke("Load", 0.3f);
    }
    void Load()
    {
        EventManager.OnChangeSceneIndex(5);
        EventManager.OnLoadScene();
    }
}
