using UnityEngine;

/// <summary>
/// Counts the attempts a level took and the time they took: a death or a win ends an attempt. The
/// first counter lasts over the level's reloads and the ones of the next scenes stand down; the end
/// menu destroys it, so the next level starts a new count.
/// </summary>
public class AttemptCounter : MonoBehaviour {
	public static int Attempt;
	public static float TimeSpent;
	static AttemptCounter counter;

	void Awake() {
		if (counter != null) {
			Destroy(gameObject);
			return;
		}
		counter = this;
		ResetValue();
		DontDestroyOnLoad(gameObject);
	}

	void OnEnable() {
		EventManager.onPlayerDeath += OnDeath;
		EventManager.onPlayerWin += OnWin;
	}

	void OnDisable() {
		EventManager.onPlayerDeath -= OnDeath;
		EventManager.onPlayerWin -= OnWin;
	}

	public static void ResetValue() {
		Attempt = 0;
		TimeSpent = 0;
	}

	void OnDeath(int deathNumber) {
		// Death number 0 is not a death.
		if (deathNumber != 0 && counter == this) {
			AttemptEnded();
		}
	}

	void OnWin(int difficult) {
		if (counter == this) {
			AttemptEnded();
		}
	}

	void AttemptEnded() {
		Attempt++;
		TimeSpent += Time.timeSinceLevelLoad;
	}
}
