/*
 * Holds one static UM_Achievement handle per game achievement, each looked up by its Android id
 * string through UltimateMobileSettings.Instance. Other code, such as AchievementsManager, reads
 * the id values of these handles. It uses them to request unlocks and to match incoming
 * achievement results, and because the lookup is keyed by the strings passed here, each field
 * reflects whatever the settings return for its string.
 */
using UnityEngine;

/// <summary>
/// This Class consists of the Google Play Game Achievements and the 
/// Apple GameKit Achievements 
/// </summary>
public class AchievementsList {
		/// <summary>
		/// Static initializers run once, in declaration order, the first time any member of this
		/// class is touched, so UltimateMobileSettings.Instance must be usable by then; each field
		/// then keeps the returned handle for the rest of the run.
		/// </summary>
		public static UM_Achievement CheckAboutScreen = UltimateMobileSettings.Instance.GetAchievementByAndroidId("YOUR_ACHIEVEMENT_ID_CHECK_ABOUT_SCREEN");
		public static UM_Achievement Finish3Sectors = UltimateMobileSettings.Instance.GetAchievementByAndroidId("YOUR_ACHIEVEMENT_ID_FINISH_3_SECTORS");
		public static UM_Achievement FinishSector3With3StarsCollected = UltimateMobileSettings.Instance.GetAchievementByAndroidId("YOUR_ACHIEVEMENT_ID_FINISH_SECTOR_3_WITH_3_STARS");
		public static UM_Achievement FinishSector5 = UltimateMobileSettings.Instance.GetAchievementByAndroidId("YOUR_ACHIEVEMENT_ID_FINISH_SECTOR_5");
		public static UM_Achievement Finish3SectorsOnHardMode = UltimateMobileSettings.Instance.GetAchievementByAndroidId("YOUR_ACHIEVEMENT_ID_FINISH_3_SECTORS_HARD");
		public static UM_Achievement FinishSector6With3StarsCollected = UltimateMobileSettings.Instance.GetAchievementByAndroidId("YOUR_ACHIEVEMENT_ID_FINISH_SECTOR_6_WITH_3_STARS");
		public static UM_Achievement CollectAllStarsInSector10 = UltimateMobileSettings.Instance.GetAchievementByAndroidId("YOUR_ACHIEVEMENT_ID_ALL_STARS_SECTOR_10");
		public static UM_Achievement Finish3SectorsOnInsaneMode = UltimateMobileSettings.Instance.GetAchievementByAndroidId("YOUR_ACHIEVEMENT_ID_FINISH_3_SECTORS_INSANE");
		public static UM_Achievement Finish10SectorsOnNormalMode = UltimateMobileSettings.Instance.GetAchievementByAndroidId("YOUR_ACHIEVEMENT_ID_FINISH_10_SECTORS_NORMAL");
		public static UM_Achievement Finish10SectorsOnHardMode = UltimateMobileSettings.Instance.GetAchievementByAndroidId("YOUR_ACHIEVEMENT_ID_FINISH_10_SECTORS_HARD");
		public static UM_Achievement FinishSectors12 = UltimateMobileSettings.Instance.GetAchievementByAndroidId("YOUR_ACHIEVEMENT_ID_FINISH_SECTORS_12");
		public static UM_Achievement Finish10SectorsOnInsaneMode = UltimateMobileSettings.Instance.GetAchievementByAndroidId("YOUR_ACHIEVEMENT_ID_FINISH_10_SECTORS_INSANE");
		public static UM_Achievement CollectAllStarsIn10InsaneSectors = UltimateMobileSettings.Instance.GetAchievementByAndroidId("YOUR_ACHIEVEMENT_ID_ALL_STARS_10_INSANE_SECTORS");

}
