/*
 * On Awake, holds on to the object tagged AttemptCounter, or a new empty one if none exists, and
 * raises the end-menu event. That object is destroyed along with this component.
 */
using UnityEngine;

public class FireOnEndMenu : MonoBehaviour {
    private GameObject attemptCounter;

    private void Awake()
    {
        GameObject go = GameObject.FindWithTag("AttemptCounter");
        attemptCounter = (go != null)  ? go : new GameObject("AttemptCounter");


        EventManager.OnEndMenu();
    }

    private void OnDestroy()
    {
        Destroy(attemptCounter);
    }
}
