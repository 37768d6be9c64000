using UnityEngine;

/// <summary>
/// One level's progress, kept in PlayerPrefs like GlobalPrefs. LevelPrefs(buildIndex) is the level
/// over all difficulties, LevelPrefs(buildIndex, difficulty) one difficulty; difficulty 0 is the
/// level over all difficulties too.
/// </summary>
public class LevelPrefs {
	string prefix;

	public LevelPrefs(int buildIndex) : this(buildIndex, 0) {
	}

	public LevelPrefs(int buildIndex, int difficulty) {
		prefix = "Level" + buildIndex + "_" + difficulty + "_";
	}

	/// <summary>
	/// The highest difficulty the level was finished on, 0 while it never was.
	/// </summary>
	public int levelDif { get { return PlayerPrefs.GetInt(prefix + "levelDif"); } set { PlayerPrefs.SetInt(prefix + "levelDif", value); } }
	public int LevelCompleted { get { return PlayerPrefs.GetInt(prefix + "LevelCompleted"); } set { PlayerPrefs.SetInt(prefix + "LevelCompleted", value); } }
	public int Stars { get { return PlayerPrefs.GetInt(prefix + "Stars"); } set { PlayerPrefs.SetInt(prefix + "Stars", value); } }
	/// <summary>
	/// The best run as a percentage of the level, and the x it ended at.
	/// </summary>
	public int RecordDistance { get { return PlayerPrefs.GetInt(prefix + "RecordDistance"); } set { PlayerPrefs.SetInt(prefix + "RecordDistance", value); } }
	public float RecordPosition { get { return PlayerPrefs.GetFloat(prefix + "RecordPosition"); } set { PlayerPrefs.SetFloat(prefix + "RecordPosition", value); } }
	public int Attempt { get { return PlayerPrefs.GetInt(prefix + "Attempt"); } set { PlayerPrefs.SetInt(prefix + "Attempt", value); } }
	public int Deaths { get { return PlayerPrefs.GetInt(prefix + "Deaths"); } set { PlayerPrefs.SetInt(prefix + "Deaths", value); } }
	public float GameTime { get { return PlayerPrefs.GetFloat(prefix + "GameTime"); } set { PlayerPrefs.SetFloat(prefix + "GameTime", value); } }
	public int Jumps { get { return PlayerPrefs.GetInt(prefix + "Jumps"); } set { PlayerPrefs.SetInt(prefix + "Jumps", value); } }
	public float TotalDistance { get { return PlayerPrefs.GetFloat(prefix + "TotalDistance"); } set { PlayerPrefs.SetFloat(prefix + "TotalDistance", value); } }

	public void Save() {
		PlayerPrefs.Save();
	}
}
