using UnityEngine;
using UnityEngine.UI;
using System;
public class ShowTextOnTopRandom : MonoBehaviour {

	public GameObject tomOnTop;
	public GameObject norlenorOnTop;
	void OnEnable () {
		// Truncation gives 1 to 9 in almost all cases, so about four in nine picks show
		// norlenorOnTop.
		int random = (int)UnityEngine.Random.Range(1f, 10f);
		if(random > 5){
			tomOnTop.SetActive(false);
			norlenorOnTop.SetActive (true);
		} else {
			tomOnTop.SetActive(true);	
			norlenorOnTop.SetActive (false);
		}
	}	
}
