/*
 * Works like OptimizeManager, but only spawns the persistent prefab in build indices 2 and 3, the
 * indices Loader uses for the main menu and the level menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OptimizeManagerMusic : MonoBehaviour {
	public Transform prefabObjcet;
	public string tagName;
	public GameObject oldObject;

	void Awake () {
		int scene = SceneManager.GetActiveScene ().buildIndex;
		oldObject = GameObject.FindGameObjectWithTag(tagName);
		if (oldObject == null && oldObject != this.gameObject) {
			if (scene == 2 || scene == 3) {
				DontDestroyOnLoad(Instantiate(prefabObjcet));
			}
		}
	}
}
