// Stand-in for the Ultimate Mobile plug-in and its Google Play part: game services (connection,
// achievements, the screens the service would show), banner ads and billing. Nothing here talks to
// a store or a server: game services keep the unlocked achievements in memory and print what their
// screens would show; the banner manager keeps its banners; billing connects and answers unpaid,
// so no product is owned and a purchase fails, unless a test's own call marks a product owned.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace SA.Pattern
{
    public abstract class Singleton<T> where T : class, new()
    {
        static T instance;
        public static T Instance { get { return instance ?? (instance = new T()); } }
    }
}

namespace SA.Common.Models
{
    public class Result
    {
        public bool IsSucceeded { get; protected set; }
    }
}

// The game names these namespaces without using anything from them.
namespace SA.Android.GMS.Leaderboards { internal static class NamedOnly { } }
namespace SA.Android.GMS.Base { internal static class NamedOnly { } }
namespace UnityEngine.Advertisements { internal static class NamedOnly { } }

public enum UM_ConnectionState { CONNECTED, DISCONNECTED }

public class UM_Achievement
{
    public string id { get; internal set; }
    internal string androidId;
}

// The achievements come from UltimateMobileSettings.txt beside the game: one "id androidId" a line.
public class UltimateMobileSettings : SA.Pattern.Singleton<UltimateMobileSettings>
{
    internal readonly List<UM_Achievement> achievements;

    public UltimateMobileSettings()
    {
        string file = Path.Combine(AppContext.BaseDirectory, "UltimateMobileSettings.txt");
        achievements = File.ReadAllLines(file)
            .Select(line => line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
            .Where(parts => parts.Length == 2 && !parts[0].StartsWith("#"))
            .Select(parts => new UM_Achievement { id = parts[0], androidId = parts[1] }).ToList();
    }

    public UM_Achievement GetAchievementByAndroidId(string androidId)
    {
        return achievements.FirstOrDefault(a => a.androidId == androidId);
    }
}

public class UM_GameServiceManager : SA.Pattern.Singleton<UM_GameServiceManager>
{
    public static event Action OnPlayerConnected;
    public static event Action OnPlayerDisconnected;
    public static event Action<UM_ConnectionState> OnConnectionStateChnaged;

    internal readonly HashSet<string> unlocked = new HashSet<string>();

    public UM_ConnectionState ConnectionSate { get; private set; } = UM_ConnectionState.DISCONNECTED;

    /// <summary>
    /// Connects at once and always succeeds, raising both events inside this call. The real sign-in
    /// is asynchronous and can fail or be cancelled.
    /// </summary>
    public void Connect()
    {
        if (ConnectionSate == UM_ConnectionState.CONNECTED) return;
        ConnectionSate = UM_ConnectionState.CONNECTED;
        Debug.Log("Game services: connected");
        OnPlayerConnected?.Invoke();
        OnConnectionStateChnaged?.Invoke(ConnectionSate);
    }

    public void Disconnect()
    {
        if (ConnectionSate == UM_ConnectionState.DISCONNECTED) return;
        ConnectionSate = UM_ConnectionState.DISCONNECTED;
        Debug.Log("Game services: disconnected");
        OnPlayerDisconnected?.Invoke();
        OnConnectionStateChnaged?.Invoke(ConnectionSate);
    }

    // Only a connected player can unlock; the result comes back through Google Play's event.
    public void UnlockAchievement(string id)
    {
        bool connected = ConnectionSate == UM_ConnectionState.CONNECTED;
        if (connected && unlocked.Add(id)) Debug.Log("Game services: achievement " + id + " unlocked");
        GooglePlayManager.RaiseAchievementUpdated(new GP_AchievementResult(id, connected));
    }

    public void ResetAchievements()
    {
        unlocked.Clear();
        Debug.Log("Game services: achievements reset");
    }

    public void ShowAchievementsUI()
    {
        if (!Screen()) return;
        foreach (GPAchievement a in GooglePlayManager.Instance.Achievements)
            Debug.Log("  " + a.Name + ": " + a.State);
    }

    /// <summary>
    /// No score is ever posted in this stub, so every leaderboard screen prints an empty board.
    /// </summary>
    public void ShowLeaderBoardsUI()
    {
        if (Screen()) Debug.Log("  (no scores posted)");
    }

    public void ShowLeaderBoardUI(string id)
    {
        if (Screen()) Debug.Log("  leaderboard " + id + ": (no scores posted)");
    }

    bool Screen([System.Runtime.CompilerServices.CallerMemberName] string screen = null)
    {
        bool connected = ConnectionSate == UM_ConnectionState.CONNECTED;
        Debug.Log("Game services screen " + screen + (connected ? ":" : ": not connected, nothing shown"));
        return connected;
    }
}

public class GooglePlayResult : SA.Common.Models.Result
{
    public GooglePlayResult(bool succeeded) { IsSucceeded = succeeded; }
}

public class GP_AchievementResult : GooglePlayResult
{
    public string achievementId { get; }
    public GP_AchievementResult(string achievementId, bool succeeded) : base(succeeded) { this.achievementId = achievementId; }
}

public enum GPAchievementState { UNLOCKED, REVEALED }

public class GPAchievement
{
    public string Name { get; internal set; }
    public GPAchievementState State { get; internal set; }
}

public class GooglePlayManager : SA.Pattern.Singleton<GooglePlayManager>
{
    public static event Action<GP_AchievementResult> ActionAchievementUpdated;
    public static event Action<GooglePlayResult> ActionAchievementsLoaded;

    public List<GPAchievement> Achievements
    {
        get
        {
            var unlocked = UM_GameServiceManager.Instance.unlocked;
            return UltimateMobileSettings.Instance.achievements.Select(a => new GPAchievement
            {
                Name = a.id,
                State = unlocked.Contains(a.id) ? GPAchievementState.UNLOCKED : GPAchievementState.REVEALED
            }).ToList();
        }
    }

    internal static void RaiseAchievementUpdated(GP_AchievementResult result)
    {
        ActionAchievementUpdated?.Invoke(result);
    }
}

// The status line of the plug-in's example screen: each new text is printed.
public static class UM_ExampleStatusBar
{
    static string current;

    public static string text
    {
        get { return current; }
        set
        {
            if (value != current) Debug.Log("Status bar: " + value);
            current = value;
        }
    }
}

public enum GADBannerSize { FULL_BANNER, LEADERBOARD }

public static class UM_AdManager
{
    class Banner { public GADBannerSize size; public bool onScreen; }

    static readonly Dictionary<int, Banner> banners = new Dictionary<int, Banner>();
    static int lastId;

    static UM_AdManager() { EngineHost.Resetting += () => { banners.Clear(); lastId = 0; }; }

    public static void Init() { }

    public static int CreateAdBanner(TextAnchor anchor, GADBannerSize size)
    {
        banners[++lastId] = new Banner { size = size };
        Debug.Log("Banner " + lastId + " created: " + size + " at " + anchor + " (" + banners.Count + " in all)");
        return lastId;
    }

    /// <summary>
    /// A banner counts as loaded as soon as it is created. A real ad banner loads from the network
    /// later and can fail to load.
    /// </summary>
    public static bool IsBannerLoaded(int id) { return banners.ContainsKey(id); }

    public static bool IsBannerOnScreen(int id) { return banners.TryGetValue(id, out Banner b) && b.onScreen; }

    public static void ShowBanner(int id) { SetOnScreen(id, true); }

    public static void HideBanner(int id) { SetOnScreen(id, false); }

    static void SetOnScreen(int id, bool onScreen)
    {
        if (!banners.TryGetValue(id, out Banner b) || b.onScreen == onScreen) return;
        b.onScreen = onScreen;
        Debug.Log("Banner " + id + (onScreen ? " shown" : " hidden"));
    }

    public static void DestroyBanner(int id)
    {
        if (banners.Remove(id)) Debug.Log("Banner " + id + " destroyed (" + banners.Count + " left)");
    }
}

public class UM_BillingConnectionResult
{
    public bool isSuccess;
}

public class UM_PurchaseResult
{
    public bool isSuccess;
}

public static class UM_InAppPurchaseManager
{
    public static UM_InAppClient Client { get; private set; } = new UM_InAppClient();

    static UM_InAppPurchaseManager() { EngineHost.Resetting += () => Client = new UM_InAppClient(); }
}

// The store answers a frame after each request, as a remote service would.
public class UM_InAppClient
{
    readonly HashSet<string> owned = new HashSet<string>();

    public event Action<UM_BillingConnectionResult> OnServiceConnected;
    public event Action<UM_PurchaseResult> OnPurchaseFinished;

    public bool IsConnected { get; private set; }

    /// <summary>
    /// Always reports success one frame later, whereas a real billing service can fail to connect.
    /// </summary>
    public void Connect()
    {
        EngineHost.CallLater(0, () =>
        {
            IsConnected = true;
            Debug.Log("Billing: connected");
            OnServiceConnected?.Invoke(new UM_BillingConnectionResult { isSuccess = true });
        });
    }

    public bool IsProductPurchased(string productId) { return owned.Contains(productId); }

    // Nothing is paid here: a purchase succeeds only for a product a test has marked owned.
    public void Purchase(string productId)
    {
        EngineHost.CallLater(0, () =>
        {
            bool paid = IsConnected && owned.Contains(productId);
            Debug.Log("Billing: purchase of " + productId + (paid ? " succeeded" : " failed, not paid"));
            OnPurchaseFinished?.Invoke(new UM_PurchaseResult { isSuccess = paid });
        });
    }

    // For tests only: the store's record that this player owns the product.
    public void MarkOwnedForTest(string productId) { owned.Add(productId); }
}
