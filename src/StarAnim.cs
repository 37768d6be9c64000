/*
 * Starts disabled; each time something enables it, it sets this object's Image sprite to starOn.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class StarAnim : MonoBehaviour {

	public Sprite starOn;

	void Awake () {
		GetComponent <StarAnim>().enabled = false;	
	}
	void OnEnable(){
		GetComponent <Image>().sprite = starOn;
	}

	IEnumerator StarAnimation_Coroutine(){
		while(true){
			yield return null;
		}
	}
}
