/*
 * Builds the four scenes in code: Register gives Engine one builder per name, and Engine.Load
 * calls that builder after removing the old scene's objects. Each builder creates GameObjects with
 * Make, adds the game's scripts and fills their public fields with the objects they use, so every
 * field is set before the next frame's Awake and Start. The host finds UI buttons by tag, and a
 * click reaches the handler passed to Button along with the Button itself. Numbered fields such as
 * Objective1 or Dog3 are set through reflection from a loop index.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>Builds each scene in code with the objects its scripts use (../shared/scenes.md).</summary>
    public static class Scenes
    {
        /// <summary>
        /// Registration order gives the scene indices that LoadLevel(int) and loadedLevel use:
        /// NewMainMenu 0, LevelSelection 1, GamePlay 2, Samples 3.
        /// </summary>
        public static void Register()
        {
            Engine.AddScene("NewMainMenu", NewMainMenu);
            Engine.AddScene("LevelSelection", LevelSelection);
            Engine.AddScene("GamePlay", GamePlay);
            Engine.AddScene("Samples", Samples);
        }

        /// <summary>
        /// Without a parent the object is a root; the parent is set before SetActive, so an object
        /// under an inactive parent is inactive in the hierarchy from the start.
        /// </summary>
        static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
        {
            var o = new GameObject(name) { tag = tag };
            o.transform.parent = parent?.transform;
            o.SetActive(active);
            return o;
        }

        /// <summary>
        /// Returns the same object so a position can be chained onto Make, as in
        /// Make("Finish").At(0, 0, 60).
        /// </summary>
        static GameObject At(this GameObject o, float x, float y, float z)
        {
            o.transform.position = new Vector3(x, y, z);
            return o;
        }

        /// <summary>
        /// The handler receives the pressed Button, so one handler can serve many buttons and read
        /// which one was pressed.
        /// </summary>
        static GameObject Button(string name, string tag, Action<Button> handler, GameObject parent = null, bool active = true)
        {
            var o = Make(name, parent, active, tag);
            var button = o.AddComponent<Button>();
            button.onClick.AddListener(() => handler(button));
            return o;
        }

        /// <summary>
        /// Returns the AudioSource; callers that need its object take .gameObject.
        /// </summary>
        static AudioSource Sound(string name, GameObject parent = null)
        {
            return Make(name, parent).AddComponent<AudioSource>();
        }

        static void NewMainMenu()
        {
            var menu = Make("MainMenu").AddComponent<MainMenuScript>();
            // Yes and No are made under this hidden layer, so "click Yes" finds nothing until a
            // script shows it.
            menu.exitLayer = Make("ExitLayer", active: false);
            Button("Yes", "Yes", menu.MenuButtonHandler, menu.exitLayer);
            Button("No", "No", menu.MenuButtonHandler, menu.exitLayer);
            menu.listner = Make("Listener");
            menu.btnClick = Sound("Click");
            // btnClick and click are the same sound, once as the component and once as its object.
            menu.click = menu.btnClick.gameObject;
            menu.MainMenuSound = Sound("MainMenuSound");
            menu.MainMenuSoundObj = menu.MainMenuSound.gameObject;
            menu.Rateus = Button("Rateus", "RateUs", menu.MenuButtonHandler);
            menu.MoreApps = Button("MoreApps", "MoreApps", menu.MenuButtonHandler);
            menu.Play = Button("Play", "Play", menu.MenuButtonHandler);
            // Sound and SoundOff are kept in no field; only their tags reach the handler.
            Button("Sound", "Sound", menu.MenuButtonHandler);
            Button("SoundOff", "SoundOff", menu.MenuButtonHandler);

            var cameras = Make("CameraChange").AddComponent<CameraChange>();
            cameras.Cam1 = Make("Cam1");
            // Only Cam1 starts active.
            cameras.Cam2 = Make("Cam2", active: false);
            cameras.Cam3 = Make("Cam3", active: false);
            cameras.Cam4 = Make("Cam4", active: false);
        }

        static void LevelSelection()
        {
            var map = Make("Map");
            Make("LevelController").AddComponent<LevelController>().Level = map;
            var input = Make("LevelSelectCanvas").AddComponent<LevelSelectCanvasInput>();
            // Ten level buttons tagged "1" to "10", so "click 3" presses Level3; Back, Next and Ok
            // use 11, 12 and 13 with the same handler.
            for (int i = 1; i <= 10; i++)
            {
                // Each level button sits under Map and gets a child named Lock.
                Make("Lock", Button("Level" + i, i.ToString(), input.LevelsSelectionHandler, map));
                // GetField finds only public fields; a name the script lacks gives null and
                // SetValue throws, which ends the build.
                typeof(LevelSelectCanvasInput).GetField("Objective" + i).SetValue(input, Make("Objective" + i, active: false));
            }
            input.listner = Make("Listener");
            input.click = Sound("BtnClick");
            input.btnClick = input.click.gameObject;
            // One AudioSource fills both fields.
            input.levelSelectionBgSound = input.bgSound = Sound("LevelSelectionBgSound");
            input.levelSelectionBgSoundObj = input.bgSound.gameObject;
            input.loading = Make("Loading", active: false);
            Button("Back", "11", input.LevelsSelectionHandler);
            // Next starts inactive, so it can't be clicked until a script activates it.
            input.next = Button("Next", "12", input.LevelsSelectionHandler, active: false);
            input.next.AddComponent<SpriteRenderer>();
            input.next.AddComponent<Invoke>();
            input.LockedMessage = Make("LockedMessage", active: false);
            // Ok lives inside LockedMessage and can be clicked only while that message shows.
            Button("Ok", "13", input.LevelsSelectionHandler, input.LockedMessage);
        }

        static void GamePlay()
        {
            // The player's dog, driven by a joystick knob far above the track, seen by its own camera.
            var joystick = Make("Joystick");
            // With the camera unrotated, a ray starts at the camera plus an offset of up to 8.33
            // across (5 × 800/480) and 5 up or down; to meet the knob's one-unit box straight
            // ahead it must start within 0.5 of (0, 100), that is within about 24 pixels of screen
            // point (400, 240). At y = 100 the knob is far from every collider on the track.
            var stickCamera = Make("JoystickCamera").At(0, 100, -10);
            stickCamera.AddComponent<Camera>();
            // The background has no collider, so a ray can hit only the knob.
            var stickBg = Make("RightJoystickBG", joystick).At(0, 100, 1);
            stickBg.AddComponent<SpriteRenderer>();
            var knob = Make("RightJoystick", joystick).At(0, 100, 0);
            knob.AddComponent<SpriteRenderer>();
            knob.AddComponent<BoxCollider>();
            knob.AddComponent<JoyStick>().cameraObject = stickCamera;
            var dog = Make("PlayerDog", tag: "Player");
            dog.AddComponent<Animation>();
            var movement = dog.AddComponent<JoyStickObjectMovementScript>();
            movement.moveJoystickObject = knob;
            movement.jumpSpeed = 6;

            var play = Make("GamePlayController").AddComponent<GamePlayController>();
            play.joyStick1 = movement;
            play.joysticky = joystick;
            play.pause = Button("PauseButton", "Pause", play.ButtonController);
            play.jump = Button("JumpButton", "Jump", play.ButtonController);
            // A second listener on the jump button, so one click reaches both GamePlayController
            // and the movement script.
            play.jump.GetComponent<Button>().onClick.AddListener(() => movement.JumbButton_OnClick(play.jump));
            play.cameraBtn = Button("CameraButton", "Camera", play.ButtonController);
            play.pauseLayer = Make("PauseLayer", active: false);
            play.levelCompleteLayer = Make("LevelCompleteLayer", active: false);
            play.gameOverLayer = Make("GameOverLayer", active: false);
            // Each layer has its own Retry and Home with the same tags; because Click takes only
            // active buttons, "click Retry" presses the one in whichever layer is showing.
            foreach (var tag in new[] { "Resume", "Retry", "Home" }) Button(tag, tag, play.ButtonController, play.pauseLayer);
            foreach (var tag in new[] { "Next", "Retry", "Home" }) Button(tag, tag, play.ButtonController, play.levelCompleteLayer);
            foreach (var tag in new[] { "Retry", "Home" }) Button(tag, tag, play.ButtonController, play.gameOverLayer);
            play.FinalCamera = Make("FinalCamera", active: false);
            play.BgSound = Sound("BgSound");
            play.barkSound = Sound("BarkSound");
            play.btnClick = Sound("BtnClick");
            play.btnClickobj = play.btnClick.gameObject;
            play.gameoversound = Sound("GameOverSound");
            var levelCompleteSound = Sound("LevelCompleteSound");
            // The level-complete sound is handed over as its object, which starts inactive.
            play.levelCompleteSound = levelCompleteSound.gameObject;
            play.levelCompleteSound.SetActive(false);
            Sound("PoliceChaseSound");
            Make("FireButton");

            // The level roots, each with its start points.
            var levels = Make("GameAndLevelController").AddComponent<GameAndLevelController>();
            levels.listner = Make("Listener");
            // Index 0 to 9 holds Level1 to Level10.
            levels.Levels = new GameObject[10];
            for (int i = 0; i < 10; i++)
            {
                levels.Levels[i] = Make("Level" + (i + 1), active: false);
                // Each level's starts sit at x = its index, e.g. Level3 at (2, 0, -3) with its
                // police car at (2, 0, -30); as children of an inactive level they stay inactive
                // until that level is.
                Make("PlayerStart", levels.Levels[i]).At(i, 0, -3);
                Make("PoliceCar", levels.Levels[i]).At(i, 0, -30);
            }
            Make("Civilian_Father");
            Make("DestinationPoint");
            var policeCar = Make("Police_Audi_Car");
            // The wheel is a child transform of the car.
            policeCar.AddComponent<WheelsRpm>().wheel = Make("Wheel", policeCar).transform;

            // The race: six dogs on lanes beside the player, the finish at z = 60 and the podium.
            var race = Make("RaceStartController").AddComponent<RaceStartController>();
            race.Clock = Make("Clock");
            race.Clock.AddComponent<Text>();
            race.Clock.AddComponent<TimeCounter>();
            race.JoystickBg = stickBg;
            race.Joystickpoint = knob;
            // Lanes and speeds pair by index: Dog1 runs at x = 3 with speed 12, Dog6 at x = -9
            // with 3.4; x = 0 is left to the player.
            float[] lanes = { 3, -3, 6, -6, 9, -9 }, speeds = { 12, 8, 6, 4.8f, 4, 3.4f };
            Action<GameObject>[] reached = { d => d.AddComponent<Dog1Reached>(), d => d.AddComponent<Dog2Reached>(),
                d => d.AddComponent<Dog3Reached>(), d => d.AddComponent<Dog4Reached>(), d => d.AddComponent<Dog5Reached>(),
                d => d.AddComponent<Dog6Reached>() };
            for (int i = 0; i < 6; i++)
            {
                var racer = Make("Dog" + (i + 1), tag: "Dog" + (i + 1)).At(lanes[i], 0, 0);
                racer.AddComponent<BoxCollider>();
                // Animation and hoMove start disabled, and Engine calls Start and Update only on
                // enabled behaviours, so the dogs stand still until a script enables them.
                racer.AddComponent<Animation>().enabled = false;
                var path = racer.AddComponent<hoMove>();
                path.enabled = false;
                path.speed = speeds[i];
                // One waypoint per dog, in its own lane at z = 75, past the finish at z = 60, so
                // every dog passes through the finish box.
                path.waypoints = new[] { Make("Goal", racer).At(lanes[i], 0, 75).transform };
                // Dog i gets the matching DogNReached script.
                reached[i](racer);
                typeof(RaceStartController).GetField("Dog" + (i + 1)).SetValue(race, racer);
            }
            var finish = Make("Finish").At(0, 0, 60);
            var cross = finish.AddComponent<DogCross>();
            var finishBox = finish.AddComponent<BoxCollider>();
            finishBox.isTrigger = true;
            // The finish trigger spans x from -20 to 20, covering every lane; a dog's unit box
            // starts to overlap it once the dog's centre is within 1 of z = 60.
            finishBox.size = new Vector3(40, 4, 1);
            for (int i = 1; i <= 4; i++)
                typeof(DogCross).GetField("Message" + i).SetValue(cross, Make("Message" + i, active: false));
            cross.FinalCamera = play.FinalCamera;
            Make("P1").At(20, 0, 80);
            Make("P2").At(23, 0, 80);
            Make("P3").At(17, 0, 80);
            var showFinal = Make("FinalDestinationTrigger").At(0, 0, 40);
            // The trigger at z = 40 has the finish box's size; the FinalDestination it refers to
            // sits at the finish and starts hidden.
            showFinal.AddComponent<ShowFinalDestination>().finalDestinationPoint = Make("FinalDestination", active: false).At(0, 0, 60);
            var showFinalBox = showFinal.AddComponent<BoxCollider>();
            showFinalBox.isTrigger = true;
            showFinalBox.size = finishBox.size;

            // The dust object starts inactive.
            Make("DustParticles").AddComponent<DustParticles>().Dust = Make("Dust", active: false);
            var cameras = Make("CameraControll").AddComponent<CameraControll>();
            cameras.came1 = Make("came1");
            // Only came1 starts active, following the player's dog.
            cameras.came1.AddComponent<SimpleSmoothFollow>().target = dog.transform;
            cameras.came2 = Make("came2", active: false);
            cameras.came3 = Make("came3", active: false);
            cameras.came4 = Make("came4", active: false);

            // The rest: the catch, traffic, the time bar and a waypoint animal, away from the track.
            var catchTarget = dog.AddComponent<TargetDetection>();
            catchTarget.levelCompleteLayer = play.levelCompleteLayer;
            catchTarget.pauseButton = play.pause;
            catchTarget.CarTitleControl = joystick;
            catchTarget.BgSound = play.BgSound;
            // The same level-complete sound object that GamePlayController holds.
            catchTarget.levelCompleteObj = play.levelCompleteSound;
            catchTarget.levelcompleteSound = levelCompleteSound;
            catchTarget.PanimationSound = Sound("PoliceSirenSound");
            catchTarget.PanimationSoundObj = catchTarget.PanimationSound.gameObject;
            // The target car is a trigger tagged Target, 12 units behind the start.
            var car = Make("TargetCar", tag: "Target").At(0, 0, -12);
            car.AddComponent<BoxCollider>().isTrigger = true;
            car.AddComponent<Rigidbody>();
            // PoliceLights starts inactive under an active PoliceAnimation root.
            Make("PoliceLights", Make("PoliceAnimation"), active: false);

            // Traffic runs at x = 200, away from the track, between three targets that with its
            // start form a 40 by 40 square.
            var traffic = Make("TrafficCar").At(200, 0, 0);
            traffic.AddComponent<NavMeshAgent>();
            var trafficMovement = traffic.AddComponent<TrafficMovement>();
            trafficMovement.Source = traffic;
            trafficMovement.target = new[] { Make("TrafficA").At(200, 0, 40).transform,
                Make("TrafficB").At(240, 0, 40).transform, Make("TrafficC").At(240, 0, 0).transform };

            var timer = Make("Timer");
            var timeHandler = timer.AddComponent<TimeHandler>();
            timeHandler.timeBar = Make("TimeBar", timer);
            timeHandler.TimerMinutesText = Make("TimeText", timer).AddComponent<Text>();
            timeHandler.totalTime = 1;
            timeHandler.totalTime1 = 90;
            // One Timer object is shared by GamePlayController and TargetDetection.
            play.timer = catchTarget.timer = timer;

            // The path first: PathWay's Start gathers the nodes that Way_Points' Start reads.
            var wolfPath = Make("WolfPath").AddComponent<PathWay>();
            // The path is marked circular.
            wolfPath.isCircular = true;
            var wolf = Make("Wolf").At(-200, 0, 0);
            wolf.AddComponent<Animation>();
            var walk = wolf.AddComponent<Way_Points>();
            walk.path = wolfPath;
            walk.speed = 4;
            walk.turnSpeed = 5;
            walk.isCustomStart = true;
            // Node1 is 20 ahead of the wolf; with Node2 and Node3 the nodes and the wolf's start
            // form a 20 by 20 square at x from -200 to -180.
            walk.objectToMoveTowards = Make("Node1", wolfPath.gameObject).At(-200, 0, 20).transform;
            Make("Node2", wolfPath.gameObject).At(-180, 0, 20);
            Make("Node3", wolfPath.gameObject).At(-180, 0, 0);
        }

        static void Samples()
        {
            Make("MoveSample").AddComponent<MoveSample>();
            Make("RotateSample").At(3, 0, 0).AddComponent<RotateSample>();
            Make("SampleInfo").AddComponent<SampleInfo>();
        }
    }
}
