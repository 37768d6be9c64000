using UnityEngine;

public class FireOnAboutScreenEvent : MonoBehaviour {

	//usage: add this script to the ulr-button in the about screen
	void OnEnable() {
        // Raises the about-screen event each time this object is enabled.
        EventManager.OnAboutScreen();
	}
}
