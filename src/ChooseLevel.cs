/*
 * Sets up one level button in the level select menu. Awake builds a LevelInfo for the configured
 * build index, hands it this button's Image components, and copies its difficulty into the public
 * diff field. Start then picks the difficulty sprite and lights stars according to the level's
 * icon state. For locked levels, and for bonus levels not yet unlocked, it hides the stars and the
 * level icon behind the lock image.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChooseLevel : MonoBehaviour
{
    public int levelBuildIndex;
    public GameObject levelIcon;
    public GameObject star1;
    public GameObject star2;
    public GameObject star3;
    public GameObject difficulty;
    public GameObject lockedIcon;
    public GameObject starsBG;
    public Sprite starOn;
    public Sprite defaultImage;
    public Sprite normal;
    public Sprite hard;
    public Sprite insane;
    private int lastLockedLevel;
    private int _currentPage;

    /// <summary>
    /// Filled in Awake; ChangeBGColor reads it in its Start to map scroll pages to background
    /// colors.
    /// </summary>
    [HideInInspector]
    public int diff;

    private LevelInfo levelInfo;
    // Use this for initialization
    void Awake()
    {
       
        levelInfo = new LevelInfo(levelBuildIndex)
        {
            difficulty = difficulty.GetComponent<Image>(),
            star1 = star1.GetComponent<Image>(),
            star2 = star2.GetComponent<Image>(),
            star3 = star3.GetComponent<Image>(),
            lockedIcon = lockedIcon.GetComponent<Image>()
        };

        diff = levelInfo.Difficult;


    }

    void Start()
    {
        // Difficulty 1 to 3 picks the matching sprite; any other value shows defaultImage.
        switch (levelInfo.Difficult)
        {
            case 1:
                {
                    levelInfo.difficulty.sprite = normal;
                    break;
                }
            case 2:
                {

                    levelInfo.difficulty.sprite = hard;
                    break;
                }
            case 3:
                {

                    levelInfo.difficulty.sprite = insane;
                    break;
                }
            default:
                levelInfo.difficulty.sprite = defaultImage;
                break;
        }

        // Starts from lock hidden and difficulty image shown, so only the cases below can change
        // them.
        lockedIcon.SetActive(false);
        levelInfo.difficulty.enabled = true;

        switch (levelInfo.Icon)
        {

            // A finished level with no stars keeps the default star sprites.
            case LevelInfo.IconState.LevelFinished:
                break;
            case LevelInfo.IconState.OneStar:
                levelInfo.star1.sprite = starOn;
                break;
            case LevelInfo.IconState.TwoStars:
                levelInfo.star1.sprite = starOn;
                levelInfo.star2.sprite = starOn;
                break;
            case LevelInfo.IconState.ThreeStars:
                levelInfo.star1.sprite = starOn;
                levelInfo.star2.sprite = starOn;
                levelInfo.star3.sprite = starOn;
                break;
            // A locked level shows only the lock: stars, their background and the level icon are
            // all hidden.
            case LevelInfo.IconState.Locked:
               
                lockedIcon.SetActive(true);
                star1.SetActive(false);
                star2.SetActive(false);
                star3.SetActive(false);
                starsBG.SetActive(false);
                levelIcon.SetActive(false);

                break;
            // An unfinished but open level hides the stars and their background yet keeps its
            // level icon.
            case LevelInfo.IconState.LevelNotFinished:
             
                star1.SetActive(false);
                star2.SetActive(false);
                star3.SetActive(false);
                starsBG.SetActive(false);
                break;
        }

        LockedLevels lockedLevels = LockedLevels.Instance;
        // When every level is unlocked, the bonus check below is skipped.
        if (!lockedLevels.AllLevelsUnlocked)
        {
            // Build indexes 18 and 19 stay locked while BonusLevelBuildIndex is below their own
            // index. For example, with BonusLevelBuildIndex 18, level 18 opens and 19 stays
            // locked.
            if (levelBuildIndex == 18 || levelBuildIndex == 19)
            {
                if (lockedLevels.BonusLevelBuildIndex < levelBuildIndex)
                {
                    lockedIcon.SetActive(true);
                    star1.SetActive(false);
                    star2.SetActive(false);
                    star3.SetActive(false);
                    starsBG.SetActive(false);
                    levelIcon.SetActive(false);
                }
            }
        }


     
    }
}
