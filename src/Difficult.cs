/// <summary>
/// Difficulty levels 1 to 3; LevelPrefs uses 0 for all difficulties.
/// </summary>
public enum Difficult {
	normal = 1,
	hard = 2,
	insane = 3
}
