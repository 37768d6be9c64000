using UnityEngine;

/// <summary>
/// The game's settings and totals, kept in PlayerPrefs: each value is read and written there at
/// once, and Save writes PlayerPrefs to disk. A first run plays the tutorial on normal difficulty
/// with music and sounds on.
/// </summary>
public class GlobalPrefs {
	static GlobalPrefs instance;

	public static GlobalPrefs Instance {
		get {
			instance = instance ?? new GlobalPrefs();
			return instance;
		}
	}

	public int GlobalDifficult { get { return PlayerPrefs.GetInt("GlobalDifficult", 1); } set { PlayerPrefs.SetInt("GlobalDifficult", value); } }
	public bool PlayTutorial { get { return GetBool("PlayTutorial"); } set { SetBool("PlayTutorial", value); } }
	public bool MusicEnabled { get { return GetBool("MusicEnabled"); } set { SetBool("MusicEnabled", value); } }
	public bool SoundsEnabled { get { return GetBool("SoundsEnabled"); } set { SetBool("SoundsEnabled", value); } }
	public bool AudioMaster { get { return GetBool("AudioMaster"); } set { SetBool("AudioMaster", value); } }
	public bool ConnectedPlay { get { return GetBool("ConnectedPlay"); } set { SetBool("ConnectedPlay", value); } }
	public int Attempt { get { return PlayerPrefs.GetInt("Attempt"); } set { PlayerPrefs.SetInt("Attempt", value); } }
	public int Coins { get { return PlayerPrefs.GetInt("Coins"); } set { PlayerPrefs.SetInt("Coins", value); } }
	public int Deaths { get { return PlayerPrefs.GetInt("Deaths"); } set { PlayerPrefs.SetInt("Deaths", value); } }
	public int Jumps { get { return PlayerPrefs.GetInt("Jumps"); } set { PlayerPrefs.SetInt("Jumps", value); } }
	public int LevelCompleted { get { return PlayerPrefs.GetInt("LevelCompleted"); } set { PlayerPrefs.SetInt("LevelCompleted", value); } }
	public int NormalDone { get { return PlayerPrefs.GetInt("NormalDone"); } set { PlayerPrefs.SetInt("NormalDone", value); } }
	public int HardDone { get { return PlayerPrefs.GetInt("HardDone"); } set { PlayerPrefs.SetInt("HardDone", value); } }
	public float GameTime { get { return PlayerPrefs.GetFloat("GameTime"); } set { PlayerPrefs.SetFloat("GameTime", value); } }
	public float TotalDistance { get { return PlayerPrefs.GetFloat("TotalDistance"); } set { PlayerPrefs.SetFloat("TotalDistance", value); } }
	/// <summary>
	/// Unlock progress, bonus levels and the bought state, as LockedLevels stores them.
	/// </summary>
	public string Uroven { get { return PlayerPrefs.GetString("Uroven"); } set { PlayerPrefs.SetString("Uroven", value); } }
	public string Bonus { get { return PlayerPrefs.GetString("Bonus"); } set { PlayerPrefs.SetString("Bonus", value); } }
	public string Unlock { get { return PlayerPrefs.GetString("Unlock"); } set { PlayerPrefs.SetString("Unlock", value); } }

	public void Save() {
		PlayerPrefs.Save();
	}

	// Switches are on until they are turned off.
	bool GetBool(string key) {
		return PlayerPrefs.GetInt(key, 1) == 1;
	}

	void SetBool(string key, bool value) {
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}
}
