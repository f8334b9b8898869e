/*
 * Runs the main menu scene through Host's game loop and checks several behaviours: the ad and
 * analytics calls it prints, the saved sound setting, the quit prompt, the store links, the move
 * to level selection and the timed camera cycle. Each test starts the scene itself and reads the
 * console text that Play captures.
 */
using System.Text.RegularExpressions;
using Host;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    static AudioSource Music => GameObject.Find("MainMenuSound").GetComponent<AudioSource>();

    [Fact]
    public void StartShowsTheAdsAndPlaysMusicOnAFreshSave()
    {
        // With prefs cleared, SoundValue is absent, so reading 1 afterwards shows that starting
        // the menu writes that default.
        PlayerPrefs.DeleteAll();
        Game.Start("NewMainMenu");
        Assert.Contains("Ads: load interstitialOnExit", Printed);
        Assert.Contains("Ads: show interstitialOnStart", Printed);
        Assert.Contains("Ads: banner banner at TopLeft", Printed);
        Assert.Contains("Analytics: init", Printed);
        Assert.Equal(1, PlayerPrefs.GetInt("SoundValue"));
        Assert.True(Shown("Listener") && Music.isPlaying);
    }

    [Fact]
    public void SoundToggleLastsToTheNextStart()
    {
        PlayerPrefs.DeleteAll();
        Game.Start("NewMainMenu");
        Do("click Sound");
        Assert.Equal(0, PlayerPrefs.GetInt("SoundValue"));
        Assert.False(Shown("Listener") || Shown("MainMenuSound"));

        // The second start keeps the prefs from the first, so the silent menu proves the 0 was
        // stored.
        Game.Start("NewMainMenu");
        Assert.False(Shown("Listener") || Music.isPlaying);
        Do("click SoundOff");
        Assert.Equal(1, PlayerPrefs.GetInt("SoundValue"));
        Assert.True(Shown("Listener") && Music.isPlaying);
    }

    [Fact]
    public void EscapeAsksBeforeQuittingAndShowsTheExitAdOnce()
    {
        Game.Start("NewMainMenu");
        Do("key Escape");
        Assert.True(Shown("ExitLayer"));
        Assert.False(Shown("Rateus") || Shown("MoreApps") || Shown("Play"));
        Do("click No", "key Escape", "click No");
        Assert.False(Shown("ExitLayer"));
        Assert.True(Shown("Rateus") && Shown("MoreApps") && Shown("Play"));
        Assert.Single(Regex.Matches(Printed, "show interstitialOnExit"));
        Do("key Escape", "click Yes");
        Assert.True(Game.Stopped);
    }

    [Fact]
    public void StoreLinksOpenAndPlayGoesToLevelSelection()
    {
        Game.Start("NewMainMenu");
        Do("click RateUs", "click MoreApps");
        Assert.Contains("OpenURL http://www.amazon.com/gp/mas/dl/android?p=com.example.canineracer\n", Printed.Replace("\r", ""));
        Assert.Contains("canineracer&showAll=1", Printed);
        Do("click Play");
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Shown("Map"));
    }

    [Fact]
    public void MenuCamerasCycle()
    {
        Game.Start("NewMainMenu");
        // Cam1 is still active at 9.9 s. Cam2 takes over before 10.1 s, and each later switch
        // comes 2 s apart, wrapping back to Cam1.
        Do("wait 9.9");
        Assert.True(Shown("Cam1"));
        foreach (var camera in new[] { "Cam2", "Cam3", "Cam4", "Cam1" })
        {
            Do(camera == "Cam2" ? "wait 0.2" : "wait 2");
            Assert.True(Shown(camera));
            // Exactly one of the four menu cameras may be active at each step.
            Assert.Single(new[] { "Cam1", "Cam2", "Cam3", "Cam4" }, Shown);
        }
    }
}
