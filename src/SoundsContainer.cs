/*
 * Button handlers for a screen that shows GetLoadingTIme.reloadTime and can restart the level,
 * return to the main menu, or start a reload session on the Test-tagged timer object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SoundsContainer : MonoBehaviour {

	public Text textReloadTime;

	public AudioClip[] allAudioClips; 



	void Start(){
		textReloadTime.text = GetLoadingTIme.reloadTime.ToString();
	}

	public void RstartLevel()
	{
		int levelIndex = SceneManager.GetActiveScene ().buildIndex;
		// The index must be set before the load request, because Loader's LoadScene() uses
		// whatever index was last set.
		EventManager.OnChangeSceneIndex (levelIndex);
		EventManager.OnLoadScene ();
	}
	public void LoadMainMenu()
	{
		// 2 matches Loader's main menu index.
		EventManager.OnChangeSceneIndex (2);
		EventManager.OnLoadScene ();
	}
	public void Reload20Times()
	{

		GameObject o = GameObject.FindGameObjectWithTag("Test");
		if (o != null) {
			GetLoadingTIme timer = o.GetComponent<GetLoadingTIme>();
			timer.StartReloadingSesion();
		}

	}
}
