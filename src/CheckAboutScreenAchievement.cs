/*
 * Subscribes an empty handler to the about-screen event while the component is enabled.
 */
using UnityEngine;

public class CheckAboutScreenAchievement : MonoBehaviour {

	void OnEnable() {
		EventManager.onAboutScreen+= OnAboutScreen;
	}
	
	void OnDisable() {
		EventManager.onAboutScreen-= OnAboutScreen;
	}

	void OnAboutScreen() {
	}
}
