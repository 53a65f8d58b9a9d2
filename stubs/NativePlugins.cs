// Stand-in for the device's native UI (VoxelBusters Native Plugins), which is not rebuilt: only the
// members that GDK_MainMenu calls. It prints what it is given and answers as the device's user
// would: the user completes the share and presses the alert's button.
using System;
using UnityEngine;

namespace VoxelBusters.NativePlugins
{
    public enum eShareResult { CLOSED, COMPLETED }

    public class ShareSheet
    {
        public string Text;
        public string URL;
    }

    public class NativeUI
    {
        public void SetPopoverPointAtLastTouchPosition() { }

        public void ShowAlertDialogWithSingleButton(string title, string message, string button, Action<string> onCompletion)
        {
            Debug.Log("Alert: " + title + " - " + message + " [" + button + "]");
            onCompletion?.Invoke(button);
        }
    }

    public class NativeSharing
    {
        public void ShowView(ShareSheet sheet, Action<eShareResult> onCompletion)
        {
            Debug.Log("Share sheet: " + sheet.Text + " " + sheet.URL);
            onCompletion(eShareResult.COMPLETED);
        }
    }

    public class NativeUtility
    {
        public RateMyApp RateMyApp = new RateMyApp();
    }

    public class RateMyApp
    {
        public void AskForReviewNow() => Debug.Log("Review prompt: rate " + Application.productName);
    }
}

public static class NPBinding
{
    public static readonly VoxelBusters.NativePlugins.NativeUI UI = new VoxelBusters.NativePlugins.NativeUI();
    public static readonly VoxelBusters.NativePlugins.NativeSharing Sharing = new VoxelBusters.NativePlugins.NativeSharing();
    public static readonly VoxelBusters.NativePlugins.NativeUtility Utility = new VoxelBusters.NativePlugins.NativeUtility();
}
