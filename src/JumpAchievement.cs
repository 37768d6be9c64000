/*
 * Declares empty enable, disable and jump methods; nothing is subscribed or tracked.
 */
using UnityEngine;

public class JumpAchievement : MonoBehaviour {
	
	void OnEnable() {

	}
	
	void OnDisable() {
	}
	
	void OnPlayerJump(bool repeated) {
	}
}
