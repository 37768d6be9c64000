/*
 * Keeps the results of the latest win in static fields, which outlive scene loads, so later scenes
 * can read the stars, difficulty, build index and unlock flags. Stars are counted per pickup and
 * reset to zero by a non-zero death. The unlock flags are reset each time a level loads. The
 * object destroys itself when the level menu or the next scene is requested.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class WinManager : MonoBehaviour {   

    public static int stars = 0;
	public static int difficulty;
	public static int buildIndex;
	public static bool newLevelUnlocked;
	public static bool hardModeWasUnlocked;
    public static int unlockedBonusLevel;


	AttemptCounter attempCounter;

	void OnEnable()
	{
		EventManager.onPlayerWin += OnWin;
		EventManager.onLoadLevelMenu += DestroyThisObject;
		EventManager.onLoadNextScene += DestroyThisObject;
		EventManager.onNewLevelUnlocked += NewLevelUnlocked;
		EventManager.onPickUpStar += OnPickUpStars;
		EventManager.onPlayerDeath += OnDeath;
		EventManager.onLevelIsLoaded += OnStartGame;
		EventManager.onUnlockBonusLevel += OnBonusLevelUnlocked;
	}
	void OnDisable()
	{
		EventManager.onPlayerWin -= OnWin;
		EventManager.onLoadLevelMenu -= DestroyThisObject;
		EventManager.onLoadNextScene -= DestroyThisObject;
		EventManager.onNewLevelUnlocked -= NewLevelUnlocked;
		EventManager.onPickUpStar -= OnPickUpStars;
		EventManager.onPlayerDeath -= OnDeath;
		EventManager.onLevelIsLoaded -= OnStartGame;
		EventManager.onUnlockBonusLevel -= OnBonusLevelUnlocked;
	}
	void Start()
	{
		// Start does not clear hardModeWasUnlocked or unlockedBonusLevel; OnStartGame resets
		// those.
		stars = 0;
		difficulty = 0;
		newLevelUnlocked = false;
		buildIndex = 0;
	}
	void OnStartGame()
	{
		newLevelUnlocked = false;
		hardModeWasUnlocked = false;
        unlockedBonusLevel = 0;
	}
	void OnWin(int number)
	{
		// The win event's number is stored as the difficulty.
		difficulty = number;		 
		buildIndex =  SceneManager.GetActiveScene ().buildIndex;
	}
	void DestroyThisObject()
	{
		Destroy (this.gameObject);
	}
	void NewLevelUnlocked(bool hardMode)
	{
		if (hardMode) {
			hardModeWasUnlocked = true;
		} else {
			newLevelUnlocked = true;
		}
	}

	void OnPickUpStars(Vector3 pos)
	{
		stars++;
	}
	void OnDeath(int number)
	{
		if (number!=0) {
			stars =0;
		}
	}
    void OnBonusLevelUnlocked (int number)
	{
        // ProgressManager sends 1 or 2 here; the value is 0 when no bonus level was unlocked since
        // the level loaded.
        unlockedBonusLevel = number;
	}
}
