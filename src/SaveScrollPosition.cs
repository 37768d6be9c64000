/*
 * Restores the scroll object's world position from the saved "rectx" and "recty" floats on Awake,
 * and writes its current position back to those keys whenever this component is disabled.
 */
using UnityEngine;

public class SaveScrollPosition : MonoBehaviour {

	public GameObject scrollObject;	
	RectTransform rectTransform;
	
	void Awake(){
		rectTransform = scrollObject.GetComponent<RectTransform> ();
		Vector2 pos = new Vector2 ();
		pos.x = PlayerPrefs.GetFloat ("rectx");
		pos.y = PlayerPrefs.GetFloat ("recty");
		rectTransform.transform.position = pos;
	}
	void OnDisable(){
		PlayerPrefs.SetFloat ("rectx", rectTransform.transform.position.x);
		PlayerPrefs.SetFloat ("recty", rectTransform.transform.position.y);
	}
}
