/*
 * Sends Unity Analytics custom events for scene starts, level results and SyveTia icon or
 * interstitial shows and clicks, then optionally logs them. Each method puts its argument into the
 * event name itself. For example, LevelCompleteEvent("3") sends "Level 3 Completed" with parameter
 * "Level : " = "3". As a result, every level or scene produces a distinct event name. The SyveTia
 * methods use fixed event names and send the application name and platform as two parameters.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;
using BrireLio.EasyMonetizer;

public class EM_UnityAnalytics: MonoBehaviour
{
    public void SceneLoadEvent(string LevelName)
    {
        string Event_Name = LevelName + " Scene Started";
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        // Parameter keys include the trailing " : " text, so queries on this data must use these
        // exact spellings.
        parameters.Add("Scene Name : ", LevelName);
        Analytics.CustomEvent(Event_Name, parameters);
        ShowLog("Scene Started -> Scene Name : " + LevelName);
    }

    /// <summary>
    /// LevelIndex appears only in the event name. For example, ("Forest", 2) sends "Forest: Level 2
    /// Started" with "Scene Name : " = "Forest", and the log line matches the one-argument
    /// overload.
    /// </summary>
    public void SceneLoadEvent(string LevelName, int LevelIndex)
    {
        string Event_Name = LevelName + ": Level " + LevelIndex + " Started";
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("Scene Name : ", LevelName);
        Analytics.CustomEvent(Event_Name, parameters);
        ShowLog("Scene Started -> Scene Name : " + LevelName);
    }

    public void LevelCompleteEvent(string LevelIndex)
    {
        string Event_Name = "Level " + LevelIndex + " Completed";
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("Level : ", LevelIndex);
        Analytics.CustomEvent(Event_Name, parameters);
        ShowLog("Level Completed -> Level : " + LevelIndex);
    }

    public void LevelFailedEvent(string LevelIndex)
    {
        string Event_Name = "Level " + LevelIndex + " Failed";
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("Level : ", LevelIndex);
        Analytics.CustomEvent(Event_Name, parameters);
        ShowLog("Level Failed -> Level : " + LevelIndex);
    }

    public void IconAdShown(string ApplicationName,string Platform)
    {
        string Event_Name = "SyveTia Icon Shown";
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("Application Name : ", ApplicationName);
        // The two keys differ in spacing ("Application Name : " versus "Platform :"), and each
        // must be matched exactly.
        parameters.Add("Platform :",Platform);
        Analytics.CustomEvent(Event_Name, parameters);
        ShowLog("SyveTia Icon Shown -> Application Name : " + ApplicationName + " Platform: " + Platform);
    }

    public void IconAdClicked(string ApplicationName, string Platform)
    {
        string Event_Name = "SyveTia Icon Clicked";
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("Application Name : ", ApplicationName);
        parameters.Add("Platform :", Platform);
        Analytics.CustomEvent(Event_Name, parameters);
        ShowLog("SyveTia Icon Clicked -> Application Name : " + ApplicationName + " Platform: " + Platform);
    }

    public void InterstitialAdShown(string ApplicationName, string Platform)
    {
        string Event_Name = "SyveTia Interstitial Shown";
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("Application Name : ", ApplicationName);
        parameters.Add("Platform :", Platform);
        Analytics.CustomEvent(Event_Name, parameters);
        ShowLog("SyveTia Interstitial Shown -> Application Name : " + ApplicationName + " Platform: " + Platform);
    }

    public void InterstitialAdClicked(string ApplicationName, string Platform)
    {
        string Event_Name = "SyveTia Interstitial Clicked";
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("Application Name : ", ApplicationName);
        parameters.Add("Platform :", Platform);
        Analytics.CustomEvent(Event_Name, parameters);
        ShowLog("SyveTia Interstitial Clicked -> Application Name : " + ApplicationName + " Platform: " + Platform);
    }

    /// <summary>
    /// Reads the log setting on every call instead of caching it, so a change to the setting
    /// applies to the next event.
    /// </summary>
    void ShowLog(string message)
    {
        if (EMSettings.ShowLogsEnabled())
        {
            Debug.Log("Unity Analytics: " + message);
        }
    }
}
