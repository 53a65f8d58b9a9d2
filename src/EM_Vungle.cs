/*
 * Registers a single placement with the Vungle SDK and loads an ad for it once the SDK reports
 * initialization. Availability checks and ShowAd both query that same placement ID.
 */
using UnityEngine;
using System.Collections.Generic;
using BrireLio.EasyMonetizer;

public class EM_Vungle : MonoBehaviour
{
    string vungleAppID;
    string vunglePlacementID;
    bool adAvailability;

    public void InitializeVungle(string App_ID, string Placement_ID)
    {
        vungleAppID = App_ID;
        vunglePlacementID = Placement_ID;
        // The false value marks the placement as non-incentivized. Copying the keys gives a
        // one-element array for Vungle.init.
        Dictionary<string, bool> placements = new Dictionary<string, bool>
        {
            {vunglePlacementID, false } // non-incentivized
        };
        string[] placementKeys = new string[placements.Keys.Count];
        placements.Keys.CopyTo(placementKeys, 0);
        Vungle.init(vungleAppID, placementKeys);

        // The first ad load waits until onInitializeEvent fires.
        Vungle.onInitializeEvent += () =>
        {
            Debug.Log("SDK initialized");
            Vungle.loadAd(vunglePlacementID);
        };
    }

    public bool CheckVungleAdAvailability(AdNetworkSequence.AdvertType network)
    {
        switch (network)
        {
            case AdNetworkSequence.AdvertType.VUNGLEAD:
                adAvailability = Vungle.isAdvertAvailable(vunglePlacementID);
                break;
        }
        return adAvailability;
    }

    public bool ShowAd()
    {
        if (Vungle.isAdvertAvailable(vunglePlacementID))
        {
            Debug.Log("Showing Vungle Ad");
            Vungle.playAd(vunglePlacementID);
            return true;
        }
        else
        {
            Debug.Log("Vungle Ad Not Available");
            return false;
        }
    }
}
