/*
 * Controls the end-of-level menu. It switches between the screens in allMenus, goes back on
 * Cancel, and loads the next level, the level menu or the main menu through EventManager. A stack
 * of screen indexes records history: ShowOneScreenQuick, ShowOneScreenSlow and ShowScreen push
 * onto it, and MoveBack pops to the screen below. LoadNextLevel applies the bonus-level lock rules
 * from LockedLevels and shows screen 2 instead of loading when the next level is locked. The
 * remaining public methods forward button clicks to game services, ads, the shop and sound events.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using SA.Android.GMS.Leaderboards;
using System.Collections;
using System.Collections.Generic;
using SA.Android.GMS.Base;
using UnityEngine.Advertisements;

public class EndMenuShowScreens : MonoBehaviour
{
    public GameObject[] allMenus;
    /// <summary>
    /// Delay in seconds used by slow screen switches and by MoveBack.
    /// </summary>
    private float time = 0.31f;
    private WaitForSeconds waitForSeconds;
    private Stack<int> history;
    private bool advertDisabled;
    private LockedLevels lockedLevels;

    private void Awake()
    {
        // The stack starts with 0, and ShowOneScreenQuick(0) pushes another, so after Awake it
        // holds 0 twice.
        history = GetStack(0);
        ShowOneScreenQuick(0);

        // Built once and reused by every slow screen switch; a quick one (time 0) waits one frame.
        waitForSeconds = new WaitForSeconds(time);
        // Screen 2 is hidden at once; the other screens change only when the quick switch runs one
        // frame later.
        allMenus[2].SetActive(false);

        lockedLevels = LockedLevels.Instance;
    }

    private void Update()
    {
        if (Input.GetButtonDown("Cancel") && !ShowInAppScreen.buyMenuOpen)
        {
            // On screen 0, Cancel leaves for the level menu; on any other screen it steps back one
            // screen.
            if (history.Peek() == 0)
            {
                LoadLevelMenu();
            }
            else
            {
                MoveBack();
            }
        }
    }

    public void LoadNextLevel()
    {

        int buildIndex = WinManager.buildIndex;
        // WinManager.buildIndex is the level just played, so the next one is that index plus one.
        buildIndex++;

        bool allowToLoad = true;
        // Below the first level this loads the main menu and nothing else.
        if (buildIndex < PlayerInfo.firstLevelBuildIndex)
        {
            LoadMainMenu();
            return;
        }

        if (lockedLevels.AllLevelsUnlocked)
        {
            allowToLoad = true;
        }
        else
        {
            // Index 18 loads only when BonusLevelBuildIndex is at least 18; index 19 only when it
            // is exactly 19. With BonusLevelBuildIndex 18, next level 18 loads but 19 is blocked.
            switch (buildIndex)
            {
                case 18:
                    if (lockedLevels.BonusLevelBuildIndex < buildIndex)
                    {
                        allowToLoad = false;
                    }
                    break;
                case 19:
                    if (lockedLevels.BonusLevelBuildIndex != buildIndex)
                    {
                        allowToLoad = false;
                    }
                    break;
                default:
                    allowToLoad = true;
                    break;
            }
        }

        if (allowToLoad)
        {
            ChangeSceneIndex(buildIndex);
            LoadScene();
        }
        else
        {
            // Screen 2 is shown over the current screen and pushed onto the history.
            ShowScreen(2);
        }
    }

    public void ChangeIndexToReloadLevel()
    {
        int buildIndex = WinManager.buildIndex;
        ChangeSceneIndex(buildIndex);
    }

    public void LoadLevelMenu()
    {
        int buildIndex = 3;
        ChangeSceneIndex(buildIndex);
        LoadScene();
    }

    private Stack<int> GetStack(int firstNumberInStack)
    {
        Stack<int> stack = new Stack<int>();
        stack.Push(firstNumberInStack);
        return stack;
    }

    public void LoadMainMenu()
    {
        int buildIndex = 2;
        ChangeSceneIndex(buildIndex);
        LoadScene();
    }

    public void ShowOneScreenQuick(int menuIndex)
    {
        // The quick switch happens one frame later, while the index is pushed at once.
        StartCoroutine(ShowOneMenu_Corutine(0, menuIndex));
        history.Push(menuIndex);
    }

    public void ShowOneScreenSlow(int menuIndex)
    {
        StartCoroutine(ShowOneMenu_Corutine(time, menuIndex));
        history.Push(menuIndex);

    }

    public void MoveBack()
    {
        // Pops the current screen and shows the one now on top after the slow delay, without
        // pushing it again. It needs at least two entries on the stack.
        history.Pop();
        int prevScreen = history.Peek();
       
        StartCoroutine(ShowOneMenu_Corutine(time, prevScreen));
      
    }

    public void ShowScreen(int menuIndex)
    {
        // Activates at once without hiding other screens, so this screen overlays whatever is
        // visible.
        allMenus[menuIndex].SetActive(true);
        history.Push(menuIndex);
    }

    public void ShowButton(GameObject button)
    {
        button.SetActive(true);
    }

    public void HideButton(GameObject button)
    {
        button.SetActive(false);
    }

    private void HideAllMenus()
    {
        for (int i = 0; i < allMenus.Length; i++)
        {
            if (allMenus[i].activeSelf)
            {
                allMenus[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Hides every active screen except menuIndex, so the screen being shown is not turned off and
    /// on again.
    /// </summary>
    private void HideAllMenus(int menuIndex)
    {
        for (int i = 0; i < allMenus.Length; i++)
        {
            if (allMenus[i].activeSelf)
            {
                if(i == menuIndex)
                {
                    continue;
                }
                allMenus[i].SetActive(false);
            }
        }
    }

    IEnumerator ShowOneMenu_Corutine(float time, int menuIndex)
    {
        // Any positive time uses the shared 0.31 s wait, whatever value was passed; 0 or less
        // waits one frame.
        yield return time > 0 ? waitForSeconds : null;
        HideAllMenus(menuIndex);
        allMenus[menuIndex].SetActive(true);
    }

    public void ChangeSceneIndex(int sceneIndex)
    {
        EventManager.OnChangeSceneIndex(sceneIndex);
    }

    public void LoadScene()
    {
        EventManager.OnLoadScene();
    }

    public void BuyButton()
    {
        EventManager.OnShopingMenu(true);
    }

    public void ChangeDifficult(int number)
    {
        EventManager.OnDifficultChange(number);
    }

    public void ConnectPlayService()
    {
        SA.Pattern.Singleton<UM_GameServiceManager>.Instance.Connect();
    }

    public void DisconetPlayServices()
    {
        SA.Pattern.Singleton<UM_GameServiceManager>.Instance.Disconnect();
    }

    public void ShowAchievements()
    {
        SA.Pattern.Singleton<UM_GameServiceManager>.Instance.ShowAchievementsUI();
    }

    public void ShowLeaderboards()
    {
        SA.Pattern.Singleton<UM_GameServiceManager>.Instance.ShowLeaderBoardsUI();
    }

    public void ShowLeaderboard(string id)
    {
        SA.Pattern.Singleton<UM_GameServiceManager>.Instance.ShowLeaderBoardUI(id);
    }

    public void RunAdVideo()
    {
        EventManager.OnFireVideoAd(false);

    }

    public void PlaySound(int number)
    {
        EventManager.OnPlayMenuSound(number);
    }
}
