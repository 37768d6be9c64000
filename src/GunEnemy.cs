using UnityEngine;
using System.Collections;

/// <summary>
/// Shoots every interval seconds; onShot tells the listeners the number of the shot.
/// </summary>
public class GunEnemy : MonoBehaviour {
	public static event System.Action<int> onShot;
	public float interval = 2f;
	int shots;

	IEnumerator Start() {
		while (true) {
			yield return new WaitForSeconds(interval);
			shots++;
			if (onShot != null) {
				onShot(shots);
			}
		}
	}
}
