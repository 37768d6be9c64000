/*
 * Acts as a static publish-subscribe hub for the game's notifications: gameplay, menus, ads and
 * purchases. Each notification is a custom event whose add and remove accessors store handlers in
 * a private list, paired with a public method that fires it. A publisher calls a method such as
 * OnPlayerDeath(1), which passes its arguments to one of the shared private Invoke overloads and
 * then logs the name and Time.frameCount if a debug flag allows. Subscribers attach with += and
 * detach with -=; because the lists are static, every handler stays registered until it is
 * removed. Each fire runs its handlers synchronously, inside the caller's frame.
 */
using UnityEngine;
using System.Collections.Generic;

// This Singleton contains and manages all of our events.
// You can also use it to eaily debug when an event is fired and with what data.

static class EventManager
{
    /// <summary>
    /// These flags are static and not serialized, so logging is switched on by editing the
    /// initializers or setting them from code. Every fire method checks debugAll, so it enables all
    /// the logs the two narrower flags cover, plus the rest.
    /// </summary>
    static bool debugAll = false;                                   // Log all events to the Unity Debugger
    /// <summary>
    /// debugPlayer also enables the logs of death, win, star pickup, new record, jump, landing,
    /// start falling, move down, big jump, win animation, stop move and teleport.
    /// </summary>
    static bool debugPlayer = false;                                // Log all the events from the Player Class to the Unity Debugger
    /// <summary>
    /// debugInApp also enables the logs of OnBuyDisableAds, OnBuyUnlockAllLevels,
    /// OnSetPauseAfterReload, OnUnlockBonusLevel, OnLoadMainMenu, OnPlayerIsOnWehicle and
    /// OnFadeImage. OnDisableAds and OnUnlockAllLevels still log only under debugAll.
    /// </summary>
    static bool debugInApp = false;                                // Log the in-app purchase and menu events to the Unity Debugger
                                                                    // Each event has 3 parts: Event Declaration / Add Function / Invoke Function        

    public static event System.Action<int> onPlayerDeath
    {
        // Appends with no duplicate check, so a handler subscribed twice runs twice per fire and
        // needs two -= calls before it stops. Every event below repeats this accessor pattern.
        add
        {
            m_OnPlayerDeath.Add(value);
        }
        // List.Remove drops only the first entry equal to the delegate (same method and same
        // target) and does nothing when there is no match, so an extra -= changes nothing.
        remove
        {
            m_OnPlayerDeath.Remove(value);
        }
    }
    /// <summary>
    /// Backing list for onPlayerDeath, kept in subscription order. Because the class is static,
    /// entries survive scene loads until removed and keep their target objects reachable.
    /// </summary>
    static List<System.Action<int>> m_OnPlayerDeath = new List<System.Action<int>>();
    /// <summary>
    /// Handlers run first, newest subscriber first, and the log line is written only after all of
    /// them return. A handler that throws therefore stops the remaining handlers and the log.
    /// InputManager.StopMove skips a deathNumber of 0 and locks input for any other value.
    /// </summary>
    public static void OnPlayerDeath(int deathNumber)
    {
        Invoke(m_OnPlayerDeath, deathNumber);
        // Time.frameCount lets events fired in the same frame be matched up: two lines ending in
        // frame = 512 were fired during the same frame.
        if (debugAll || debugPlayer) Debug.Log("On Player Death " + deathNumber + ", frame = " + Time.frameCount);
    }


    public static event System.Action<int> onPlayerWin
    {
        add
        {
            m_OnPlayerWin.Add(value);
        }
        remove
        {
            m_OnPlayerWin.Remove(value);
        }
    }
    static List<System.Action<int>> m_OnPlayerWin = new List<System.Action<int>>();
    /// <summary>
    /// InputManager.PlayerWin ignores the number it receives, so any value, including 0, locks
    /// touch input. onPlayerDeath, by contrast, skips 0.
    /// </summary>
    public static void OnPlayerWin(int difficult)
    {
        Invoke(m_OnPlayerWin, difficult);
        if (debugAll || debugPlayer) Debug.Log("On Player Win " + difficult + ", frame = " + Time.frameCount);
    }


    public static event System.Action<Vector3> onEnemyPosition
    {
        add
        {
            m_OnEnemyPosition.Add(value);
        }
        remove
        {
            m_OnEnemyPosition.Remove(value);
        }
    }
    static List<System.Action<Vector3>> m_OnEnemyPosition = new List<System.Action<Vector3>>();
    /// <summary>
    /// Vector3 is a struct, so each handler receives its own copy of enemyPosition and cannot
    /// change the value seen by the caller or by later handlers.
    /// </summary>
    public static void OnEnemyPosition(Vector3 enemyPosition)
    {
        Invoke(m_OnEnemyPosition, enemyPosition);
        if (debugAll) Debug.Log("On Enemy Position " + enemyPosition + ", frame = " + Time.frameCount);
    }


    public static event System.Action onLevelIsLoaded
    {
        add
        {
            m_OnLevelIsLoaded.Add(value);
        }
        remove
        {
            m_OnLevelIsLoaded.Remove(value);
        }
    }
    static List<System.Action> m_OnLevelIsLoaded = new List<System.Action>();
    /// <summary>
    /// Parameterless events like this one resolve to the Invoke(List&lt;Action&gt;) overload, which
    /// calls each handler with no arguments.
    /// </summary>
    public static void OnLevelIsLoaded()
    {
        Invoke(m_OnLevelIsLoaded);
        if (debugAll) Debug.Log("OnLevelIsLoaded , frame = " + Time.frameCount);
    }

    public static event System.Action onGameStarted
    {
        add
        {
            m_OnGameStarted.Add(value);
        }
        remove
        {
            m_OnGameStarted.Remove(value);
        }
    }
    static List<System.Action> m_OnGameStarted = new List<System.Action>();
    /// <summary>
    /// A handler that subscribes from inside another onGameStarted handler is appended past the
    /// current loop index. It is not called during that fire, only from the next one.
    /// </summary>
    public static void OnGameStarted()
    {
        Invoke(m_OnGameStarted);
        if (debugAll) Debug.Log("OnGameStarted , frame = " + Time.frameCount);
    }

    public static event System.Action<bool> onLevelReload
    {
        add
        {
            m_OnLevelReload.Add(value);
        }
        remove
        {
            m_OnLevelReload.Remove(value);
        }
    }
    static List<System.Action<bool>> m_OnLevelReload = new List<System.Action<bool>>();
    /// <summary>
    /// The bool is forwarded unchanged to every handler and printed with bool.ToString, so
    /// OnLevelReload(true) logs "OnLevelReload True, frame = 90" when the frame count is 90.
    /// </summary>
    public static void OnLevelReload(bool quickReload)
    {
        Invoke(m_OnLevelReload, quickReload);
        if (debugAll) Debug.Log("OnLevelReload " + quickReload  + ", frame = " + Time.frameCount);
    }

    public static event System.Action<Vector3> onPickUpStar
    {
        add
        {
            m_OnPickUpStar.Add(value);
        }
        remove
        {
            m_OnPickUpStar.Remove(value);
        }
    }
    static List<System.Action<Vector3>> m_OnPickUpStar = new List<System.Action<Vector3>>();
    public static void OnPickUpStar(Vector3 position)
    {
        Invoke(m_OnPickUpStar, position);
        // Also logged under debugPlayer, so star pickups show up in the player log set while
        // debugAll is off.
        if (debugAll || debugPlayer) Debug.Log("OnPickUpStar " + position + ", frame = " + Time.frameCount);
    }

    public static event System.Action onNewRecord
    {
        add
        {
            m_OnNewRecord.Add(value);
        }
        remove
        {
            m_OnNewRecord.Remove(value);
        }
    }
    static List<System.Action> m_OnNewRecord = new List<System.Action>();
    public static void OnNewRecord()
    {
        Invoke(m_OnNewRecord);
        // Carries no data, so subscribers learn only that a record happened, not its value, and
        // the log shows just the name and frame.
        if (debugAll || debugPlayer) Debug.Log("OnNewRecord , frame = " + Time.frameCount);
    }

    public static event System.Action<bool> onPauseGame
    {
        add
        {
            m_OnPauseGame.Add(value);
        }
        remove
        {
            m_OnPauseGame.Remove(value);
        }
    }
    static List<System.Action<bool>> m_OnPauseGame = new List<System.Action<bool>>();
    /// <summary>
    /// InputManager stores this bool directly. Firing true freezes its input flag at whatever value
    /// it last had, until a later fire with false.
    /// </summary>
    public static void OnPauseGame(bool pause)
    {
        Invoke(m_OnPauseGame, pause);
        if (debugAll) Debug.Log("OnPauseGame " + pause + ", frame = " + Time.frameCount);
    }

    public static event System.Action onLoadNextScene
    {
        add
        {
            m_OnLoadNextScene.Add(value);
        }
        remove
        {
            m_OnLoadNextScene.Remove(value);
        }
    }
    /// <summary>
    /// A component destroyed along with its scene stays in this static list unless it removed
    /// itself, and it is still called on the next OnLoadNextScene.
    /// </summary>
    static List<System.Action> m_OnLoadNextScene = new List<System.Action>();
    public static void OnLoadNextScene()
    {
        Invoke(m_OnLoadNextScene);
        if (debugAll) Debug.Log("OnLoadNextScene , frame = " + Time.frameCount);
    }

    public static event System.Action onLoadScene
    {
        add
        {
            m_OnLoadScene.Add(value);
        }
        remove
        {
            m_OnLoadScene.Remove(value);
        }
    }
    static List<System.Action> m_OnLoadScene = new List<System.Action>();
    public static void OnLoadScene()
    {
        Invoke(m_OnLoadScene);
        if (debugAll) Debug.Log("OnLoadScene , frame = " + Time.frameCount);
    }

    public static event System.Action onLoadLevelMenu
    {
        add
        {
            m_OnLoadLevelMenu.Add(value);
        }
        remove
        {
            m_OnLoadLevelMenu.Remove(value);
        }
    }
    static List<System.Action> m_OnLoadLevelMenu = new List<System.Action>();
    public static void OnLoadLevelMenu()
    {
        Invoke(m_OnLoadLevelMenu);
        if (debugAll) Debug.Log("OnLoadLevelMenu , frame = " + Time.frameCount);
    }

    public static event System.Action<int> onChangeSceneIndex
    {
        add
        {
            m_OnChangeSceneIndex.Add(value);
        }
        remove
        {
            m_OnChangeSceneIndex.Remove(value);
        }
    }
    private static List<System.Action<int>> m_OnChangeSceneIndex = new List<System.Action<int>>();
    /// <summary>
    /// The index is passed through untouched; nothing here checks it against the scenes that
    /// actually exist.
    /// </summary>
    public static void OnChangeSceneIndex(int sceneIndex)
    {
        // A negative or out-of-range index reaches every handler as given.
        Invoke(m_OnChangeSceneIndex, sceneIndex);
        if (debugAll) Debug.Log("OnChangeSceneIndex " + sceneIndex + ", frame = " + Time.frameCount);
    }

    public static event System.Action<int> onDifficultChange
    {
        add
        {
            m_OnDifficultChange.Add(value);
        }
        remove
        {
            m_OnDifficultChange.Remove(value);
        }
    }
    static List<System.Action<int>> m_OnDifficultChange = new List<System.Action<int>>();
    public static void OnDifficultChange(int difficultNumber)
    {
        Invoke(m_OnDifficultChange, difficultNumber);
        if (debugAll) Debug.Log("OnDifficultChange " + difficultNumber + ", frame = " + Time.frameCount);
    }

    public static event System.Action<bool> onShowAdMobBanner
    {
        add
        {
            m_OnShowAdMobBanner.Add(value);
        }
        remove
        {
            m_OnShowAdMobBanner.Remove(value);
        }
    }
    static List<System.Action<bool>> m_OnShowAdMobBanner = new List<System.Action<bool>>();
    /// <summary>
    /// Firing only notifies current subscribers. The class stores no banner state, so a handler
    /// added later never sees the last value sent.
    /// </summary>
    public static void OnShowAdMobBanner(bool dispalyBanner)
    {
        Invoke(m_OnShowAdMobBanner, dispalyBanner);
        if (debugAll) Debug.Log("OnShowAdMobBanner " + dispalyBanner + ", frame = " + Time.frameCount);
    }

    public static event System.Action<bool> onShopingMenu
    {
        add
        {
            m_OnShopingMenu.Add(value);
        }
        remove
        {
            m_OnShopingMenu.Remove(value);
        }
    }
    static List<System.Action<bool>> m_OnShopingMenu = new List<System.Action<bool>>();
    public static void OnShopingMenu(bool open)
    {
        Invoke(m_OnShopingMenu, open);
        if (debugAll) Debug.Log("OnShopingMenu " + open + ", frame = " + Time.frameCount);
    }


    public static event System.Action<bool> onDisableAds
    {
        add
        {
            m_OnDisableAds.Add(value);
        }
        remove
        {
            m_OnDisableAds.Remove(value);
        }
    }

    static List<System.Action<bool>> m_OnDisableAds = new List<System.Action<bool>>();
    public static void OnDisableAds(bool disable)
    {
        Invoke(m_OnDisableAds, disable);
        // No separator precedes the bool, so OnDisableAds(true) logs "OnDisableAdsTrue, frame =
        // ...".
        if (debugAll) Debug.Log("OnDisableAds" + disable + ", frame = " + Time.frameCount);
    }


    public static event System.Action<bool> onUnlockAllLevels
    {
        add
        {
            m_OnUnlockAllLevels.Add(value);
        }
        remove
        {
            m_OnUnlockAllLevels.Remove(value);
        }
    }
    static List<System.Action<bool>> m_OnUnlockAllLevels = new List<System.Action<bool>>();
    public static void OnUnlockAllLevels(bool unlock)
    {
        Invoke(m_OnUnlockAllLevels, unlock);
        if (debugAll) Debug.Log("OnUnlockAllLevels " + unlock + ", frame = " + Time.frameCount);
    }


    public static event System.Action<bool> onPlayerJump
    {
        add
        {
            m_OnPlayerJump.Add(value);
        }
        remove
        {
            m_OnPlayerJump.Remove(value);
        }
    }
    static List<System.Action<bool>> m_OnPlayerJump = new List<System.Action<bool>>();
    /// <summary>
    /// The log line leaves out the repeated flag, so the log does not show whether a jump was
    /// repeated.
    /// </summary>
    public static void OnPlayerJump(bool repeated)
    {
        Invoke(m_OnPlayerJump, repeated);
        if (debugAll || debugPlayer) Debug.Log("OnPlayerJump , frame = " + Time.frameCount);
    }

    public static event System.Action onPlayerLanding
    {
        add
        {
            m_OnPlayerLanding.Add(value);
        }
        remove
        {
            m_OnPlayerLanding.Remove(value);
        }
    }
    static List<System.Action> m_OnPlayerLanding = new List<System.Action>();
    public static void OnPlayerLanding()
    {
        Invoke(m_OnPlayerLanding);
        // Landing, start falling, move down, big jump and win animation carry no arguments, so
        // their logs show only the name and frame.
        if (debugAll || debugPlayer) Debug.Log("OnPlayerLanding, frame = " + Time.frameCount);
    }

    public static event System.Action onPlayerStartFalling
    {
        add
        {
            m_OnPlayerStartFalling.Add(value);
        }
        remove
        {
            m_OnPlayerStartFalling.Remove(value);
        }
    }
    static List<System.Action> m_OnPlayerStartFalling = new List<System.Action>();
    public static void OnPlayerStartFalling()
    {
        Invoke(m_OnPlayerStartFalling);
        if (debugAll || debugPlayer) Debug.Log("OnPlayerStartFalling, frame = " + Time.frameCount);
    }

    public static event System.Action onPlayerMoveDown
    {
        add
        {
            m_OnPlayerMoveDown.Add(value);
        }
        remove
        {
            m_OnPlayerMoveDown.Remove(value);
        }
    }
    static List<System.Action> m_OnPlayerMoveDown = new List<System.Action>();
    public static void OnPlayerMoveDown()
    {
        Invoke(m_OnPlayerMoveDown);
        if (debugAll || debugPlayer) Debug.Log("OnPlayerMoveDown, frame = " + Time.frameCount);
    }

    public static event System.Action onPlayerBigJump
    {
        add
        {
            m_OnPlayerBigJump.Add(value);
        }
        remove
        {
            m_OnPlayerBigJump.Remove(value);
        }
    }
    static List<System.Action> m_OnPlayerBigJump = new List<System.Action>();
    public static void OnPlayerBigJump()
    {
        Invoke(m_OnPlayerBigJump);
        if (debugAll || debugPlayer) Debug.Log("OnPlayerBigJump, frame = " + Time.frameCount);
    }

    public static event System.Action onStartWinAnim
    {
        add
        {
            m_OnStartWinAnim.Add(value);
        }
        remove
        {
            m_OnStartWinAnim.Remove(value);
        }
    }
    static List<System.Action> m_OnStartWinAnim = new List<System.Action>();
    public static void OnStartWinAnim()
    {
        Invoke(m_OnStartWinAnim);
        if (debugAll || debugPlayer) Debug.Log("OnStartWinAnim, frame = " + Time.frameCount);
    }

    public static event System.Action<bool> onFireVideoAd
    {
        add
        {
            m_OnFireVideoAd.Add(value);
        }
        remove
        {
            m_OnFireVideoAd.Remove(value);
        }
    }
    static List<System.Action<bool>> m_OnFireVideoAd = new List<System.Action<bool>>();
    public static void OnFireVideoAd(bool gamePlay)
    {
        Invoke(m_OnFireVideoAd, gamePlay);
        // Only the gamePlay flag is forwarded; which ad to show and when is left entirely to the
        // handlers.
        if (debugAll) Debug.Log("OnFireVideoAd " + gamePlay + ", frame = " + Time.frameCount);
    }

    public static event System.Action<bool> onInternetConnection
    {
        add
        {
            m_OnInternetConnection.Add(value);
        }
        remove
        {
            m_OnInternetConnection.Remove(value);
        }
    }
    static List<System.Action<bool>> m_OnInternetConnection = new List<System.Action<bool>>();
    public static void OnInternetConnection(bool connected)
    {
        Invoke(m_OnInternetConnection, connected);
        if (debugAll) Debug.Log("OnInternetConnection" + connected + ", frame = " + Time.frameCount);
    }


    public static event System.Action onAboutScreen
    {
        add
        {
            m_OnAboutScreen.Add(value);
        }
        remove
        {
            m_OnAboutScreen.Remove(value);
        }
    }
    static List<System.Action> m_OnAboutScreen = new List<System.Action>();
    public static void OnAboutScreen()
    {
        Invoke(m_OnAboutScreen);
        if (debugAll) Debug.Log("OnAboutScreen, frame = " + Time.frameCount);
    }


    public static event System.Action<bool> onNewLevelUnlocked
    {
        add
        {
            m_OnNewLevelUnlocked.Add(value);
        }
        remove
        {
            m_OnNewLevelUnlocked.Remove(value);
        }
    }
    static List<System.Action<bool>> m_OnNewLevelUnlocked = new List<System.Action<bool>>();
    public static void OnNewLevelUnlocked(bool hardMode)
    {
        // hardMode is the only data sent, so handlers cannot tell from this event which level was
        // unlocked.
        Invoke(m_OnNewLevelUnlocked, hardMode);
        if (debugAll) Debug.Log("OnNewLevelUnlocked, hardmode = " + hardMode + ", frame = " + Time.frameCount);
    }

    public static event System.Action<float, float> onCameraShake
    {
        add
        {
            m_OnCameraShake.Add(value);
        }
        remove
        {
            m_OnCameraShake.Remove(value);
        }
    }
    static List<System.Action<float, float>> m_OnCameraShake = new List<System.Action<float, float>>();
    public static void OnCameraShake(float amount, float time)
    {
        // amount and time reach handlers in this order. Both are float, so a call site that swaps
        // them still compiles and only misbehaves at run time.
        Invoke(m_OnCameraShake, amount, time);
        if (debugAll) Debug.Log("OnCameraShake, frame = " + Time.frameCount);
    }


    public static event System.Action<float, Tweener.EaseType> onPlayerStopMove
    {
        add
        {
            m_OnPlayerStopMove.Add(value);
        }
        remove
        {
            m_OnPlayerStopMove.Remove(value);
        }
    }
    static List<System.Action<float, Tweener.EaseType>> m_OnPlayerStopMove = new List<System.Action<float, Tweener.EaseType>>();
    public static void OnPlayerStopMove (float time, Tweener.EaseType ease)
    {
        // Invoke<T, U> infers T as float and U as Tweener.EaseType from the list's element type,
        // so no explicit type arguments are needed.
        Invoke(m_OnPlayerStopMove, time, ease);
        if (debugAll || debugPlayer) Debug.Log("OnPlayerStopMove, frame = " + Time.frameCount);
    }


    public static event System.Action<float> onReloadAfterSec
    {
        add
        {
            m_OnReloadAfterSec.Add(value);
        }
        remove
        {
            m_OnReloadAfterSec.Remove(value);
        }
    }
    static List<System.Action<float>> m_OnReloadAfterSec = new List<System.Action<float>>();
    public static void OnReloadAfterSec(float time)
    {
        // The delay is only forwarded. Nothing here waits or schedules anything, so honouring the
        // seconds is up to each handler.
        Invoke(m_OnReloadAfterSec, time);
        if (debugAll) Debug.Log("OnReloadAfterSec, frame = " + Time.frameCount);
    }

    public static event System.Action onPlayerIsTeleported
    {
        add
        {
            m_OnPlayerIsTeleported.Add(value);
        }
        remove
        {
            m_OnPlayerIsTeleported.Remove(value);
        }
    }
    static List<System.Action> m_OnPlayerIsTeleported = new List<System.Action>();
    public static void OnPlayerIsTeleported()
    {
        Invoke(m_OnPlayerIsTeleported);
        if (debugAll || debugPlayer) Debug.Log("OnPlayerIsTeleported, frame = " + Time.frameCount);
    }

    public static event System.Action<int> onPlayMenuSound
    {
        add
        {
            m_OnPlayMenuSound.Add(value);
        }
        remove
        {
            m_OnPlayMenuSound.Remove(value);
        }
    }
    static List<System.Action<int>> m_OnPlayMenuSound = new List<System.Action<int>>();
    public static void OnPlayMenuSound(int soundNumber)
    {
        // soundNumber is passed as given; picking a clip from it happens in the subscribers.
        Invoke(m_OnPlayMenuSound, soundNumber);
        if (debugAll) Debug.Log("OnPlayMenuSound " + soundNumber + ", frame = " + Time.frameCount);
    }

    public static event System.Action<bool> onAudioMaster
    {
        add
        {
            m_OnAudioMaster.Add(value);
        }
        remove
        {
            m_OnAudioMaster.Remove(value);
        }
    }
    static List<System.Action<bool>> m_OnAudioMaster = new List<System.Action<bool>>();
    public static void OnAudioMaster(bool playing)
    {
        Invoke(m_OnAudioMaster, playing);
        if (debugAll) Debug.Log("OnPlayMenuSound " + playing + ", frame = " + Time.frameCount);
    }

    public static event System.Action onEndMenu
    {
        add
        {
            m_OnEndMenu.Add(value);
        }
        remove
        {
            m_OnEndMenu.Remove(value);
        }
    }
    static List<System.Action> m_OnEndMenu = new List<System.Action>();
    public static void OnEndMenu()
    {
        Invoke(m_OnEndMenu);
        if (debugAll) Debug.Log("OnEndMenu , frame = " + Time.frameCount);
    }

    public static event System.Action<bool> onDifficultyMenu
    {
        add
        {
            m_OnDifficultyMenu.Add(value);
        }
        remove
        {
            m_OnDifficultyMenu.Remove(value);
        }
    }
    static List<System.Action<bool>> m_OnDifficultyMenu = new List<System.Action<bool>>();
    public static void OnDifficultyMenu(bool open)
    {
        Invoke(m_OnDifficultyMenu, open);
        if (debugAll) Debug.Log("OnDifficultyMenu " + open + ", frame = " + Time.frameCount);
    }

    public static event System.Action<string, float> onDebugFPS
    {
        add
        {
            m_OnDebugFPS.Add(value);
        }
        remove
        {
            m_OnDebugFPS.Remove(value);
        }
    }
    static List<System.Action<string, float>> m_OnDebugFPS = new List<System.Action<string, float>>();
    public static void OnDebugFPS(string action, float positionX)
    {
        // A null action is printed as an empty string, because string concatenation treats null as
        // empty, and handlers still receive the null.
        Invoke(m_OnDebugFPS, action, positionX);
        if (debugAll) Debug.Log("OnDebugFPS " + action + ", position = " + positionX + ", frame = " + Time.frameCount);
    }

    public static event System.Action<bool, bool> onLockedButtons
    {
        add
        {
            m_OnLockedButtons.Add(value);
        }
        remove
        {
            m_OnLockedButtons.Remove(value);
        }
    }
    static List<System.Action<bool, bool>> m_OnLockedButtons = new List<System.Action<bool, bool>>();
    public static void OnLockedButtons(bool hardLocked, bool insaneLocked)
    {
        // hardLocked and insaneLocked go to the two-argument overload in that order. Both are
        // bool, so a call site that swaps them still compiles.
        Invoke(m_OnLockedButtons, hardLocked, insaneLocked);
        if (debugAll) Debug.Log("OnLockedButtons " + hardLocked + ", position = " + insaneLocked + ", frame = " + Time.frameCount);
    }

    public static event System.Action onBuyDisableAds
    {
        add
        {
            m_OnBuyDisableAds.Add(value);
        }
        remove
        {
            m_OnBuyDisableAds.Remove(value);
        }
    }
    static List<System.Action> m_OnBuyDisableAds = new List<System.Action>();
    public static void OnBuyDisableAds()
    {
        Invoke(m_OnBuyDisableAds);
        // These in-app logs put the frame number straight after the name with a space, for example
        // "OnBuyDisableAds 1200", with no "frame =" label.
        if (debugAll || debugInApp) Debug.Log("OnBuyDisableAds " + Time.frameCount);
    }

    public static event System.Action onBuyUnlockAllLevels
    {
        add
        {
            m_OnBuyUnlockAllLevels.Add(value);
        }
        remove
        {
            m_OnBuyUnlockAllLevels.Remove(value);
        }
    }
    static List<System.Action> m_OnBuyUnlockAllLevels = new List<System.Action>();
    public static void OnBuyUnlockAllLevels()
    {
        Invoke(m_OnBuyUnlockAllLevels);
        if (debugAll || debugInApp) Debug.Log("OnBuyUnlockAllLevels " + Time.frameCount);
    }

    public static event System.Action onSetPauseAfterReload
    {
        add
        {
            m_OnSetPauseAfterReload.Add(value);
        }
        remove
        {
            m_OnSetPauseAfterReload.Remove(value);
        }
    }
    static List<System.Action> m_OnSetPauseAfterReload = new List<System.Action>();
    public static void OnSetPauseAfterReload()
    {
        Invoke(m_OnSetPauseAfterReload);
        if (debugAll || debugInApp) Debug.Log("OnSetPauseAfterReload " + Time.frameCount);
    }

    public static event System.Action<int> onUnlockBonusLevel
    {
        add
        {
            m_OnUnlockBonusLevel.Add(value);
        }
        remove
        {
            m_OnUnlockBonusLevel.Remove(value);
        }
    }
    static List<System.Action<int>> m_OnUnlockBonusLevel = new List<System.Action<int>>();
    public static void OnUnlockBonusLevel(int number)
    {
        Invoke(m_OnUnlockBonusLevel, number);
        if (debugAll || debugInApp) Debug.Log("OnSetPauseAfterReload " + number + ", " + Time.frameCount);
    }

    public static event System.Action<bool> onLoadMainMenu
    {
        add
        {
            m_OnLoadMainMenu.Add(value);
        }
        remove
        {
            m_OnLoadMainMenu.Remove(value);
        }
    }
    static List<System.Action<bool>> m_OnLoadMainMenu = new List<System.Action<bool>>();
    public static void OnLoadMainMenu(bool animaton)
    {
        // animaton is forwarded unchanged; the log prints it and the frame number separated by a
        // comma.
        Invoke(m_OnLoadMainMenu, animaton);
        if (debugAll || debugInApp) Debug.Log("OnLoadMainMenu " + animaton + ", " + Time.frameCount);
    }

    public static event System.Action<bool> onPlayerIsOnWehicle
    {
        add
        {
            m_OnPlayerIsOnWehicle.Add(value);
        }
        remove
        {
            m_OnPlayerIsOnWehicle.Remove(value);
        }
    }
    static List<System.Action<bool>> m_OnPlayerIsOnWehicle = new List<System.Action<bool>>();
    public static void OnPlayerIsOnWehicle(bool onWehicle)
    {
        Invoke(m_OnPlayerIsOnWehicle, onWehicle);
        if (debugAll || debugInApp) Debug.Log("OnPlayerInOnWehicle " + onWehicle + ", " + Time.frameCount);
    }

    public static event System.Action<bool, float, Color, float> onFadeImage
    {
        add
        {
            m_OnFadeImage.Add(value);
        }
        remove
        {
            m_OnFadeImage.Remove(value);
        }
    }
    static List<System.Action<bool, float, Color, float>> m_OnFadeImage = new List<System.Action<bool, float, Color, float>>();
    public static void OnFadeImage(bool fadeIn, float time, Color color, float fromValue)
    {
        // The only four-argument event. Its values go to the Invoke<T, U, V, X> overload in
        // declared order, and only fadeIn appears in the log.
        Invoke(m_OnFadeImage, fadeIn, time, color, fromValue);
        if (debugAll || debugInApp) Debug.Log("OnFadeImage " + fadeIn + ", " + Time.frameCount);
    }

    /// <summary>
    /// Calls handlers from the last index down to 0, so with no subscribers Count - 1 is -1 and the
    /// loop body never runs. Walking backwards lets a handler remove itself mid-loop: with [A, B,
    /// C], C runs, then B runs and unsubscribes, leaving [A, C], and index 0 still reaches A
    /// exactly once. A handler added during the loop lands beyond the current index and waits for
    /// the next fire.
    /// </summary>
    static void Invoke(List<System.Action> actions)
    {
        for (int i = actions.Count - 1; i >= 0; i--)
        {
            actions[i]();
        }
    }

    /// <summary>
    /// Same backward walk with one argument. Every handler gets the same value, so a reference-type
    /// argument changed by one handler is seen changed by the handlers after it.
    /// </summary>
    static void Invoke<T>(List<System.Action<T>> actions, T value)
    {
        for (int i = actions.Count - 1; i >= 0; i--)
        {
            actions[i](value);
        }
    }

    /// <summary>
    /// Two-argument variant, used by onCameraShake, onPlayerStopMove, onDebugFPS and
    /// onLockedButtons; the type parameters are inferred from the list.
    /// </summary>
    static void Invoke<T, U>(List<System.Action<T, U>> actions, T value, U value2)
    {
        for (int i = actions.Count - 1; i >= 0; i--)
        {
            actions[i](value, value2);
        }
    }

    /// <summary>
    /// Four-argument variant, used only by onFadeImage. This class has no three-argument overload.
    /// </summary>
    static void Invoke<T, U,V,X>(List<System.Action<T, U, V, X>> actions, T value, U value2, V value3, X value4)
    {
        for (int i = actions.Count - 1; i >= 0; i--)
        {
            actions[i](value, value2, value3, value4);
        }
    }
}
