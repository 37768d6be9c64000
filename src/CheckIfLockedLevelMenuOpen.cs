/*
 * Each frame, a Cancel press raises the difficulty-menu event with true, but only when the
 * locked-level menu is open and the buy menu is not.
 */
using UnityEngine;

public class CheckIfLockedLevelMenuOpen : MonoBehaviour
{
    // Update is called once per frame
   
    void Update()
    {
        if (Input.GetButtonDown("Cancel"))
        {
            if (!ShowInAppScreen.buyMenuOpen)
            {
                if (ShowHideDifficultyMenu.lockedLevelMenuOpen)
                {
                    EventManager.OnDifficultyMenu(true);
                }
            }
        }
    }
}
