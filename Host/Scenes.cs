using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>Builds each scene in code with the objects its scripts use (../shared/scenes.md).</summary>
    public static class Scenes
    {
        public static void Register()
        {
            Engine.AddScene("NewMainMenu", NewMainMenu);
            Engine.AddScene("LevelSelection", LevelSelection);
            Engine.AddScene("GamePlay", GamePlay);
            Engine.AddScene("Samples", Samples);
        }

        static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
        {
            var o = new GameObject(name) { tag = tag };
            o.transform.parent = parent?.transform;
            o.SetActive(active);
            return o;
        }

        static GameObject At(this GameObject o, float x, float y, float z)
        {
            o.transform.position = new Vector3(x, y, z);
            return o;
        }

        static GameObject Button(string name, string tag, Action<Button> handler, GameObject parent = null, bool active = true)
        {
            var o = Make(name, parent, active, tag);
            var button = o.AddComponent<Button>();
            button.onClick.AddListener(() => handler(button));
            return o;
        }

        static AudioSource Sound(string name, GameObject parent = null)
        {
            return Make(name, parent).AddComponent<AudioSource>();
        }

        static void NewMainMenu()
        {
            var menu = Make("MainMenu").AddComponent<MainMenuScript>();
            menu.exitLayer = Make("ExitLayer", active: false);
            Button("Yes", "Yes", menu.MenuButtonHandler, menu.exitLayer);
            Button("No", "No", menu.MenuButtonHandler, menu.exitLayer);
            menu.listner = Make("Listener");
            menu.btnClick = Sound("Click");
            menu.click = menu.btnClick.gameObject;
            menu.MainMenuSound = Sound("MainMenuSound");
            menu.MainMenuSoundObj = menu.MainMenuSound.gameObject;
            menu.Rateus = Button("Rateus", "RateUs", menu.MenuButtonHandler);
            menu.MoreApps = Button("MoreApps", "MoreApps", menu.MenuButtonHandler);
            menu.Play = Button("Play", "Play", menu.MenuButtonHandler);
            Button("Sound", "Sound", menu.MenuButtonHandler);
            Button("SoundOff", "SoundOff", menu.MenuButtonHandler);

            var cameras = Make("CameraChange").AddComponent<CameraChange>();
            cameras.Cam1 = Make("Cam1");
            cameras.Cam2 = Make("Cam2", active: false);
            cameras.Cam3 = Make("Cam3", active: false);
            cameras.Cam4 = Make("Cam4", active: false);
        }

        static void LevelSelection()
        {
            var map = Make("Map");
            Make("LevelController").AddComponent<LevelController>().Level = map;
            var input = Make("LevelSelectCanvas").AddComponent<LevelSelectCanvasInput>();
            for (int i = 1; i <= 10; i++)
            {
                Make("Lock", Button("Level" + i, i.ToString(), input.LevelsSelectionHandler, map));
                typeof(LevelSelectCanvasInput).GetField("Objective" + i).SetValue(input, Make("Objective" + i, active: false));
            }
            input.listner = Make("Listener");
            input.click = Sound("BtnClick");
            input.btnClick = input.click.gameObject;
            input.levelSelectionBgSound = input.bgSound = Sound("LevelSelectionBgSound");
            input.levelSelectionBgSoundObj = input.bgSound.gameObject;
            input.loading = Make("Loading", active: false);
            Button("Back", "11", input.LevelsSelectionHandler);
            input.next = Button("Next", "12", input.LevelsSelectionHandler, active: false);
            input.next.AddComponent<SpriteRenderer>();
            input.next.AddComponent<Invoke>();
            input.LockedMessage = Make("LockedMessage", active: false);
            Button("Ok", "13", input.LevelsSelectionHandler, input.LockedMessage);
        }

        static void GamePlay()
        {
        }

        static void Samples()
        {
        }
    }
}
