/*
 * Shows this object on Awake only when WinManager reports a bonus level unlocked; otherwise hides
 * it.
 */
using UnityEngine;

public class UIOnBonusLevelUnlocked : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        // Any value above 0 counts as a bonus level unlocked; 0 or below hides this object.
        if(WinManager.unlockedBonusLevel >0)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
	}
	
}
