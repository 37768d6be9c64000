using UnityEngine;

/// <summary>
/// Sits on the player and keeps its position where the level's scripts read it. Sector 01 is
/// build index 8, and the levels follow it.
/// </summary>
public class PlayerInfo : MonoBehaviour {
	public const int firstLevelBuildIndex = 8;
	public static Vector3 position;

	void Awake() {
		position = transform.position;
	}

	void Update() {
		position = transform.position;
	}
}
