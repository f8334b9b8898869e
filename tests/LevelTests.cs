/*
 * Drives the LevelSelection scene through the Play host and checks the map. It covers which level
 * buttons open from the saved last-unlock value, the objective and Next shown for an open level,
 * the locked message, the interstitial on every third visit, the way back to the menu and the
 * blinking Next arrow. Every test begins with StartWithUnlocked, which clears PlayerPrefs and
 * restarts the scene, so saved progress from one test does not leak into the next; static
 * Constants fields are reset by hand where a test reads them.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Host;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    /// <summary>
    /// A level of 0 or less writes no key, which sets up a first run with nothing saved.
    /// </summary>
    static void StartWithUnlocked(int level)
    {
        PlayerPrefs.DeleteAll();
        if (level > 0) PlayerPrefs.SetInt(Constants.Player_Last_Unlock, level);
        Game.Start("LevelSelection");
    }

    /// <summary>
    /// A button counts as unlocked only when its first child is inactive and it carries a
    /// BoxCollider; both must hold.
    /// </summary>
    static bool Unlocked(int level)
    {
        var button = GameObject.Find("Level" + level).transform;
        return !button.GetChild(0).gameObject.activeSelf && button.GetComponent<BoxCollider>() != null;
    }

    [Fact]
    public void MapUnlocksLevelOneOnAFirstRunAndUpToTheLastUnlocked()
    {
        StartWithUnlocked(0);
        // With nothing saved, the scene itself must store 1 as the last unlocked level.
        Assert.Equal(1, PlayerPrefs.GetInt(Constants.Player_Last_Unlock));
        Assert.True(Unlocked(1));
        Assert.False(Unlocked(2));

        StartWithUnlocked(3);
        Assert.True(Unlocked(1) && Unlocked(3));
        Assert.False(Unlocked(4));
    }

    [Fact]
    public void SelectionAdShowsOnEveryThirdVisit()
    {
        // The counter is static and survives scene loads, so it is zeroed first. StartWithUnlocked
        // is one visit and each click 11 / click Play round trip adds one, so the third visit
        // gives exactly one interstitial and sets the counter back to 0.
        Constants.selctionAdCount = 0;
        StartWithUnlocked(1);
        Do("click 11", "click Play", "click 11", "click Play");
        Assert.Single(Regex.Matches(Printed, "show interstitialOnSelection"));
        Assert.Equal(0, Constants.selctionAdCount);
    }

    [Fact]
    public void AnUnlockedLevelShowsItsObjectiveAndNextStartsIt()
    {
        StartWithUnlocked(3);
        Do("click 1", "click 3");
        // Of the ten objectives, only Objective3 may be shown.
        Assert.Equal(new[] { 3 }, Enumerable.Range(1, 10).Where(i => Shown("Objective" + i)));
        Assert.True(Shown("Next"));
        Assert.False(Shown("LockedMessage"));
        Assert.Equal(3, Constants.LevelNumber);
        Assert.Equal(114, Constants.Timer);

        Do("click 12");
        Assert.Contains("Loaded level GamePlay", Printed);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void ALockedLevelShowsTheLockedMessageUntilDismissed()
    {
        StartWithUnlocked(1);
        // Zeroed beforehand so the later assert proves that clicking a locked level leaves the
        // chosen level untouched.
        Constants.LevelNumber = 0;
        Do("click 2");
        Assert.True(Shown("LockedMessage"));
        Assert.False(Shown("Objective2") || Shown("Next"));
        Assert.Equal(0, Constants.LevelNumber);
        Do("click 13");
        Assert.False(Shown("LockedMessage"));
    }

    [Fact]
    public void BackAndEscapeReturnToTheMenu()
    {
        StartWithUnlocked(1);
        Do("click 11");
        // Back (button 11) loads scene index 0; the scene is then restarted so that Escape is
        // checked on its own.
        Assert.Equal(0, Application.loadedLevel);
        Game.Start("LevelSelection");
        Do("key Escape");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void TheNextArrowBlinks()
    {
        StartWithUnlocked(1);
        Do("click 1");
        var arrow = GameObject.Find("Next").GetComponent<SpriteRenderer>();
        int hidden = 0;
        // Thirty waits of 0.03 s sample about 0.9 s. Between 10 and 14 hidden samples means the
        // arrow is hidden roughly a third to a half of the time, with slack for frame timing.
        for (int frame = 0; frame < 30; frame++)
        {
            Do("wait 0.03");
            if (!arrow.enabled) hidden++;
        }
        Assert.InRange(hidden, 10, 14);
    }
}
