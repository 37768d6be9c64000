/*
 * Fills the end-menu summary text: attempt count, time spent, the sector just finished, the sector
 * unlocked next, and which difficulty mode became available.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UIChangeText : MonoBehaviour, IChangeUI
{


    public Text sceneName;
    public Text attempts;
    public Text timeSpent;
    public Text unlockedSector;
    public Text difficultyModesUnlocked;

    public void ChangeUI()
    {
        attempts.text = AttemptCounter.Attempt.ToString();
        // Time is cut to whole seconds and shown as hh:mm:ss, so 125.7 gives 00:02:05.
        timeSpent.text = TimeSpan.FromSeconds((int)AttemptCounter.TimeSpent).ToString();
        sceneName.text = "Sector " + (WinManager.buildIndex - 7);
        LockedLevels lockedLevels= LockedLevels.Instance;


        // Uses the same offset of 7 as sector names: build index 18 gives 11, shown as Bonus
        // Sector 1, and 19 gives Bonus Sector 2.
        int sectorNumber = lockedLevels.LockedLevelBuildIndex - 7;

        switch (sectorNumber)
        {
            case 11:
                unlockedSector.text =  "Bonus Sector 1 unlocked";
                break;
            case 12:
                unlockedSector.text =  "Bonus Sector 2 unlocked";
                break;
            default:
                unlockedSector.text = string.Format("Sector {0} unlocked", sectorNumber);
                break;

        }


        // Only value 2 reports insane modes; any other value, including 0, reports hard mode.
        if (WinManager.unlockedBonusLevel == 2)
        {
            difficultyModesUnlocked.text = "Insane Modes unlocked!";
        }
        else
        {
            difficultyModesUnlocked.text = "Hard Mode unlocked!";
        }

       

    }

}
