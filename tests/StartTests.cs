/*
 * Runs the built example as a separate dotnet process, types lines into its standard input and
 * returns everything it printed. Pointing PERSISTENT_DATA_PATH at one temporary folder lets a
 * second run start from the save the first one left.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

public class StartTests
{
    /// <summary>Starts the example as the README does, with typed input, and returns its output.</summary>
    static string Example(string data, string input)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "Example.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        start.Environment["PERSISTENT_DATA_PATH"] = data;
        using Process example = Process.Start(start);
        example.StandardInput.Write(input);
        // Closing input lets the example reach the end of its input and exit; the output is read
        // to the end before waiting, so a full output pipe cannot stall the process.
        example.StandardInput.Close();
        string output = example.StandardOutput.ReadToEnd();
        example.WaitForExit();
        return output;
    }

    [Fact]
    public void Start_FirstShowsNoAd_LaterShowsIconAdAndBanner_ExitEndsTheInput()
    {
        string data = Directory.CreateTempSubdirectory().FullName;
        // A first launch with no input plays music and sends the scene event but opens no screen
        // and shows no ad, and it saves that the first launch is over.
        string first = Example(data, "");
        Assert.Contains("Audio: MenusMusic (loop)", first);
        Assert.Contains("Analytics: MainMenu Scene Started {Scene Name : MainMenu}", first);
        Assert.DoesNotContain("Screen", first);
        Assert.DoesNotContain("EasyMonetizer:", first);
        Assert.Contains("\"FirstLaunch\":false", File.ReadAllText(Path.Combine(data, "progress.json")));

        // The exit comes first, so the input ends there and the settings screen is never opened.
        string later = Example(data, "MainMenu ExitGame\nMainMenu OpenSettingsScreen\n");
        Assert.Contains("SyveTia: icon ad of BrireLio shown", later);
        // Vungle, first in the menu's sequence, reports its start a frame later.
        Assert.Contains("EasyMonetizer: ADMOBINTERSTITIAL shown in MainMenu.", later);
        Assert.Contains("Banner banner YOUR_ADMOB_BANNER_ID shown at Bottom", later);
        Assert.Contains("Application quits.", later);
        Assert.DoesNotContain("Settings", later);
    }
}
