/*
 * Reveals one of three hidden star images per star-pickup event, in order; the third pickup shows
 * the last star and unsubscribes, so later pickups change nothing.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShowStars : MonoBehaviour {	

	public Image star1;
	public Image star2;
	public Image star3;
	byte count = 0;

	void OnEnable(){
		EventManager.onPickUpStar += ShowStar;
	}
	void OnDisable(){
		EventManager.onPickUpStar -= ShowStar;
	}
	void Awake(){
		star1.enabled = false;
		star2.enabled = false;
		star3.enabled = false;
	}
	void ShowStar(Vector3 pos){
		
		switch(count){
		case 0: star1.enabled = true; break;
		case 1: star2.enabled = true; break;
		default: star3.enabled = true;
			EventManager.onPickUpStar -= ShowStar;
			break;
		}
		count++;
	}
}
