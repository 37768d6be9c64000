using UnityEngine;

/// <summary>
/// Measures reloading: a session reloads the level 20 times, each new level picking up the count,
/// and keeps the average time a reload took.
/// </summary>
public class GetLoadingTIme : MonoBehaviour {
	public static float reloadTime;
	static int reloadsLeft;
	static float sessionStart;
	const int reloadCount = 20;

	void Start() {
		if (reloadsLeft > 0) {
			reloadsLeft--;
			if (reloadsLeft > 0) {
				EventManager.OnLevelReload(true);
			} else {
				reloadTime = (Time.realtimeSinceStartup - sessionStart) / reloadCount;
				Debug.Log("Reload time: " + reloadTime);
			}
		}
	}

	public void StartReloadingSesion() {
		reloadsLeft = reloadCount;
		sessionStart = Time.realtimeSinceStartup;
		EventManager.OnLevelReload(true);
	}
}
