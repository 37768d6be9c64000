// Stand-in for the AdColony video-ad plug-in: no ad network is reached. Zones given to Configure
// have a video available; showing one raises OnVideoStarted, then OnVideoFinished(true) once the
// video's length has passed in real (unscaled) time.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AdColony
{
    const float VideoLength = 5f;
    static readonly HashSet<string> zones = new HashSet<string>();
    static bool showing;

    public static event Action OnVideoStarted;
    public static event Action<bool> OnVideoFinished;

    static AdColony() { EngineHost.Resetting += () => { zones.Clear(); showing = false; }; }

    public static void Configure(string appVersion, string appId, params string[] zoneIds)
    {
        zones.UnionWith(zoneIds);
    }

    public static bool IsVideoAvailable(string zoneId)
    {
        return zones.Contains(zoneId) && !showing;
    }

    public static void ShowVideoAd(string zoneId)
    {
        if (!IsVideoAvailable(zoneId)) return;
        showing = true;
        Debug.Log("AdColony: video ad started in zone " + zoneId);
        OnVideoStarted?.Invoke();
        EngineHost.CallLater(VideoLength, () =>
        {
            showing = false;
            Debug.Log("AdColony: video ad finished");
            OnVideoFinished?.Invoke(true);
        });
    }
}
