/*
 * Reads a signature, log flag, icon position and brand from EMSettings, attaches a SyveTiaHandler
 * component to this GameObject, and initializes it with those values. The show methods ask the
 * handler whether an ad is available and show it only then, returning that outcome.
 */
using UnityEngine;
using BrireLio.EasyMonetizer;

/// <summary>
/// Thin wrapper over SyveTiaHandler; the show methods rely on SyveTiaHandler.Instance, which
/// InitializeSyveTia creates only when a signature is set.
/// </summary>
public class EM_SyveTia : MonoBehaviour {
    bool ShowLogs;
    string UserSignature;
    BrandNames Brand;
    IconPosition Position;
    bool adAvailability;

    public void InitializeSyveTia()
    {
        // With an empty signature, no handler component is added and only an error is logged.
        if (EMSettings.GetUserSignature() != string.Empty)
        {
            gameObject.AddComponent<SyveTiaHandler>();
            UserSignature = EMSettings.GetUserSignature();
            ShowLogs = EMSettings.ShowLogsEnabled();
            Position = EMSettings.GetRavenIconPosition();
            Brand = EMSettings.GetProjectBrand();
            SyveTiaHandler.Instance.Initialize(ShowLogs, UserSignature, Brand, Position);
        }
        else
        {
            Debug.LogError("EasyMonetizer: Failed to Initialize RaveAds. No signature provided in EMSettings.");
        }
    }

    public bool ShowRavenIcon()
    {
        if (SyveTiaHandler.Instance.IsIconAdAvailable())
        {
            SyveTiaHandler.Instance.ShowIconAd();
            return true;
        }
        else
        {
            return false;
        }
    }

    public void DestroyIcon()
    {
        // Forwards directly to the handler with no availability check.
        SyveTiaHandler.Instance.DestroyIcon();
    }

    public bool ShowRavenInterstitial()
    {
        if (SyveTiaHandler.Instance.IsInterstitialAdAvailable())
        {
            SyveTiaHandler.Instance.ShowInterstitialAd();
            return true;
        }
        else
        {
            return false;
        }
    }
}
