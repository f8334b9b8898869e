/*
 * Plays race levels started through StartLevel and checks the countdown, joystick movement,
 * jumping, cameras, finishing places, level unlocks, pause and retry. Touches are given in the 800
 * by 480 layout units that Utils scales to the screen, so 400 240 is the screen centre where the
 * stick is grabbed. Dragging up toward 480 runs forward and dragging down toward 0 reverses.
 * Results are read from static Constants fields, which is one reason tests in this assembly run
 * one at a time.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests : Play
{
    /// <summary>
    /// Throws if the named object is not active, because Get dereferences the result of
    /// GameObject.Find.
    /// </summary>
    static bool Playing(string name, string clip) => Get(name).GetComponent<Animation>().IsPlaying(clip);
    static bool ControlsShown => Shown("Joystick") && Shown("JumpButton") && Shown("CameraButton");

    static void RunToTheFinish()
    {
        // The stick is held at full forward for 3.5 s and then released, which carries the player
        // dog across the finish in these races.
        Do("press 400 240", "drag 400 480", "wait 3.5", "release 400 480");
    }

    [Fact]
    public void LevelSetUpActivatesTheChosenLevelAndFollowsTheSound()
    {
        StartLevel(2, unlocked: 2);
        // StartLevel has already loaded GamePlay, so sound is switched off and the scene is
        // started again to show that level setup reads SoundValue and hides the Listener.
        PlayerPrefs.SetInt("SoundValue", 0);
        Game.Start("GamePlay");
        Assert.True(Shown("Level2"));
        Assert.False(Shown("Level1") || Shown("Listener"));
        Assert.Equal(new Vector3(1, 0, -3), Get("Civilian_Father").position);
        Assert.Equal(new Vector3(1, 0, -30), Get("Police_Audi_Car").position);
    }

    [Fact]
    public void CountdownRunsThenTheJoystickShowsAndTheDogsRun()
    {
        StartLevel(1);
        var clock = GameObject.Find("Clock").GetComponent<Text>();
        // At 1.1 s the clock reads 4. At 5.1 s it reads "G O", and by 6.6 s the clock is gone and
        // the race is running.
        Do("wait 1.1");
        Assert.Equal("4", clock.text);
        Do("wait 4");
        Assert.Equal("G O", clock.text);
        // During the countdown the stick knob sprite stays hidden and the AI dogs stay at z 0.
        Assert.False(Get("RightJoystick").GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(0, Get("Dog1").position.z);
        Do("wait 1.5");
        Assert.True(Get("RightJoystickBG").GetComponent<SpriteRenderer>().enabled);
        Assert.False(Shown("Clock"));
        Assert.True(Get("Dog6").GetComponent<Animation>().enabled && Get("Dog6").GetComponent<hoMove>().enabled);
        Assert.True(Get("Dog1").position.z > 3);
    }

    [Fact]
    public void TheStickWalksRunsTurnsAndReversesTheDog()
    {
        StartLevel(1);
        Do("press 400 240", "drag 400 264", "wait 1");
        Assert.Equal(100.5f, Get("RightJoystick").position.y, 3);
        Assert.True(Playing("PlayerDog", "Walk"));
        Assert.InRange(Get("PlayerDog").position.z, 3, 4);
        // Dust, both the flag and the object, appears only once the dog runs.
        Assert.False(Constants.Dust || Shown("Dust"));

        Do("drag 400 480", "wait 1");
        Assert.Equal(103, Get("RightJoystick").position.y, 3);
        Assert.True(Playing("PlayerDog", "Run"));
        Assert.True(Constants.Dust && Shown("Dust"));
        Assert.InRange(Get("PlayerDog").position.z, 23, 25);

        // A full downward drag reverses the dog, bringing z back from about 24 to between 2 and 5
        // within a second.
        Do("drag 400 0", "wait 1");
        Assert.InRange(Get("PlayerDog").position.z, 2, 5);
        // A 96-unit sideways drag turns the dog to about 20 degrees in a second.
        Do("drag 496 240", "wait 1");
        Assert.InRange(Get("PlayerDog").eulerAngles.y, 19, 21);

        // Releasing the stick returns the knob to rest, switches to the Idled clip and hides the
        // dust.
        Do("release 496 240");
        Assert.Equal(new Vector3(0, 100, 0), Get("RightJoystick").position);
        Assert.True(Playing("PlayerDog", "Idled"));
        Assert.False(Shown("Dust"));
    }

    [Fact]
    public void SlowerLevelsSlowTheDogAndTouchesDragOnlyFromTheKnob()
    {
        StartLevel(5, unlocked: 5);
        // On Android a press away from the knob at 700 400 does not move it. Level 5's full run
        // covers 16 to 18 in a second, against 23 to 25 on level 1.
        Application.platform = RuntimePlatform.Android;
        Do("press 700 400", "drag 700 480", "wait 1");
        Assert.Equal(new Vector3(0, 100, 0), Get("RightJoystick").position);
        Do("press 400 240", "drag 400 480", "wait 1");
        Assert.InRange(Get("PlayerDog").position.z, 16, 18);
    }

    [Fact]
    public void JumpLiftsTheDogAndPlaysForASecondAndSpaceLiftsItToo()
    {
        StartLevel(1);
        // 0.3 s after the jump the dog is 1 to 2 up. About 1.1 s after the jump it is back on the
        // ground and running, so the jump lasts roughly a second.
        Do("click Jump", "wait 0.3");
        Assert.True(Playing("PlayerDog", "Jump High"));
        Assert.InRange(Get("PlayerDog").position.y, 1, 2);
        Do("press 400 240", "drag 400 480", "wait 0.8");
        Assert.True(Playing("PlayerDog", "Run"));
        Assert.Equal(0, Get("PlayerDog").position.y);

        Do("key Space", "wait 0.3");
        Assert.InRange(Get("PlayerDog").position.y, 1, 2);
        Do("wait 1");
        Assert.Equal(0, Get("PlayerDog").position.y);
    }

    [Fact]
    public void ADogStandingOnTheGroundFallsFromRestOffALedge()
    {
        StartLevel(1);
        Do("wait 10");
        // The dog is lifted 5 above the ground after standing still. A fall from rest under
        // gravity near 9.81 drops about 0.05 in 0.1 s, which is inside the allowed 0.2.
        Get("PlayerDog").position = new Vector3(0, 5, 0);
        Do("wait 0.1");
        Assert.InRange(Get("PlayerDog").position.y, 4.8f, 5);
    }

    [Fact]
    public void TheCameraButtonStepsThroughFourCamerasAndTheFirstFollows()
    {
        StartLevel(1);
        string[] cameras = { "came1", "came2", "came3", "came4" };
        // Each press steps CameraValue 1 to 2 to 3 to 4 and back to 1, and only the matching cameN
        // object is active.
        foreach (int expected in new[] { 2, 3, 4, 1 })
        {
            Do("click Camera");
            Assert.Equal(expected, Constants.CameraValue);
            Assert.Equal(new[] { "came" + expected }, cameras.Where(Shown));
        }
        Do("press 400 240", "drag 400 480", "wait 1");
        // After the dog runs, came1 trails it by 5 to 7 along z.
        Assert.InRange(Get("PlayerDog").position.z - Get("came1").position.z, 5, 7);
    }

    [Fact]
    public void AWonRaceShowsTheFirstPlaceAndCompletesTheLevel()
    {
        StartLevel(2, unlocked: 2);
        // At 5 s the finish object is not yet active. Crossing it as the first dog shows Message1
        // and puts the player on the P1 podium spot.
        Do("wait 5");
        Assert.False(Shown("FinalDestination"));
        RunToTheFinish();
        Assert.True(Shown("FinalDestination") && Shown("Message1"));
        Assert.Equal(Get("P1").position.x, Get("PlayerDog").position.x);
        // Six seconds after the finish, the final camera is on and the controls are hidden. Level
        // 2 of 2 unlocked has already raised the unlock to 3, but the complete layer is not yet
        // shown.
        Do("wait 6");
        Assert.True(Shown("FinalCamera"));
        Assert.False(ControlsShown || Shown("LevelCompleteLayer"));
        Assert.Equal(3, PlayerPrefs.GetInt(Constants.Player_Last_Unlock));
        Do("wait 1.1");
        Assert.True(Shown("LevelCompleteLayer"));
        // The game stays paused with timeScale 0, and over two more seconds the end-of-game ad is
        // shown exactly once.
        Assert.Equal(0, Time.timeScale);
        Do("wait 2");
        Assert.Equal(0, Time.timeScale);
        Assert.Single(Regex.Matches(Printed, "show interstitialOnGpEnd"));

        // Next loads scene index 1, the level selection, and restores timeScale to 1.
        Do("click Next");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void DogsFinishingDuringTheWaitKeepTheShownPlace()
    {
        StartLevel(1);
        // Waiting 10 s first lets AI dogs finish ahead, so the player sees Message2 on crossing.
        // More dogs finish during the 6 s wait and push PlayerPosition to 5, but the level still
        // counts as complete.
        Do("wait 10");
        RunToTheFinish();
        Assert.True(Shown("Message2"));
        Do("wait 6.1");
        Assert.Equal(5, Constants.PlayerPosition);
        Assert.True(Constants.isLevelComplete);
        Assert.False(Constants.isGameOver);
    }

    [Fact]
    public void ALostRaceSeatsTheDogsOnThePodiumAndEndsTheGame()
    {
        StartLevel(1);
        // By 25 s all six AI dogs have crossed. The first three are placed on P1 to P3, while Dog4
        // plays Rest and has had its hoMove removed.
        Do("wait 25");
        Assert.Equal(6, Constants.DogCrossCounter);
        Assert.Equal(Get("P1").position, Get("Dog1").position);
        Assert.Equal(Get("P2").position, Get("Dog2").position);
        Assert.Equal(Get("P3").position, Get("Dog3").position);
        Assert.True(Playing("Dog4", "Rest"));
        Assert.Null(Get("Dog4").GetComponent<hoMove>());

        RunToTheFinish();
        // Crossing after all six AI dogs gives position 7 and Message4. This ends in the game over
        // layer and leaves the unlock at 1.
        Assert.Equal(7, Constants.PlayerPosition);
        Assert.True(Shown("Message4"));
        Do("wait 6.1");
        Assert.True(Shown("GameOverLayer") && Shown("FinalCamera"));
        Assert.False(ControlsShown);
        Assert.Equal(0, Time.timeScale);
        Do("wait 1");
        Assert.Single(Regex.Matches(Printed, "show interstitialOnGpEnd"));
        Assert.Equal(1, PlayerPrefs.GetInt(Constants.Player_Last_Unlock));
    }

    [Fact]
    public void ALevelBelowTheLastUnlockedUnlocksNothing()
    {
        StartLevel(1, unlocked: 3);
        Constants.isLevelComplete = true;
        Do("wait 1.5");
        Assert.True(Shown("LevelCompleteLayer"));
        Assert.Equal(3, PlayerPrefs.GetInt(Constants.Player_Last_Unlock));
    }

    [Fact]
    public void PauseHoldsUntilResumeAndEscapeAlsoPauses()
    {
        StartLevel(1);
        // Pausing at 7 s shows the pause ad, hides the HUD and sets timeScale to 0, so Dog1 holds
        // its z for the 3 s wait.
        Do("wait 7", "click Pause");
        Assert.Contains("Ads: show interstitialOnPause", Printed);
        Assert.True(Shown("PauseLayer"));
        Assert.False(ControlsShown || Shown("Timer") || Shown("PauseButton"));
        float z = Get("Dog1").position.z;
        Do("wait 3");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(z, Get("Dog1").position.z);

        // Resume restores timeScale and the HUD, and Dog1 moves on. Escape then pauses again.
        Do("click Resume", "wait 0.5");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("PauseLayer"));
        Assert.True(ControlsShown && Shown("Timer") && Shown("PauseButton"));
        Assert.True(Get("Dog1").position.z > z);

        Do("key Escape", "wait 2");
        Assert.True(Shown("PauseLayer"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void RetryRestartsTheRaceAndHomeRestartsTheMenuClock()
    {
        StartLevel(1);
        // Retry reloads scene index 2 and resets the shared Constants (cross counter 0, Dog1 flag
        // false) along with the dog positions.
        Do("wait 12", "click Pause", "click Retry");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, Constants.DogCrossCounter);
        Assert.False(Constants.Dog1);
        Assert.Equal(0, Get("Dog1").position.z);

        Do("key Escape", "click Home");
        // After Home, Cam2 appears at 10.1 s, just as on a fresh menu start, so the menu camera
        // timing restarts rather than carrying on.
        Assert.Equal(0, Application.loadedLevel);
        Do("wait 10.1");
        Assert.True(Shown("Cam2"));
    }
}
