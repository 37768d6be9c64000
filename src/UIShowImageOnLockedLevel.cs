/*
 * Stays active only after a newly unlocked level on difficulty 1 while some levels remain locked.
 */
using UnityEngine;

public class UIShowImageOnLockedLevel : MonoBehaviour 
{
	void Awake ()
	{
		if(!WinManager.newLevelUnlocked || WinManager.difficulty != 1 || LockedLevels.Instance.AllLevelsUnlocked)
		{
			this.gameObject.SetActive(false);
		}
	}
}
