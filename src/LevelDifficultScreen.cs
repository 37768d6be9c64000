/*
 * For each of four difficulties, builds a LevelInfoProgress for every level scene, and lights that
 * difficulty's three star images when the scene-index event names a level. Awake fills the arrays
 * before OnEnable subscribes, so the handler never sees them empty. All entries of one difficulty
 * share the same three star images, so any match just enables those images. Update watches
 * startLevelMenu and stops this component's coroutines once it closes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelDifficultScreen : MonoBehaviour 
{
	public GameObject startLevelMenu;
	bool onOff;
	public Sprite starOn;
	public GameObject easyStar1;
	public GameObject easyStar2;
	public GameObject easyStar3;
	public GameObject easyWarning;

	public GameObject normalStar1;
	public GameObject normalStar2;
	public GameObject normalStar3;
	public GameObject normalWarning;

	public GameObject hardStar1;
	public GameObject hardStar2;
	public GameObject hardStar3;
	public GameObject hardWarning;

	public GameObject insaneStar1;
	public GameObject insaneStar2;
	public GameObject insaneStar3;
	public GameObject insaneWarning;
	
	LevelInfoProgress[] easyLevelsInfo;
	LevelInfoProgress[] normalLevelsInfo;
	LevelInfoProgress[] hardLevelsInfo;
	LevelInfoProgress[] insaneLevelsInfo;

	int totalLevelCount;

	void OnEnable()
	{
		EventManager.onChangeSceneIndex += OnLevelWasChoosed;
	}

	void OnDisable()
	{
		EventManager.onChangeSceneIndex -= OnLevelWasChoosed;
	}

	void OnLevelWasChoosed(int buildIndexNumber)
	{
		ChangeState (easyLevelsInfo,buildIndexNumber);
		ChangeState (normalLevelsInfo,buildIndexNumber);
		ChangeState (hardLevelsInfo,buildIndexNumber);
		ChangeState (insaneLevelsInfo,buildIndexNumber);
	}

	/// <summary>
	/// Checks every entry. Because levelCount runs upward from 5, index 7 matches entry 2, and an
	/// index outside 5 to totalLevelCount + 4 matches nothing.
	/// </summary>
	void ChangeState(LevelInfoProgress[] levelInfo, int buildIndexNumber)
	{
		for(int i = 0; i < totalLevelCount; i++)
		{
			if(levelInfo[i].levelCount == buildIndexNumber)
			{
				levelInfo[i].star1.enabled = true;
				levelInfo[i].star2.enabled = true;
				levelInfo[i].star3.enabled = true;
			}
		}
	}

	void Awake()
	{
		// Five non-level scenes come first; with 20 scenes there are 15 levels, using indices 5 to
		// 19.
		totalLevelCount = SceneManager.sceneCountInBuildSettings;
		totalLevelCount -= 5;

		easyLevelsInfo = new LevelInfoProgress[totalLevelCount];
		normalLevelsInfo = new LevelInfoProgress[totalLevelCount];
		hardLevelsInfo = new LevelInfoProgress[totalLevelCount];
		insaneLevelsInfo = new LevelInfoProgress[totalLevelCount];

		MakeObjects (0, easyLevelsInfo, easyStar1, easyStar2, easyStar3, easyWarning);
		MakeObjects (1, normalLevelsInfo, normalStar1, normalStar2, normalStar3, normalWarning);
		MakeObjects (2, hardLevelsInfo, hardStar1, hardStar2, hardStar3, hardWarning);
		MakeObjects (3, insaneLevelsInfo, insaneStar1, insaneStar2, insaneStar3, insaneWarning);
	}

	/// <summary>
	/// Loops forever. On each pass t runs from 1 down past 0, so alpha eases from 1 toward 0.
	/// LerpUnclamped lets eased values outside 0 to 1 push alpha beyond that range. The loop only
	/// ends when the coroutines are stopped, as Update does.
	/// </summary>
	IEnumerator FadeAlpha_Coroutine(float time, Tweener.EaseType easeType, Image image, Color color)
	{
		while(true)
		{
			float lerpTime = time;
			while(lerpTime > 0.0f)
			{	
				lerpTime -= Time.deltaTime;
				
				float t =  lerpTime / time;
				
				float perc = Tweener.Interpolation(t, easeType);
				
				color.a = Mathf.LerpUnclamped (0, 1, perc);
				image.color = color;
				
				yield return null;
			}
			yield return null;
		}
	}
	
	/// <summary>
	/// Entry i gets build index 5 + i, both as its constructor argument and as levelCount, plus the
	/// Image components of the given star objects.
	/// </summary>
	void MakeObjects(int difficult,LevelInfoProgress[] levelsArray,GameObject star1, GameObject star2,GameObject star3,GameObject warning)
	{
		int loadLevel = 5;
		for(int i = 0; i < totalLevelCount; i++)
		{
			LevelInfoProgress newLevelProgress = new LevelInfoProgress(loadLevel, difficult);
			newLevelProgress.star1 = star1.GetComponent<Image>();
			newLevelProgress.star2 = star2.GetComponent<Image>();
			newLevelProgress.star3 = star3.GetComponent<Image>();

			newLevelProgress.levelCount = loadLevel;

			levelsArray[i] = newLevelProgress;

			loadLevel += 1;
		}
	}
	
	void Update ()
	{
		// onOff remembers the last state seen, so the coroutines are stopped once per close rather
		// than on every frame.
		if(!startLevelMenu.activeSelf && onOff)
		{
			StopAllCoroutines();
			onOff = false;
		}
		
		if(startLevelMenu.activeSelf && !onOff)
		{
			onOff = true;
		}
	}
}
