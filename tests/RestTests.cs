/*
 * Checks the remaining gameplay pieces inside a started level: catching the target car, traffic,
 * the time bar, waypoint walkers, wheels and the player dog's raycast, plus the samples scene.
 * Several tests edit the scene directly, for example by destroying the police animation or
 * building a walker at run time, to reach other branches of that code.
 */
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

public class RestTests : Play
{
    static void DriveBackIntoTheTargetCar()
    {
        // Reverses at full stick for 0.8 s into the target car placed behind the start.
        Do("press 400 240", "drag 400 0", "wait 0.8", "release 400 0");
    }

    [Fact]
    public void CatchingTheTargetPlaysThePoliceSceneThenCompletesTheLevel()
    {
        StartLevel(1);
        DriveBackIntoTheTargetCar();
        // On the catch, the target car's rigidbody turns kinematic, the police lights and siren
        // start, and the pause button and timer hide. Level 1 of 1 unlocked has already been
        // raised to 2.
        Assert.True(Get("TargetCar").GetComponent<Rigidbody>().isKinematic);
        Assert.True(Shown("PoliceLights") && Get("PoliceSirenSound").GetComponent<AudioSource>().isPlaying);
        Assert.False(Shown("PauseButton") || Shown("Timer"));
        Assert.Equal(2, PlayerPrefs.GetInt(Constants.Player_Last_Unlock));
        // Escape during the police scene opens no pause layer. The complete layer appears between
        // 7.5 and 8 s after the catch.
        Do("key Escape", "wait 7.5");
        Assert.False(Shown("LevelCompleteLayer") || Shown("PauseLayer"));
        Do("wait 0.5");
        Assert.True(Shown("LevelCompleteLayer") && Shown("LevelCompleteSound"));
        Assert.False(Shown("PoliceLights") || Shown("PoliceSirenSound"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void WithoutThePoliceSceneTheCatchCompletesAtOnce()
    {
        StartLevel(1, unlocked: 2);
        // With the police animation gone, the catch completes at once. Level 1 is below the unlock
        // of 2, so the unlock stays at 2.
        Object.Destroy(GameObject.Find("PoliceAnimation"));
        DriveBackIntoTheTargetCar();
        Assert.True(Shown("LevelCompleteLayer") && Shown("LevelCompleteSound"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(2, PlayerPrefs.GetInt(Constants.Player_Last_Unlock));
        Do("key Escape");
        Assert.False(Shown("PauseLayer"));
    }

    [Fact]
    public void TrafficDrivesFromTargetToTargetAtTheLevelSpeed()
    {
        StartLevel(1);
        var car = Get("TrafficCar");
        Vector3 start = car.position;
        Do("wait 1");
        // About 8 units in one second is the level 1 traffic speed.
        Assert.InRange(Vector3.Distance(start, car.position), 7.5f, 8.5f);
        var reached = new[] { "TrafficA", "TrafficB", "TrafficC" }.Select(Get).ToList();
        var visited = new System.Collections.Generic.HashSet<Transform>();
        // 600 steps of 0.03 s cover 18 s. A target counts as visited whenever the car comes within
        // 3 units of it.
        for (int frame = 0; frame < 600; frame++)
        {
            Do("wait 0.03");
            visited.UnionWith(reached.Where(t => Vector3.Distance(t.position, car.position) <= 3));
        }
        Assert.True(visited.Count >= 2);
    }

    [Fact]
    public void TheTimeBarEmptiesAndEndsTheGame()
    {
        StartLevel(1);
        // Half the bar is left after 45 s, so it empties and ends the game at about 90 s.
        Do("wait 45");
        Assert.InRange(Get("TimeBar").localScale.x, 0.49f, 0.51f);
        Assert.False(Constants.isGameOver);
        Do("wait 45");
        Assert.True(Constants.isGameOver && Shown("GameOverLayer"));
    }

    [Theory]
    [InlineData(true, "Node1")]
    [InlineData(false, "Node3")]
    public void TheWolfRunsNodeToNodeAndRoundACircularPath(bool circular, string afterNode3)
    {
        StartLevel(1);
        var walk = GameObject.Find("Wolf").GetComponent<Way_Points>();
        // A circular path returns to Node1 after Node3. An open path keeps Node3 as the target.
        walk.path.isCircular = circular;
        Do("wait 5");
        Assert.True(walk.animation.IsPlaying("Run"));
        Assert.Equal("Node2", walk.objectToMoveTowards.name);
        Do("wait 5");
        Assert.Equal("Node3", walk.objectToMoveTowards.name);
        Do("wait 5");
        Assert.Equal(afterNode3, walk.objectToMoveTowards.name);
    }

    [Fact]
    public void ANewPathStopsTheWolfUntilACustomStartNode()
    {
        StartLevel(1);
        var walk = GameObject.Find("Wolf").GetComponent<Way_Points>();
        // Setting a path, even the same one, stops the wolf until setCustomStartNode gives it a
        // target again.
        walk.setNewPath(walk.path);
        Vector3 stopped = walk.transform.position;
        Do("wait 1");
        Assert.Equal(stopped, walk.transform.position);
        walk.setCustomStartNode(GameObject.Find("Node3"));
        Assert.Equal("Node3", walk.objectToMoveTowards.name);
        Do("wait 1");
        Assert.NotEqual(stopped, walk.transform.position);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void AnAnimalStartsAtItsCustomNodeOrStaysPut(bool customStart)
    {
        StartLevel(1);
        // The walker is built at the origin. With isCustomStart it starts toward Node3, index 2,
        // and moves off the origin; without it the index stays 0 and the walker stays put.
        var deer = new GameObject("Deer new2");
        deer.AddComponent<Animation>();
        var walk = deer.AddComponent<Way_Points>();
        walk.path = GameObject.Find("Wolf").GetComponent<Way_Points>().path;
        walk.speed = 4;
        walk.isCustomStart = customStart;
        walk.objectToMoveTowards = Get("Node3");
        Do("wait 1");
        Assert.Equal(customStart ? 2 : 0, walk.currentNodeIndex);
        Assert.Equal(customStart, deer.transform.position.magnitude > 0);
    }

    [Fact]
    public void WheelsTurnAHundredDegreesAFrame()
    {
        StartLevel(1);
        var wheel = Get("Wheel");
        Vector3 before = wheel.rotation * Vector3.forward;
        Do("wait 0.03");
        Vector3 after = wheel.rotation * Vector3.forward;
        // A unit forward vector turned 100 degrees moves by 2·sin(50°), about 1.532, which is the
        // distance expected after one 0.03 s frame.
        Assert.InRange(Vector3.Distance(before, after), 1.53f, 1.54f);
    }

    [Fact]
    public void RaycastingFindsAColliderBelowOrAheadOfTheDog()
    {
        StartLevel(1);
        var movement = GameObject.Find("PlayerDog").GetComponent<JoyStickObjectMovementScript>();
        // A unit box 2.5 ahead, whose front face is at 2.0, is hit, but at 4 ahead (face at 3.5)
        // it is missed. A box centred 2 below the dog is hit.
        Assert.False(movement.CheckRaycasting());
        var rock = new GameObject("Rock");
        rock.AddComponent<BoxCollider>();
        rock.transform.position = new Vector3(0, 0.5f, 2.5f);
        Assert.True(movement.CheckRaycasting());
        rock.transform.position = new Vector3(0, 0.5f, 4);
        Assert.False(movement.CheckRaycasting());
        rock.transform.position = new Vector3(0, -2, 0);
        Assert.True(movement.CheckRaycasting());
    }

    [Fact]
    public void SamplesMoveRotateAndLinkToTheirPage()
    {
        Game.Start("Samples");
        var mover = Get("MoveSample");
        var turner = Get("RotateSample");
        // At 0.3 s the turner has not rotated and the mover has barely left. By 0.87 s the mover
        // is near -1, and by 1.87 s it is back near 0.
        Do("wait 0.3");
        Assert.Equal(new Vector3(0, 0, 1), turner.rotation * Vector3.forward);
        Assert.InRange(mover.position.x, -0.1f, 0);
        Do("wait 0.57");
        Assert.InRange(mover.position.x, -1, -0.95f);
        Assert.InRange((turner.rotation * Vector3.forward).y, -0.8f, -0.6f);
        Do("wait 1");
        Assert.InRange(mover.position.x, -0.05f, 0);
        Do("wait 0.6");
        Assert.InRange((turner.rotation * Vector3.forward).y, -0.3f, 0);

        // "show" runs a GUI pass, which prints the sample label. Clicking the link button prints
        // the OpenURL call.
        Do("show");
        Assert.Contains("GUI: iTween can spin", Printed);
        Do("click http://itween.pixelplacement.com");
        Assert.Contains("OpenURL http://itween.pixelplacement.com", Printed);
    }
}
