/*
 * Shows and hides the difficulty panel when the difficulty-menu event from EventManager arrives,
 * and opens or closes a locked-levels panel layered on it. HideDifficultyMenu goes through
 * EventManager instead of calling the handler directly. The two static flags record what is open
 * and are read by other classes, such as ShowPanelsUI's Cancel handling.
 */
using UnityEngine;

public class ShowHideDifficultyMenu : MonoBehaviour {

	public GameObject _difficultyMenu;
	public GameObject _lockedLevelsMenu;

	public static bool difficultyMenuOpen = false;
	public static bool lockedLevelMenuOpen = false;
	void OnEnable(){
		EventManager.onDifficultyMenu += OnDifficultyMenu;
	}
	void OnDisable(){
		EventManager.onDifficultyMenu -= OnDifficultyMenu;
	}
	/// <summary>
	/// Calls the handler directly rather than through EventManager, so only this object's panel is
	/// hidden at startup.
	/// </summary>
	void Awake(){
		OnDifficultyMenu (false);
		_lockedLevelsMenu.SetActive (false);
	}
	public void HideDifficultyMenu(){
		EventManager.OnDifficultyMenu (false);
		if (_lockedLevelsMenu.activeSelf) {
			_lockedLevelsMenu.SetActive (false);
		}
	}
	public void LoadLevel(){
		EventManager.OnLoadScene ();
		AttemptCounter.ResetValue();
	}
	/// <summary>
	/// While the locked-levels panel is open, any difficulty-menu call, open or close, only closes
	/// that panel and leaves the difficulty panel and its flag unchanged.
	/// </summary>
	private void OnDifficultyMenu(bool open){
		if (lockedLevelMenuOpen) {
			OnLockedLevelClose ();			
		} else {
			difficultyMenuOpen = open;
			if (open) {
				_difficultyMenu.SetActive (true);
			} else {
				_difficultyMenu.SetActive (false);
			}
		}
	}
	public void OnLockedLevelOpen(){		
		_lockedLevelsMenu.SetActive (true);
		lockedLevelMenuOpen = true;
	}
	public void OnLockedLevelClose(){		
		_lockedLevelsMenu.SetActive (false);
		lockedLevelMenuOpen = false;
	}
	public void OnBuyUnlockAllLevels(){
		EventManager.OnBuyUnlockAllLevels();
	}
}
