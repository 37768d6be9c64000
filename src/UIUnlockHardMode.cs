using UnityEngine;

public class UIUnlockHardMode : MonoBehaviour
{
	/// <summary>
	/// Bonus level 2 always keeps the notice shown; otherwise it needs hard mode unlocked, locked
	/// levels remaining and a build index below 18.
	/// </summary>
	void Start ()
	{
		this.gameObject.SetActive (true);
		if(WinManager.unlockedBonusLevel == 2)
		{
			return;
		}
		if (!WinManager.hardModeWasUnlocked || LockedLevels.Instance.AllLevelsUnlocked || WinManager.buildIndex >= 18)
		{
			this.gameObject.SetActive (false);
		}
	}
}
