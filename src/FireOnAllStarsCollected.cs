/*
 * Declares empty Awake, Start and Update methods, so the component does nothing.
 */
using UnityEngine;

public class FireOnAllStarsCollected : MonoBehaviour {

	void Awake () {
	
	}

	void Start () {
	}
	
	void Update () {
	}
}
