/*
 * Sets the enemies from the global difficulty, read once in Awake. Normal shows none, hard shows
 * the hard set, and insane shows both sets. Unknown values hide both.
 */
using UnityEngine;

public class LevelDifficultUI : MonoBehaviour 
{
	public GameObject enemyHard;
	public GameObject enemyInsane;

	void Awake()
	{
		var globalPrefs = GlobalPrefs.Instance;

		int diff = globalPrefs.GlobalDifficult;

		switch(diff)
		{
		case (int)Difficult.normal:
			enemyHard.SetActive (false);
			enemyInsane.SetActive (false);
			break;
		case (int)Difficult.hard:
			enemyHard.SetActive (true);
			enemyInsane.SetActive (false);
			break;
		case (int)Difficult.insane:
			enemyHard.SetActive (true);
			enemyInsane.SetActive (true);
			break;
		default:
			enemyHard.SetActive (false);
			enemyInsane.SetActive (false);
			break;

		}
	}

}
