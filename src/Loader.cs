/*
 * Loads scenes in response to EventManager requests, always routing a full load through a
 * transition scene at build index 1. The coroutine loads the transition scene, forces a garbage
 * collection and unloads unused assets, then loads the target scene, cleans up the same way, and
 * finally unloads the transition scene. Each request method writes the target index into the
 * shared SceneLoader before starting the same LoadNewScene coroutine. Requests that arrive while
 * isLoading is set are ignored, so ChangeSceneIndex and the load calls only take effect between
 * loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// Carries the target build index from the request methods to the coroutine; the transition index
/// is fixed at 1.
/// </summary>
public class SceneLoader
{
	int sceneIndex;

	public int TransitionSceneIndex
	{
		get { return 1;}
	}
	public int SceneIndex
	{
		get {return sceneIndex;}
		set {sceneIndex =value;}
	}

}
public class Loader : MonoBehaviour {
	bool isLoading;
	SceneLoader sceneLoader;
	bool setPauseAfterReload;
	/// <summary>
	/// Static, so the value set by LoadManinMenu survives the scene change it starts.
	/// </summary>
	static bool mainMenuAnimation;
	int mainMenuIndex = 2;
	int leveMenuIndex = 3;
	/// <summary>
	/// One cached instance is yielded repeatedly, avoiding an allocation for every wait.
	/// </summary>
	WaitForEndOfFrame waitForEndOfFrame = new WaitForEndOfFrame ();

	void Awake()
	{
		sceneLoader = new SceneLoader ();
	}
	void OnEnable()
	{
		EventManager.onLevelReload += ReloadScene;
		EventManager.onChangeSceneIndex += ChangeSceneIndex;
		EventManager.onLoadScene += LoadScene;
		EventManager.onLoadNextScene += LoadNextScene;
		EventManager.onLoadLevelMenu += LoadLevelMenu;
		EventManager.onSetPauseAfterReload += OnSetPauseAfterReload;
		EventManager.onLoadMainMenu += LoadManinMenu;
		EventManager.onReloadAfterSec += ReloadAfterSec;
	}
	void OnDisable()
	{
		EventManager.onLevelReload -= ReloadScene;
		EventManager.onChangeSceneIndex -= ChangeSceneIndex;
		EventManager.onLoadScene -= LoadScene;
		EventManager.onLoadNextScene -= LoadNextScene;
		EventManager.onLoadLevelMenu -= LoadLevelMenu;
		EventManager.onSetPauseAfterReload -= OnSetPauseAfterReload;
		EventManager.onLoadMainMenu -= LoadManinMenu;
		EventManager.onReloadAfterSec -= ReloadAfterSec;
	}
	public void ChangeSceneIndex(int sceneIndex)
	{
		// Ignored while a load runs, so the coroutine's target index cannot change under it.
		if (!isLoading) {
			sceneLoader.SceneIndex=sceneIndex;
		}
	}
	public void LoadScene()
	{
		if (!isLoading) {
			// timeScale is global and survives scene loads; resetting it keeps a paused game
			// (timeScale 0) from entering the next scene frozen.
			Time.timeScale = 1;
			StartCoroutine (LoadNewScene (sceneLoader));
		}
	}
	public void LoadScene(int sceneIndex)
	{
		if (!isLoading) {
			Time.timeScale = 1;
			sceneLoader.SceneIndex = sceneIndex;
			StartCoroutine (LoadNewScene (sceneLoader));
		}
	}
	public void LoadNextScene()
	{
		if (!isLoading) {
			Time.timeScale = 1;
			// Example with 8 scenes in build settings: active 5 goes to 6; active 7 gives 8, which
			// wraps to the main menu at 2; active 0 gives 1, the transition scene, so it is bumped
			// to 2.
			sceneLoader.SceneIndex = SceneManager.GetActiveScene ().buildIndex;
			sceneLoader.SceneIndex++;
			if (sceneLoader.SceneIndex >= SceneManager.sceneCountInBuildSettings) {
				sceneLoader.SceneIndex = mainMenuIndex;
			}
			if (sceneLoader.SceneIndex == sceneLoader.TransitionSceneIndex) {
				sceneLoader.SceneIndex++;
			}
			StartCoroutine (LoadNewScene (sceneLoader));
		}
	}
	public void ReloadScene(bool quickReload)
	{
		if (!isLoading) {
			Time.timeScale = 1;
			sceneLoader.SceneIndex = SceneManager.GetActiveScene ().buildIndex;
			// A quick reload loads the scene directly, skipping the transition scene, the cleanup
			// and the isLoading flag.
			if (quickReload) {
				SceneManager.LoadScene (sceneLoader.SceneIndex);
			} else {
				StartCoroutine (LoadNewScene (sceneLoader));
			}
		}
	}
	void ReloadAfterSec(float time)
	{
		// Invoke finds the method by name, so renaming QuickReload silently breaks the delayed
		// reload.
		Invoke ("QuickReload", time);
	}
	void QuickReload()
	{
		// Raises the reload event instead of calling ReloadScene, so the music and sound managers,
		// which also listen to onLevelReload, react too.
		EventManager.OnLevelReload (true);
	}
	public void LoadManinMenu(bool animation)
	{
		if (!isLoading) {
			mainMenuAnimation = animation;
			Time.timeScale = 1;
			sceneLoader.SceneIndex = mainMenuIndex;
			StartCoroutine (LoadNewScene (sceneLoader));
		}
	}
	public void LoadLevelMenu()
	{
		if (!isLoading) {
			Time.timeScale = 1;
			sceneLoader.SceneIndex = leveMenuIndex;
			StartCoroutine (LoadNewScene (sceneLoader));
		}
	}
	IEnumerator LoadNewScene(SceneLoader sceneLoader)
	{
		// Set first so that any request made during the steps below is ignored.
		isLoading = true;
        yield return SceneManager.LoadSceneAsync(sceneLoader.TransitionSceneIndex);
		yield return null;
		yield return waitForEndOfFrame;
        yield return waitForEndOfFrame;
        // Collection and asset unloading run while only the transition scene is loaded, with
        // end-of-frame waits between the steps.
        System.GC.Collect(100);
        yield return waitForEndOfFrame;
        yield return waitForEndOfFrame;
        yield return Resources.UnloadUnusedAssets ();
		yield return waitForEndOfFrame;
		yield return waitForEndOfFrame;
        yield return SceneManager.LoadSceneAsync(sceneLoader.SceneIndex);
		yield return null;
		yield return waitForEndOfFrame;
		yield return waitForEndOfFrame;
		yield return Resources.UnloadUnusedAssets ();
        System.GC.Collect(100);
        yield return waitForEndOfFrame;
		yield return waitForEndOfFrame;
		// The transition scene is unloaded last, after the target scene's cleanup.
		SceneManager.UnloadScene (sceneLoader.TransitionSceneIndex);
		isLoading = false;
		// One-shot: the pause event fires only after loading finishes, and the flag is then
		// cleared.
		if (setPauseAfterReload) {
			EventManager.OnPauseGame (true);
			setPauseAfterReload = false;
		}
	}
	void OnSetPauseAfterReload()
	{
		setPauseAfterReload = true;
	}
}
