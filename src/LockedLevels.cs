/*
 * Tracks which game levels can be reached, as a lazily created singleton backed by GlobalPrefs.
 * The constructor reads the stored progress, bonus and bought strings once and turns them into
 * build indices and a bought flag. The unlock methods then change the in-memory state, and Save
 * writes progress and bonus back. The bought state is written and saved at once by its own two
 * methods.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

class LockedLevels {
	const string bought 	= "bgt00Xg";
	const string reset 		= "res";
	const string level_01 	= "lev01Bs";
	const string level_02 	= "lev02xd";
	const string level_03 	= "lev03Hj";
	const string level_04 	= "lev04NX";
	const string level_05 	= "lev05dr";
	const string level_06 	= "lev06Jy";
	const string level_07 	= "lev07ho";
	const string level_08 	= "lev08Fp";
	const string level_09 	= "lev09My";
	const string level_10 	= "lev10un";
	const string bonusLevel_11 = "lev11kJ";
	const string bonuslevel_12 = "lev12xt";

    static Dictionary<string, int> anl;
	
	static Dictionary<string, int> anm;
	
	static LockedLevels instance;

	int lockedLevelBuildIndex;
	int bonusLevelBuildIndex;
	bool allLevelsUnlocked;

	string[] allGameLevels;
	string unlockLevelState;
	string bonusState;
	string boughState;

	GlobalPrefs globalPrefs;
	
	LockedLevels() {
		Initialize();
	}
	
	public static LockedLevels Instance {
		get {
			// The instance is created on first access, and GlobalPrefs is read only then, so later
			// changes that other code makes to those prefs are not seen here.
			instance = instance ?? new LockedLevels();
			return instance;
		}
	}
	

	public int LockedLevelBuildIndex {
		get {
			return this.lockedLevelBuildIndex;
		}
		private set {
			this.lockedLevelBuildIndex = value;
		}
	}
	
	public int BonusLevelBuildIndex {
		get {
			return this.bonusLevelBuildIndex;
		}
		private set {
			this.bonusLevelBuildIndex = value;
		}
	}
	
	public bool AllLevelsUnlocked {
		get {
			return this.allLevelsUnlocked;
		}
		private set {
			this.allLevelsUnlocked = value;
		}
	}
	
	void Initialize() {
		// Position in this array is the progress order used by UnlockLevel and SetCurrentState;
		// the bonus states are kept apart.
		allGameLevels = new string[] {reset, level_01, level_02, level_03, level_04, level_05, level_06, level_07, level_08, level_09, level_10};
		
		globalPrefs = GlobalPrefs.Instance;
		unlockLevelState = globalPrefs.Uroven;
		bonusState = globalPrefs.Bonus;
		boughState = globalPrefs.Unlock;
		
		allLevelsUnlocked = SetBoughtState();	//Buy
		lockedLevelBuildIndex = SetCurrentState();
		bonusLevelBuildIndex = SetBonusLevels();
	}
	
	bool SetBoughtState() {
		bool unlocked = false;
		// Any stored value other than the bought constant, including the one written by
		// LockBoughtLevels, gives false.
		if (boughState == bought) {
			unlocked = true;
		} else {
			unlocked = false;
		}
		return unlocked;
	}
	
	/// <summary>
	/// The first bonus state maps to build index 18 and the second to 19; anything else, such as
	/// the value set by ResetLevels, gives 0. Only one bonus state is held, so unlocking the second
	/// replaces the first.
	/// </summary>
	int SetBonusLevels() {
		//set buildIndex
		int index;
		switch (bonusState) {
		case bonusLevel_11:
			index = 18;
			break;
		case bonuslevel_12:
			index = 19;
			break;
		default:
			index = 0;
			break;
		}
		return index;
	}
	
	int SetCurrentState() {
		// IndexOf returns -1 for an unknown string, so unknown, reset, level_01 and level_02
		// states are all raised to level_03 here, and that becomes the value Save writes. An
		// unrecognised stored value therefore ends at build index 10, while level_05 (position 5)
		// gives 12.
		int currentLevelInGame = Array.IndexOf(allGameLevels, unlockLevelState);

        if (currentLevelInGame < 3) {
            unlockLevelState = level_03;
        }

		//set buildIndex
		int index;
		switch (unlockLevelState) {
		case reset:
			index = 8;
			break;
		case level_01:
			index = 8;
			break;
		case level_02:
			index = 9;
			break;
		case level_03:
			index = 10;
			break;
		case level_04:
			index = 11;
			break;
		case level_05:
			index = 12;
			break;
		case level_06:
			index = 13;
			break;
		case level_07:
			index = 14;
			break;
		case level_08:
			index = 15;
			break;
		case level_09:
			index = 16;
			break;
		case level_10:
			index = 17;
			break;
		default:
			index = 8;
			break;
		}
		return index;
	}
	
	public void Save() {
		globalPrefs.Uroven = unlockLevelState;
		globalPrefs.Bonus = bonusState;
		globalPrefs.Save();
	}
	
	public void UnlockLevel() {
        //get Current Int
        int currentIndex = Array.IndexOf(allGameLevels, unlockLevelState);
        //get next level
        if (currentIndex < allGameLevels.Length -1) {
            unlockLevelState = allGameLevels[currentIndex + 1];
        }
		//set build index
		lockedLevelBuildIndex = SetCurrentState();
    }
	
	public void UnlockBonusLevel_1() {
		bonusState = bonusLevel_11;
		//set Index
		bonusLevelBuildIndex = SetBonusLevels();
	}
	
	public void UnlockBonusLevel_2() {
		bonusState = bonuslevel_12;
		//set Index
		bonusLevelBuildIndex = SetBonusLevels();
	}
	
	public void UnlockAllLevels() {
		boughState = bought;
		globalPrefs.Unlock = bought;
		allLevelsUnlocked = SetBoughtState();
		globalPrefs.Save();
	}
	
	public void LockBoughtLevels() {
		boughState = "error";
		globalPrefs.Unlock = "error";
		allLevelsUnlocked = SetBoughtState();
		globalPrefs.Save();
	}
	
	/// <summary>
	/// Nothing is persisted until Save is called, and the bought state is left unchanged.
	/// </summary>
	public void ResetLevels() {
		unlockLevelState = level_03;
		lockedLevelBuildIndex = SetCurrentState();
		bonusState = "err";
		bonusLevelBuildIndex = SetBonusLevels();
		
	}
}
