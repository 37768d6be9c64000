/*
 * Writes AttemptCounter.Attempt plus one into this object's Text at start, incrementing only a
 * local copy.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShowAttempt : MonoBehaviour {

	void Start () {
		Text text = GetComponent <Text> ();
		int attempt = AttemptCounter.Attempt;
		++attempt;
		text.text = attempt.ToString ();
	}	
}
