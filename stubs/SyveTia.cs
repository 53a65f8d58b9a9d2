// Stand-in for the SyveTia cross-promotion SDK, a service that is not rebuilt: only the members
// that EM_SyveTia and EMSettings use. Once initialized it has an interstitial, and an icon while
// none is on screen; a shown ad is printed.
using UnityEngine;

public enum BrandNames { BrireLio }

public enum IconPosition { TopLeft, TopRight, BottomLeft, BottomRight }

public class SyveTiaHandler : MonoBehaviour
{
    public static SyveTiaHandler Instance;
    string signature;
    BrandNames brand;
    IconPosition position;
    bool iconShown;

    void Awake() => Instance = this;

    public void Initialize(bool showLogs, string userSignature, BrandNames projectBrand, IconPosition iconPosition)
    {
        signature = userSignature;
        brand = projectBrand;
        position = iconPosition;
        if (showLogs)
            Debug.Log("SyveTia: initialized for " + brand);
    }

    public bool IsIconAdAvailable() => signature != null && !iconShown;
    public bool IsInterstitialAdAvailable() => signature != null;

    public void ShowIconAd()
    {
        iconShown = true;
        Debug.Log("SyveTia: icon ad of " + brand + " shown at " + position);
    }

    public void DestroyIcon()
    {
        iconShown = false;
        Debug.Log("SyveTia: icon destroyed");
    }

    public void ShowInterstitialAd() => Debug.Log("SyveTia: interstitial ad of " + brand + " shown");
}
