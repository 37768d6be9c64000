/*
 * Reads the player's achievement progress from PlayerPrefs through one shared instance with no
 * setters. Yes/no achievements are stored as ints and read through GetBool, while counting
 * achievements are read as plain ints.
 */
using UnityEngine;

/// <summary>
/// The player's progress towards the achievements, kept in PlayerPrefs.
/// </summary>
public class Achievements {
	static Achievements instance;

	public static Achievements Instance {
		get {
			// The instance is made on the first read and reused after that. It holds no state, so
			// every property reads PlayerPrefs afresh.
			instance = instance ?? new Achievements();
			return instance;
		}
	}

	public bool CheckAboutScreen { get { return GetBool("CheckAboutScreen"); } }
	/// <summary>
	/// A counter. A key that was never set reads as 0.
	/// </summary>
	public int Finish3Sectors { get { return PlayerPrefs.GetInt("Finish3Sectors"); } }
	public bool FinishSector3With3StarsCollected { get { return GetBool("FinishSector3With3StarsCollected"); } }
	public bool FinishSector5 { get { return GetBool("FinishSector5"); } }
	public int Finish3SectorsOnHardMode { get { return PlayerPrefs.GetInt("Finish3SectorsOnHardMode"); } }
	public bool FinishSector6With3StarsCollected { get { return GetBool("FinishSector6With3StarsCollected"); } }
	public bool CollectAllStarsInSector10 { get { return GetBool("CollectAllStarsInSector10"); } }
	public int Finish3SectorsOnInsaneMode { get { return PlayerPrefs.GetInt("Finish3SectorsOnInsaneMode"); } }
	public int Finish10SectorsOnNormalMode { get { return PlayerPrefs.GetInt("Finish10SectorsOnNormalMode"); } }
	public int Finish10SectorsOnHardMode { get { return PlayerPrefs.GetInt("Finish10SectorsOnHardMode"); } }
	public int Finish10SectorsOnInsaneMode { get { return PlayerPrefs.GetInt("Finish10SectorsOnInsaneMode"); } }
	public bool FinishSectors12 { get { return GetBool("FinishSectors12"); } }
	public int CollectAllStarsIn10InsaneSectors { get { return PlayerPrefs.GetInt("CollectAllStarsIn10InsaneSectors"); } }

	/// <summary>
	/// Only a stored 1 counts as done. A missing key reads as 0 and gives false, and so does any
	/// other number, such as 2.
	/// </summary>
	bool GetBool(string key) {
		return PlayerPrefs.GetInt(key) == 1;
	}
}
