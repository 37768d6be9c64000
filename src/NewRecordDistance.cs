/*
 * When the level has not been fully completed, places a marker at the player's saved record
 * position for this level and difficulty. It then raises the new-record event once the player runs
 * 10 units past that position.
 */
using UnityEngine;
using System.Collections; 
using UnityEngine.SceneManagement;

public class NewRecordDistance : MonoBehaviour 
{
	public Transform recordObject;

	float recordPosition;
	int recordDistance;
	Transform recordInstance;

	void Awake()
	{
		int buildIndex = SceneManager.GetActiveScene ().buildIndex;
		GlobalPrefs globalPref = GlobalPrefs.Instance;
		LevelPrefs levelPref = new LevelPrefs (buildIndex, globalPref.GlobalDifficult);
		recordDistance = levelPref.RecordDistance;
		recordPosition = levelPref.RecordPosition;
		// A record of 100 is what a win stores, so no marker is shown in that case; positions of
		// 20 or less are also skipped.
		if (recordDistance < 100 && recordPosition > 20) {
			recordInstance = Instantiate(recordObject,new Vector3(recordPosition,0,1),Quaternion.identity);
			StartCoroutine (Record_Coroutine ());
		}
	}
	IEnumerator Record_Coroutine ()
	{
		yield return null;
		if (recordPosition > 10 && recordDistance < 100) {
			// Polls once per frame; for example, a record at x 50 fires the event when the player
			// passes x 60.
			while (PlayerInfo.position.x < recordPosition +10) {
				yield return null;
			}
			EventManager.OnNewRecord ();
		}
	}
	void OnDestroy()
	{
		if (recordInstance != null) {
			Destroy (recordInstance.gameObject);
		}
	}

}
