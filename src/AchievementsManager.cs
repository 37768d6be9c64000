/*
 * Links saved achievement progress to the game service. Awake copies stored flags and counters
 * from Achievements.Instance, Start waits for the service connection, and event handlers react to
 * the about screen and to Google Play achievement callbacks. The about-screen achievement is
 * unlocked either at startup, when its saved flag is set, or on the first about-screen event
 * received while connected. Loaded achievements are also cycled through the example status bar.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SA.Common.Models;

public class AchievementsManager : MonoBehaviour {
	bool checkAboutScreen;
	int finish3Sectors;
	bool finishSector3With3StarsCollected;
	bool finishSector5;
	int finish3SectorsOnHardMode;
	bool finishSector6With3StarsCollected;
	bool collectAllStarsInSector10;
	int finish3SectorsOnInsaneMode;
	int finish10SectorsOnNormalMode;
	int finish10SectorsOnHardMode;
	bool finishSectors12;
	int finish10SectorsOnInsaneMode;
	int collectAllStarsIn10InsaneSectors;
	
	Achievements achievements;
	UM_GameServiceManager gameServiceManager;
	GP_AchievementResult result;
	
	void OnEnable() {
		EventManager.onAboutScreen += OnAboutScreen;
		GooglePlayManager.ActionAchievementUpdated += OnAchievementUpdated;
		GooglePlayManager.ActionAchievementsLoaded += OnAchievementsLoaded;
	}
	
	void OnDisable() {
		EventManager.onAboutScreen -= OnAboutScreen;
		GooglePlayManager.ActionAchievementUpdated -= OnAchievementUpdated;
		GooglePlayManager.ActionAchievementsLoaded -= OnAchievementsLoaded;
	}
	
	/// <summary>
	/// Awake runs before OnEnable and Start, so the copied values are in place before any
	/// subscribed handler or the connection wait reads checkAboutScreen.
	/// </summary>
	void Awake() {
		achievements = Achievements.Instance;
		gameServiceManager = UM_GameServiceManager.Instance;
		
		checkAboutScreen = achievements.CheckAboutScreen;
		finish3Sectors = achievements.Finish3Sectors;
		finishSector3With3StarsCollected = achievements.FinishSector3With3StarsCollected;
		finishSector5 = achievements.FinishSector5;
		finish3SectorsOnHardMode = achievements.Finish3SectorsOnHardMode;
		finishSector6With3StarsCollected = achievements.FinishSector6With3StarsCollected;
		collectAllStarsInSector10 = achievements.CollectAllStarsInSector10;
		finish3SectorsOnInsaneMode = achievements.Finish3SectorsOnInsaneMode;
		finish10SectorsOnNormalMode = achievements.Finish10SectorsOnNormalMode;
		finish10SectorsOnHardMode = achievements.Finish10SectorsOnHardMode;
		finishSectors12 = achievements.FinishSectors12;
		finish10SectorsOnInsaneMode = achievements.Finish10SectorsOnInsaneMode;
		collectAllStarsIn10InsaneSectors = achievements.CollectAllStarsIn10InsaneSectors;
	}
	
	/// <summary>
	/// Waits every frame until the game service reports CONNECTED, then unlocks the about-screen
	/// achievement once if the saved progress has it. If the service never connects, this coroutine
	/// keeps running for the life of the object.
	/// </summary>
	IEnumerator Start() {
		while (gameServiceManager.ConnectionSate != UM_ConnectionState.CONNECTED) {

			UM_ExampleStatusBar.text = "Not connected";
			yield return null;
		}

		if (checkAboutScreen)
			gameServiceManager.UnlockAchievement(AchievementsList.CheckAboutScreen.id);
	}
	
	/// <summary>
	/// In a development build, resets every achievement on the service whenever this object is
	/// destroyed, including on scene change.
	/// </summary>
	void OnDestroy() {
		if (Debug.isDebugBuild)
			gameServiceManager.ResetAchievements();
	}
	
	/// <summary>
	/// A new AchTest coroutine starts on every load callback, so repeated loads run overlapping
	/// loops that write to the same status bar.
	/// </summary>
	void OnAchievementsLoaded(GooglePlayResult result) {
		UM_ExampleStatusBar.text = "Capacity = " + GooglePlayManager.Instance.Achievements.Capacity;
		
		StartCoroutine(AchTest());
	}
	
	/// <summary>
	/// Each achievement shows for 3 seconds, then dots for 2 seconds, so after the first 4-second
	/// wait ten achievements take about 4 + 10 × 5 = 54 seconds.
	/// </summary>
	IEnumerator AchTest() {
		yield return new WaitForSeconds(4);
		foreach (GPAchievement ach in GooglePlayManager.Instance.Achievements) {
			UM_ExampleStatusBar.text = "name = " + ach.Name + ", state = " + ach.State;
			yield return new WaitForSeconds(3);
			
			UM_ExampleStatusBar.text = "....";
			yield return new WaitForSeconds(2);
		}
	}
	/// <summary>
	/// Only a successful update for the about-screen id sets the local flag; the last result is
	/// stored in the result field whether it succeeded or not.
	/// </summary>
	void OnAchievementUpdated(GP_AchievementResult ach_result) {
		if (ach_result.IsSucceeded) {
			if (ach_result.achievementId == AchievementsList.CheckAboutScreen.id) {
				checkAboutScreen = true;
				UM_ExampleStatusBar.text = "CHeck about Screen Unlocked";

			} else if (ach_result.achievementId == AchievementsList.CollectAllStarsIn10InsaneSectors.id) {
				
			}
			
		}
		this.result = ach_result;
	}
	
	void OnAboutScreen() {
		// The flag is set only after an unlock is requested while connected, so an about-screen
		// event while disconnected leaves it false and the next event tries again.
		if (!checkAboutScreen) {
			if (gameServiceManager.ConnectionSate == UM_ConnectionState.CONNECTED) {
				gameServiceManager.UnlockAchievement(AchievementsList.CheckAboutScreen.id);
				checkAboutScreen = true;
			}
		}
	}

	void TMP() {
	}
}
