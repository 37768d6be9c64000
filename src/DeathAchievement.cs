/*
 * Declares empty enable, disable and player-death methods; nothing is subscribed.
 */
using UnityEngine;

public class DeathAchievement : MonoBehaviour {
	
	void OnEnable() {

	}
	
	void OnDisable() {

	}
	
	void OnPlayerDeath(int number) {
	}
}
