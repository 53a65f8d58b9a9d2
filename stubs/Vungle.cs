// Stand-in for the Vungle SDK, a service that is not rebuilt: only the members that EM_Vungle
// calls. It reports initialization on a later frame, loads only the placements it was initialized
// with, prints a played ad and caches the placement again on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Vungle
{
    static readonly HashSet<string> known = new HashSet<string>(), loaded = new HashSet<string>();
    public static event Action onInitializeEvent;

    public static void init(string appId, string[] placements)
    {
        Debug.Log("Vungle: initializing " + appId);
        Engine.Later(() =>
        {
            known.UnionWith(placements);
            onInitializeEvent?.Invoke();
        });
    }

    public static void loadAd(string placementId)
    {
        if (known.Contains(placementId))
            loaded.Add(placementId);
    }

    public static bool isAdvertAvailable(string placementId) => loaded.Contains(placementId);

    public static void playAd(string placementId)
    {
        loaded.Remove(placementId);
        Debug.Log("Vungle: ad " + placementId + " played");
        Engine.Later(() => loadAd(placementId));
    }
}
