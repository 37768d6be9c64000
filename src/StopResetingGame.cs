/*
 * Resets all progress once the button has been held for one second: pointer down starts a delayed
 * coroutine, and releasing or sliding off earlier stops it. When the delay passes, GlobalPrefs and
 * LockedLevels are cleared and saved, PlayerPrefs are deleted, achievements are reset and the
 * second text replaces the first.
 */
using SA.Pattern;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
public class StopResetingGame : MonoBehaviour,  IPointerDownHandler, IPointerExitHandler, IPointerUpHandler{

	public GameObject restTextObject;
	public GameObject restTextObject2;

	void Awake(){
		restTextObject.SetActive (true);
		restTextObject2.SetActive (false);
	}
	
	public void OnPointerUp (PointerEventData eventData){
		StopAllCoroutines ();
	}
	
	public void OnPointerExit (PointerEventData eventData){
		StopAllCoroutines ();
	}
	IEnumerator ResetGame_Coroutine(){
		yield return new WaitForSeconds (1);		
		ResetGame ();	
		// Runs after ResetGame has already saved GlobalPrefs and LockedLevels.
		PlayerPrefs.DeleteAll ();
		UM_GameServiceManager.Instance.ResetAchievements();
		restTextObject.SetActive (false);
		restTextObject2.SetActive (true);
	}
	public void OnPointerDown (PointerEventData eventData){
		StartCoroutine (ResetGame_Coroutine ());
	}
	
	void ResetGame(){
		LockedLevels levels = LockedLevels.Instance;
		GlobalPrefs globalPrefs = GlobalPrefs.Instance;
		
		globalPrefs.Attempt = 0;
		globalPrefs.Coins = 0;
		globalPrefs.Deaths = 0;
		globalPrefs.GameTime = 0;
		globalPrefs.Jumps = 0;
		globalPrefs.LevelCompleted = 0;
		globalPrefs.PlayTutorial = true;		
		globalPrefs.TotalDistance = 0;
		globalPrefs.Uroven = "Reseted";
		globalPrefs.HardDone = 0;
		globalPrefs.NormalDone = 0;
		globalPrefs.Bonus = "Reseted";
		
		levels.ResetLevels ();
		levels.Save ();
		globalPrefs.Save ();	
	}
}
