/*
 * Builds one LevelInfoProgress per level scene for each of three difficulties in Awake, with every
 * entry of a difficulty pointing at the same star, background, lock and difficulty images. When a
 * scene index is announced, it redraws those shared images for the matching level in each
 * difficulty and reports through EventManager whether the hard and insane versions are locked.
 * LevelInfoProgress turns saved completion, star count and unlock rules into a display state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StartLevelUI : MonoBehaviour {
	
	[Header ("Sprites")]
	public Sprite starOn;
	public Sprite starOff;
	public Sprite normalDifSprite;
	public Sprite hardDifSprite;
	public Sprite insaneDifSprite;
	public Sprite noneDifSprite;

	[Header ("Normal")]
	public Image normalStar1;
	public Image normalStar2;
	public Image normalStar3;
	public Image normalStarBG;
	public Image normalDifficult;
	
	[Header ("Hard")]
	public Image hardStar1;
	public Image hardStar2;
	public Image hardStar3;
	public Image hardStarBG;
	public Image hardlocked;
	public Image hardDifficult;
	
	[Header ("Insane")]	
	public Image insaneStar1;
	public Image insaneStar2;
	public Image insaneStar3;
	public Image insaneStarBG;
	public Image insanelocked;
	public Image insaneDifficult;
	
	
	private LevelInfoProgress[] normalLevelsInfo;
	private LevelInfoProgress[] hardLevelsInfo;
	private LevelInfoProgress[] insaneLevelsInfo;
	/// <summary>
	/// Count of build scenes from firstLevelBuildIndex onward; with 15 scenes and a first level
	/// index of 3 this is 12, covering build indices 3 to 14.
	/// </summary>
	int totalLevelCount;
	public bool h_Locked = false;
	public bool i_Locked = false;
	int gameLength = 10;
	
	void OnEnable(){
		EventManager.onChangeSceneIndex += OnLevelWasChoosed;
	}
	void OnDisable(){
		EventManager.onChangeSceneIndex -= OnLevelWasChoosed;
	}
	private void OnLevelWasChoosed(int buildIndexNumber){		
		// Normal entries can never be Locked, since the constructor locks only difficulties 2 and
		// 3, so this result is not kept.
		ChangeState(normalLevelsInfo, buildIndexNumber);
		h_Locked = ChangeState(hardLevelsInfo, buildIndexNumber);
		i_Locked = ChangeState(insaneLevelsInfo, buildIndexNumber);		
		EventManager.OnLockedButtons (h_Locked, i_Locked);
	}
	void Awake(){
		// totalLevelCount has to be set first because it sizes the arrays and bounds every loop
		// over them.
		totalLevelCount = SceneManager.sceneCountInBuildSettings;
		totalLevelCount -= PlayerInfo.firstLevelBuildIndex;
		normalLevelsInfo = new LevelInfoProgress[totalLevelCount];
		hardLevelsInfo = new LevelInfoProgress[totalLevelCount];
		insaneLevelsInfo = new LevelInfoProgress[totalLevelCount];
		
		// Normal uses the overload without a lock image, so its entries keep a null Locked, which
		// ChangeState checks for.
		MakeObjects(1, normalLevelsInfo, normalStar1, normalStar2, normalStar3, normalStarBG, normalDifficult);
		MakeObjects(2, hardLevelsInfo, hardStar1, hardStar2, hardStar3, hardStarBG, hardDifficult, hardlocked);
		MakeObjects(3, insaneLevelsInfo, insaneStar1, insaneStar2, insaneStar3, insaneStarBG, insaneDifficult, insanelocked);
	}
	/// <summary>
	/// Finds the entry whose levelCount equals the announced build index and returns true only if
	/// it is Locked; an index that matches no entry leaves the images untouched and returns false.
	/// </summary>
	private bool ChangeState(LevelInfoProgress[] levelInfo, int buildIndexNumber){	
		bool locked = false;
		for (int i = 0; i < totalLevelCount; i++) {		
			if( levelInfo[i].levelCount == buildIndexNumber){
				// These images are shared by all levels of this difficulty, so they are reset to
				// stars off, visible and unlocked before the state is applied; otherwise the
				// previous selection would show through.
				levelInfo[i].star1.sprite = levelInfo[i].star2.sprite = levelInfo[i].star3.sprite = starOff;
				levelInfo[i].star1.enabled = true;
				levelInfo[i].star2.enabled = true;
				levelInfo[i].star3.enabled = true;
				levelInfo[i].starBG.enabled = true;
				if(levelInfo[i].Locked != null){
					levelInfo[i].Locked.enabled = false;
				}
				switch (levelInfo[i].difficult) {
				case 1 :
					levelInfo[i].difficultyImage.sprite = normalDifSprite;
					break;
				case 2:
					levelInfo[i].difficultyImage.sprite = hardDifSprite;	
					break;
				case 3 :
					levelInfo[i].difficultyImage.sprite = insaneDifSprite;	
					break;				
				}
				// NotFinished, Locked and any other state hide the stars and replace the
				// difficulty sprite set just above with noneDifSprite.
				switch (levelInfo[i].state) {				
				case LevelInfoProgress.State.NoStar :
					break;
				case LevelInfoProgress.State.OneStar :
					levelInfo[i].star1.sprite = starOn;	
					break;
				case LevelInfoProgress.State.TwoStars :
					levelInfo[i].star1.sprite = starOn;	
					levelInfo[i].star2.sprite = starOn;		
					break;
				case LevelInfoProgress.State.ThreeStars :
					levelInfo[i].star1.sprite = starOn;	
					levelInfo[i].star2.sprite = starOn;	
					levelInfo[i].star3.sprite = starOn;
					break;
				case LevelInfoProgress.State.NotFinished :
					levelInfo[i].star1.enabled = false;
					levelInfo[i].star2.enabled = false;
					levelInfo[i].star3.enabled = false;
					levelInfo[i].starBG.enabled = false;
					levelInfo[i].difficultyImage.sprite = noneDifSprite;
					break;
				case LevelInfoProgress.State.Locked :
					levelInfo[i].star1.enabled = false;
					levelInfo[i].star2.enabled = false;
					levelInfo[i].star3.enabled = false;
					levelInfo[i].starBG.enabled = false;
					if(levelInfo[i].Locked != null){
						levelInfo[i].Locked.enabled = true;
					}	
					locked = true;
					levelInfo[i].difficultyImage.sprite = noneDifSprite;
					break;
				default:
					levelInfo[i].star1.enabled = false;
					levelInfo[i].star2.enabled = false;
					levelInfo[i].star3.enabled = false;
					levelInfo[i].starBG.enabled = false;
					levelInfo[i].difficultyImage.sprite = noneDifSprite;
					break;
				}
			}			
		}
		return locked;
	}
	/// <summary>
	/// True only if the first gameLength entries are all finished, stopping at the first unfinished
	/// one; the array needs at least gameLength entries.
	/// </summary>
	private bool CheckIfAllFinished(LevelInfoProgress[] levelprogress){
		
		bool finished = true;
		
		for (int i = 0; i < gameLength; i++) {
			finished = levelprogress [i].levelFinished;
			if(!finished){break;}
		}		
		return finished;
	}
	private void MakeObjects(int difficult, LevelInfoProgress[] levelsArray, Image star1, Image star2, Image star3, Image starBG, Image difficultyImage, Image locked){
		int levelCount = PlayerInfo.firstLevelBuildIndex;
		for (int i = 0; i < totalLevelCount; i++) {														
			// The constructor loads saved progress for this build index and difficulty; the
			// initializer then attaches the shared images.
			LevelInfoProgress newProgress = new LevelInfoProgress(levelCount, difficult){
				star1 = star1			
				,star2 = star2
				,star3 = star3
				,starBG = starBG
				,Locked = locked
				,levelCount = levelCount
				,difficultyImage = difficultyImage
				,difficult = difficult
			};						
			levelsArray[i] = newProgress;	
			// Entry i therefore always describes build index firstLevelBuildIndex plus i.
			++levelCount;
		}
	}
	
	private void MakeObjects(int difficult, LevelInfoProgress[] levelsArray, Image star1, Image star2, Image star3, Image starBG, Image difficultyImage){
		int levelCount = PlayerInfo.firstLevelBuildIndex;
		for (int i = 0; i < totalLevelCount; i++) {														
			LevelInfoProgress newProgress = new LevelInfoProgress(levelCount, difficult){
				star1 = star1			
				,star2 = star2
				,star3 = star3
				,starBG = starBG				
				,levelCount = levelCount	
				,difficultyImage = difficultyImage
				,difficult= difficult
			};						
			levelsArray[i] = newProgress;	
			++levelCount;
		}
		
		
	}	
}
/// <summary>
/// Saved progress and display state for one level at one difficulty, plus the images that show it.
/// </summary>
public class LevelInfoProgress{
	
	public Image star1;
	public Image star2;
	public Image star3;
	public int levelCount;
	int levelBuildIndex;
	public int difficult;
	public Image starBG;
	public Image Locked;
	public enum State{NoStar, OneStar, TwoStars, ThreeStars, NotFinished, Locked}
	public State state;	
	public bool levelFinished;	
	public Image difficultyImage;
	
	public LevelInfoProgress( int levelBuildIndex, int difficult){
		this.levelBuildIndex = levelBuildIndex;
		this.difficult = difficult;
		LevelPrefs levelPrefs = new LevelPrefs (levelBuildIndex, difficult);
		
		// A positive LevelCompleted counts as finished; otherwise levelFinished stays false and
		// the state becomes NotFinished.
		if (levelPrefs.LevelCompleted > 0) {
			levelFinished = true;
		} 
		
		int stars = levelPrefs.Stars;
		if (levelFinished) {
			
			// A finished level with a star count other than 1, 2 or 3 shows as NoStar.
			switch (stars) {
			case 1:
				state = State.OneStar;
				break;
			case 2:
				state = State.TwoStars;
				break;
			case 3:
				state = State.ThreeStars;
				break;
			default:
				state = State.NoStar;
				break;
			}
			
		} else {
			state = State.NotFinished;
		}
		// Lock rules apply only while not all levels are unlocked, and only to the first ten
		// levels, so with a first index of 3 to build indices 3 to 12. Hard is locked when the
		// one-argument LevelPrefs has levelDif below 1, insane when HardDone is 10 or less, and
		// either overrides the star state set above.
		if (!LockedLevels.Instance.AllLevelsUnlocked && levelBuildIndex < PlayerInfo.firstLevelBuildIndex + 10) {
			if(difficult == 2){
				LevelPrefs anotherLevelPrefs = new LevelPrefs (levelBuildIndex);
				if (anotherLevelPrefs.levelDif < 1) {
					state = State.Locked;
				}
			}
			if (difficult == 3 && GlobalPrefs.Instance.HardDone <= 10) {
				state = State.Locked;
			}			
		}
	}
}
