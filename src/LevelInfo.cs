/*
 * When constructed, works out a level-select icon state and a difficulty for one build index from
 * saved LevelPrefs and the LockedLevels state. It reads the level's saved difficulty first, then
 * the completion and stars saved under that difficulty.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelInfo 
{

	public enum IconState
	{
		Undefined = 0, 
		LevelNotFinished = 1,
		LevelFinished = 2,
		OneStar = 3,
		TwoStars = 4,
		ThreeStars = 5,
		Locked = 6
	}

	public string levelName;
	public Image warning;
	public Image difficulty;
	public Image star1;
	public Image star2;
	public Image star3;
	public Image levelIcon;
	public Image lockedIcon;

	int lveleDiff;

	int levelBuildIndex;

	public LevelInfo(int levelBuildIndex)
	{
		this.levelBuildIndex = levelBuildIndex;
		SetUpLevelInfo();
	}

	public IconState Icon {get;set;}

	public int Difficult {get;set;}

	void SetUpLevelInfo()
	{
		LevelPrefs basicLevelPrefs = new LevelPrefs(this.levelBuildIndex);
		LevelPrefs levelPrefs = new LevelPrefs(this.levelBuildIndex,basicLevelPrefs.levelDif);

		Difficult = basicLevelPrefs.levelDif;

		bool atLeastPlayed = levelPrefs.LevelCompleted > 0; //number 0 is Level not completed -> see prefs ref

		var lockedLevels = LockedLevels.Instance;

		if(atLeastPlayed)
		{
			// Star counts other than 1 to 3, including 0, fall back to LevelFinished.
			switch(levelPrefs.Stars)
			{
			case 1:
				Icon = IconState.OneStar;
				break;
			case 2:
				Icon = IconState.TwoStars;
				break;
			case 3:
				Icon = IconState.ThreeStars;
				break;
			default:
				Icon = IconState.LevelFinished;
				break;
			}
		}else
		{
			// An unplayed level past the lock index is locked unless all levels are unlocked or
			// its index is 18 or more. For example, lock 8 with index 10 gives Locked, while index
			// 18 gives LevelNotFinished.
			if(lockedLevels.LockedLevelBuildIndex < levelBuildIndex && !lockedLevels.AllLevelsUnlocked && levelBuildIndex < 18)
			{
				Icon = IconState.Locked;	
			}else
			{
				Icon = IconState.LevelNotFinished;
			}
			// Unplayed levels report Difficult as 666 whatever was saved.
			Difficult = 666;
		}
	}
}
