/*
 * Creates one persistent instance of the prefab, but only when no object with the configured tag
 * exists yet, so reloading the scene does not duplicate it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OptimizeManager : MonoBehaviour {
	public Transform prefabObjcet;
	public string tagName;
    public GameObject oldObject;
	
	void Awake () {
        oldObject = GameObject.FindGameObjectWithTag(tagName);

        if (oldObject == null && oldObject != this.gameObject) {
            DontDestroyOnLoad(Instantiate(prefabObjcet));
        }
	}
}
