/*
 * Keeps one panel from allMenus visible at a time and records the indices shown on a history
 * stack, so Cancel and a difficulty-menu close can step back through them. Scene changes,
 * purchases, ads and difficulty choices are passed on as EventManager calls, and the Play Services
 * buttons go to UM_GameServiceManager. The Play Services toggle is read from GlobalPrefs in Awake
 * and saved back in OnDestroy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using SA.Pattern;
using UnityEngine.SceneManagement;

public class ShowPanelsUI : MonoBehaviour {

	public GameObject[]allMenus;
	Stack<int> history;
	bool connectedToPlayServices = false;
	GlobalPrefs _globalPrefs;
	bool advertDisabled = false;
	void OnEnable(){
		EventManager.onDifficultyMenu += OnDifficultyMenu;
	}
	void OnDisable(){
		EventManager.onDifficultyMenu -= OnDifficultyMenu;
	}
	void Awake(){
		// The stack starts as 7 under 0: index 7 is seeded first, then ShowOneScreenQuick(0)
		// pushes the first screen, and EscapeButton treats a count of two as being on that base
		// screen.
		history = GetStack (7);
		ShowOneScreenQuick (0);		
		_globalPrefs = GlobalPrefs.Instance;
		connectedToPlayServices = _globalPrefs.ConnectedPlay;
	}
	void OnDestroy(){
		_globalPrefs.ConnectedPlay = connectedToPlayServices;
		_globalPrefs.Save ();
	}
	void Update(){
		// Cancel is ignored while the buy menu is open; with the locked-levels panel up it calls
		// EventManager.OnDifficultyMenu(true), whose handler in ShowHideDifficultyMenu only closes
		// that panel while it is open, and which this class's own handler ignores.
		if (Input.GetButtonDown ("Cancel")) {
			if (!ShowInAppScreen.buyMenuOpen) {
				if (ShowHideDifficultyMenu.lockedLevelMenuOpen) {
					EventManager.OnDifficultyMenu (true);
				} else {
					EscapeButton (7, 0);
				}
			}
		}
	}
	public void LoadLevelMenu(){
		int buildIndex = 3;
		ChangeSceneIndex (buildIndex);
		LoadScene ();
	}
	/// <summary>
	/// Example from the starting stack 7,0: showing panel 3 gives 7,0,3 and Cancel goes back to 0;
	/// Cancel again shows panel 7 over panel 0 and pops to 7; a third Cancel hides 7 and pushes 0,
	/// restoring 7,0.
	/// </summary>
	private void EscapeButton(int exitScreen, int baseScreen){
		if (history.Count > 2) {
			MoveBack ();
		} else if (history.Count == 2) {
			if (exitScreen > allMenus.Length) {			
				EventManager.OnLoadMainMenu(false);
			} else {
				allMenus [exitScreen].SetActive (true);
				history.Pop ();
			}
		} else {
			allMenus [exitScreen].SetActive (false);
			history.Push (baseScreen);
		}
	}
	private Stack<int>GetStack(int lastLevelMenu){
		Stack<int> stack = new Stack<int> ();
		stack.Push (lastLevelMenu);
		return stack;
	}
	public void LoadMainMenu(){
		int buildIndex = 2;
		ChangeSceneIndex (buildIndex);
		LoadScene ();
	}
	public void ShowOneScreenQuick(int menuIndex){		
		ShowOneMenu (menuIndex);
		history.Push (menuIndex);
	}
	public void ShowOneScreenSlow(int menuIndex){
		ShowOneMenu (menuIndex);	
		history.Push (menuIndex);
	}
	/// <summary>
	/// The stack must hold at least two entries here, since Peek on an empty Stack throws.
	/// </summary>
	public void MoveBack(){
		history.Pop ();
		int lastMenuIndex = history.Peek ();
		ShowOneMenu (lastMenuIndex);
	}
	/// <summary>
	/// Unlike ShowOneMenu, other panels stay active, so this panel overlays the current one while
	/// still being recorded for MoveBack.
	/// </summary>
	public void ShowScreen(int menuIndex){
		allMenus [menuIndex].SetActive (true);
		history.Push (menuIndex);
	}	
	public void ShowButton(GameObject button){
		button.SetActive (true);
	}
	public void HideButton(GameObject button){
		button.SetActive (false);
	}
	private void HideAllMenus(){
		for (int i = 0; i < allMenus.Length; i++) {			
			if (allMenus[i].activeSelf) {
				allMenus [i].SetActive (false);
			}
		}
	}
	/// <summary>
	/// Skips menuIndex so the panel about to be shown is not switched off and on again.
	/// </summary>
	private void HideAllMenus(int menuIndex){
		for (int i = 0; i < allMenus.Length; i++) {			
			if (allMenus[i].activeSelf) {
				if (i == menuIndex) {
					continue;
				}
				allMenus [i].SetActive (false);
			}
		}
	}
	private void ShowOneMenu(int menuIndex){
		HideAllMenus (menuIndex);
		allMenus [menuIndex].SetActive (true);
	}
	public void ChangeSceneIndex(int sceneIndex){
		EventManager.OnChangeSceneIndex (sceneIndex);		
	}
	public void LoadScene(){		
		EventManager.OnLoadScene ();
	}
	public void BuyButton(){
		EventManager.OnShopingMenu (true);
	}
	public void TryToBuyUnlockLevels(){
		EventManager.OnBuyUnlockAllLevels ();
	}
	public void ChangeDifficult(int number){
		EventManager.OnDifficultChange (number);
	}
	/// <summary>
	/// The flag flips before connecting or disconnecting and is only written to GlobalPrefs in
	/// OnDestroy.
	/// </summary>
	public void ConnectPlayService(){
		
		connectedToPlayServices = !connectedToPlayServices;
		
		if(connectedToPlayServices){
			UM_GameServiceManager.Instance.Connect();		
		} else {
			UM_GameServiceManager.Instance.Disconnect();		
		}		
	}
	public void ShowAchievements() {
		UM_GameServiceManager.Instance.ShowAchievementsUI();
	}

	public void ShowLeaderboards() {
		UM_GameServiceManager.Instance.ShowLeaderBoardsUI();
	}
	public void ShowLeaderboard (string id) {
		UM_GameServiceManager.Instance.ShowLeaderBoardUI (id);
	}
	public void RunAdVideo(){
		EventManager.OnFireVideoAd (false);		
	}
	public void DisableAds(){
	}
	/// <summary>
	/// Only a close steps history back one panel; an open is left to other handlers.
	/// </summary>
	private void OnDifficultyMenu(bool open){
		if(!open){
			MoveBack ();
		}
	}
	/// <summary>
	/// Gives the same result as the third Cancel case in EscapeButton, with 7 and 0.
	/// </summary>
	public void CloseExitScreen(){		
		allMenus[7].SetActive (false);
		history.Push (0);
	}
}
