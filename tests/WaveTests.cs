/*
 * Loads the example's wave level, reads from the log which enemy level each spawned enemy got, and
 * compares this with the spawn points and the per-level counter texts. Counting down works by
 * sending GameStatusCheck with a level name to the WaveManager object. The log reports the
 * objective as complete only when the counts match what spawned.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class WaveTests
{
    /// <summary>
    /// The enemy levels an enemy may be given; each has a counter object named after it.
    /// </summary>
    static readonly string[] Listed = { "L1", "L2", "L5" };

    /// <summary>Loads the example's wave level and returns the level of each enemy spawned.</summary>
    static string[] Wave()
    {
        Program.AddScenes(false);
        string log = Play.Run(() => SceneManager.LoadScene("WaveLevel"));
        return Regex.Matches(log, @"Enemy\(Clone\) is a (L\d+)").Select(m => m.Groups[1].Value).ToArray();
    }

    /// <summary>
    /// Reads the counter text of the object named after the level.
    /// </summary>
    static string Count(string level) => GameObject.Find(level).GetComponent<Text>().text;

    /// <summary>
    /// All the countdown calls run in one action, so their combined log is returned.
    /// </summary>
    static string CountDown(params string[] levels) =>
        Play.Run(() => levels.ToList().ForEach(level => GameObject.Find("WaveManager").SendMessage("GameStatusCheck", level)));

    [Fact]
    public void Wave_TakesEachPointOnce_WithListedLevels_AndTheLastCountedDownCompletes()
    {
        string[] levels = Wave();
        Transform points = GameObject.Find("EnemySpawns").transform;
        // totalEnemy is 8: the wave stops at the 6 points.
        Assert.Equal(6, levels.Length);
        // Positions are compared as sorted strings, so each of the first six spawn points holds
        // exactly one enemy, whatever the order.
        Assert.Equal(Enumerable.Range(0, 6).Select(i => points.GetChild(i).position.ToString()).OrderBy(p => p),
            Engine.Objects.Where(o => o.name == "Enemy(Clone)").Select(o => o.transform.position.ToString()).OrderBy(p => p));
        Assert.All(levels, level => Assert.Contains(level, Listed));
        foreach (string level in Listed)
        {
            // The counter's first sibling is its label, "LVL" followed by the level's number.
            Assert.Equal("LVL" + level.Substring(1), GameObject.Find(level).transform.parent.GetChild(0).GetComponent<Text>().text);
            Assert.Equal(levels.Count(l => l == level).ToString(), Count(level));
        }

        // Counting down every enemy but the last completes nothing; the last one completes the
        // objective.
        Assert.DoesNotContain("objective", CountDown(levels.SkipLast(1).ToArray()));
        Assert.Contains("GameManager: the level's objective is complete.", CountDown(levels.Last()));
    }

    [Fact]
    public void Wave_ACallForALevelWithNoneLeft_GoesBelowZero_AndBlocksCompletion()
    {
        string[] levels = Wave();
        // Example: with L1, L2, L2 spawned, other is L1. Its single count runs before the extra
        // call, leaving "-1", and the final L2 then cannot complete the objective.
        string other = Listed.First(level => level != levels.Last());
        string log = CountDown(levels.SkipLast(1).Append(other).Append(levels.Last()).ToArray());
        Assert.Equal("-1", Count(other));
        Assert.DoesNotContain("objective", log);
    }
}
