/*
 * Initializes Unity Ads once when the platform supports it, then shows either the default
 * placement as an interstitial or the zone placement as a rewarded video. Only the rewarded show
 * passes a result callback. HandleShowResult reports a finished video to the EasyMonetizer
 * component as "UnityAds".
 */
using UnityEngine;
using UnityEngine.Advertisements;
using BrireLio.EasyMonetizer;

public class EM_UnityAds : MonoBehaviour {
	string unityAds_ID;
	string unityAds_ZoneID;
	bool testMode;
    bool adAvailability;

	public void InitializeUnityAds(string Ad_ID,bool testmode)
    {
		unityAds_ID = Ad_ID;
		testMode = testmode;
		// Skips initialization on unsupported platforms and when the SDK is already initialized.
		if (Advertisement.isSupported && !Advertisement.isInitialized) {
			Advertisement.Initialize (unityAds_ID, testMode);
		}
	}

	public bool ShowUnityInterstitial()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
            return true;
        }
        else
        {
            return false;
        }
	}

	public bool ShowUnityRewardedVideo()
    {
		// An empty zone is turned into null, so the readiness check and show both use the default
		// placement.
		if (string.IsNullOrEmpty (unityAds_ZoneID)) {
			unityAds_ZoneID = null;
		}
		ShowOptions showOptions = new ShowOptions ();
		// The callback is attached before Show so the result of this video reaches
		// HandleShowResult.
		showOptions.resultCallback = HandleShowResult;
        if (Advertisement.IsReady(unityAds_ZoneID))
        {
            Advertisement.Show(unityAds_ZoneID, showOptions);
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool CheckUnityAdAvailability(AdNetworkSequence.AdvertType network)
    {
        switch (network)
        {
            case AdNetworkSequence.AdvertType.UNITYINTERSTITIAL:
                adAvailability = Advertisement.IsReady();
                break;
            case AdNetworkSequence.AdvertType.UNITYREWARDEDVIDEO:
                adAvailability = Advertisement.IsReady(unityAds_ZoneID);
                break;
        }
        return adAvailability;
    }

	void HandleShowResult (ShowResult result)
    {
        // Only Finished grants the reward; Skipped and Failed are just logged.
        switch (result) {
        case ShowResult.Finished:
            gameObject.GetComponent<EasyMonetizer>().RewardedVideoCompleteCallBack("UnityAds");
            break;
        case ShowResult.Skipped:
            Debug.Log ("Unity Ads: Video was skipped.");
            break;
        case ShowResult.Failed:
            Debug.Log ("Unity Ads: Video failed to show.");
            break;
        }
    }
}
