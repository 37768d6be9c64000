/*
 * Shows level progress on two scrollbars. currentPos follows the player's x as a fraction of the
 * level end's x. progress shows the saved record for this level and difficulty and grows to the
 * current position once the player passes it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Record_UI : MonoBehaviour 
{

	public Scrollbar progress;
	public Scrollbar currentPos;

	Transform player;
	Transform levelEnd;

	int recordDistance;

	void Awake ()
	{
		GameObject go = GameObject.FindWithTag("Player");
		// If a tagged object is not found, a new empty object at the origin takes its place, so
		// Update still has a transform to read.
		player = go != null ? go.transform: new GameObject("Player").transform;

		GameObject goEnd = GameObject.FindWithTag("LevelEndPoint");
		levelEnd = goEnd != null ? goEnd.transform: new GameObject("LevelEndPoint").transform;

		int loadLevel = SceneManager.GetActiveScene().buildIndex;
		
		GlobalPrefs prefs = GlobalPrefs.Instance;
		
		LevelPrefs pref = new LevelPrefs(loadLevel, prefs.GlobalDifficult);

		recordDistance = pref.RecordDistance;
	}

	void Start ()
	{
		// The record is read as a percentage, so 45 gives a bar size of 0.45.
		progress.size = recordDistance* 0.01f;
	}
	
	void Update ()
	{
		currentPos.value = player.position.x / levelEnd.position.x;

		if(currentPos.value > recordDistance * 0.01f)
		{
			progress.size = currentPos.value;
		}
	}
}
