/*
 * Runs the in-level menu. On the pause event it shows or hides the pause menu and freezes or
 * restores time, and it turns button clicks into EventManager calls for difficulty, scene changes,
 * sounds and the shop. Awake reads the current build index and the lock state from LockedLevels,
 * and these decide whether the player may go past the last unlocked level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameMenuUI : MonoBehaviour 
{

	public GameObject _pauseMenu;
	public GameObject _nextLevelMenu;

	int currentIndex;
	int lastUnlockedLevelIndex;
	bool allLevelsAreBought;

	void Awake()
	{
		_nextLevelMenu.SetActive(false);
		_pauseMenu.SetActive(false);

		var lockedLevels = LockedLevels.Instance;

		allLevelsAreBought = lockedLevels.AllLevelsUnlocked;
		lastUnlockedLevelIndex = lockedLevels.LockedLevelBuildIndex;

		currentIndex = SceneManager.GetActiveScene().buildIndex;
	}

	void Start ()
	{

	}

	void OnEnable()
	{
		EventManager.onPauseGame += OnPauseGame;
		EventManager.onUnlockAllLevels += OnUlockAllLevels;
	}

	void OnDisable()
	{
		EventManager.onPauseGame -= OnPauseGame;
		EventManager.onUnlockAllLevels -= OnUlockAllLevels;
	}

	void OnPauseGame(bool pause)
	{
		if(pause)
		{
			_pauseMenu.SetActive(true);
			// A time scale of 0 stops everything driven by scaled time while the pause menu is
			// shown.
			Time.timeScale = 0;
		}else
		{
			_pauseMenu.SetActive(false);
			Time.timeScale = 1;
		}
	}
	
	public void OpenDifficultyMenu()
	{
		EventManager.OnDifficultyMenu(true);
	}

	public void CloseDifficultyMenu()
	{
		EventManager.OnDifficultyMenu(false);
	}

	public void ChangeIndextToRealodLevel()
	{
		EventManager.OnChangeSceneIndex (currentIndex);
	}

	public void LoadNextLevelDiffMenu()
	{
		int nextIndex = currentIndex+1;
		
		// Blocks the move while the current level is at or past the lock index and not everything
		// is bought. For example, current 7 with lock index 7 shows the next-level menu, while
		// current 6 sends index 7 and opens the difficulty menu.
		if(currentIndex >= lastUnlockedLevelIndex && !allLevelsAreBought)
		{
			ShowNextLevelMenu();
		}else
		{
			EventManager.OnChangeSceneIndex (nextIndex);
			OpenDifficultyMenu();
		}
	}

	public void ShowNextLevelMenu()
	{
		_nextLevelMenu.SetActive(true);
	}

	public void HideNextLevelMenu()
	{
		_nextLevelMenu.SetActive(false);
	}

	public void LoadNextScene()
	{
		// This matches only when the next index equals the lock index, and it does not consult
		// allLevelsAreBought.
		if(currentIndex + 1 == lastUnlockedLevelIndex)
		{
			ShowNextLevelMenu();
		}else
		{
			EventManager.OnLoadNextScene ();
		}
	}

	public void LoadLevelMenu()
	{
		EventManager.OnLoadLevelMenu();
	}

	public void PlayMenuSounds(int number)
	{
		EventManager.OnPlayMenuSound (number);
	}

	public void BuyButton()
	{
		EventManager.OnShopingMenu (true);
	}

	/// <summary>
	/// Only an unlock refreshes the lock index; allLevelsAreBought keeps the value it got in Awake.
	/// </summary>
	void OnUlockAllLevels(bool unlock)
	{
		if(unlock)
		{
			var lockedLevels = LockedLevels.Instance;
			lastUnlockedLevelIndex = lockedLevels.LockedLevelBuildIndex;
		}
	}

	public void Buy_UnlockAllLelvelsDisableAds()
	{
		EventManager.OnBuyUnlockAllLevels ();
	}
}
