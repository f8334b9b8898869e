/*
 * Runs the game as a console program: Main fixes the culture, starts a scene and hands each typed
 * line to Game.Do until a quit command, Application.Quit or the end of input, then writes
 * PlayerPrefs to disk. Game alone drives the engine: Start builds a scene and runs one frame, and
 * Do turns a command into input for the next frame and then runs a frame, or two when a level was
 * loaded. Input set by a command is taken up by Input.BeginFrame at the start of the following
 * frame, so a command has no effect until a frame runs.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static class Program
    {
        /// <summary>Loads NewMainMenu, or the scene named as the argument, and plays typed commands.</summary>
        public static void Main(string[] args)
        {
            // With the invariant culture, float.TryParse reads "0.5" and vectors print with a dot,
            // whatever the machine's locale.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Game.Start(args.Length > 0 ? args[0] : "NewMainMenu");
            string line;
            // ReadLine gives null at the end of input, which ends the loop as quit does.
            while (!Game.Stopped && (line = Console.ReadLine()) != null)
                Game.Do(line);
            // PlayerPrefs keep their values in memory, so this write is what carries them to the
            // next run.
            PlayerPrefs.Save();
        }
    }

    /// <summary>The player's part: loads scenes, feeds input and runs frames of 1/30 s.</summary>
    public static class Game
    {
        /// <summary>
        /// Each frame advances 1/30 s before timeScale; "wait 1" therefore runs 30 frames.
        /// </summary>
        const float Frame = 1f / 30;
        static bool stopped;

        /// <summary>
        /// Engine.quit is raised by Application.Quit from inside the game.
        /// </summary>
        public static bool Stopped => stopped || Engine.quit;

        public static void Start(string scene)
        {
            // Scenes are registered once, so sceneNames, which LoadLevel(int) indexes, never gets
            // a name twice.
            if (Engine.sceneNames.Count == 0) Scenes.Register();
            // Clears what an earlier run may have left: a quit flag, or a timeScale of 0 that
            // would make every deltaTime 0.
            stopped = Engine.quit = false;
            Time.timeScale = 1;
            // A desktop platform keeps Input.touchCount at 0, so scripts read the mouse.
            Application.platform = RuntimePlatform.LinuxPlayer;
            Input.SetMouse(TouchPhase.Ended, default); // a new start begins with the mouse button up
            // LoadLevel only records the name; Engine.Load builds the scene now, and the frame
            // after it gives the new objects Awake and Start.
            Application.LoadLevel(scene);
            Engine.Load();
            Engine.RunFrame(Frame);
        }

        public static void Do(string command)
        {
            // RemoveEmptyEntries drops extra spaces; an empty or all-space line gives no words, so
            // FirstOrDefault returns null.
            string[] word = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // The rest is joined back, so "wait 0.5" gives "0.5" and a tag with spaces stays
            // whole.
            string arg = word.Length > 1 ? string.Join(" ", word.Skip(1)) : null;
            switch (word.FirstOrDefault())
            {
                case null:
                    return;
                case "click" when arg != null:
                    Click(arg);
                    break;
                // Enum.TryParse is case-sensitive here: "key Escape" works, "key escape" falls to
                // the help line.
                case "key" when Enum.TryParse(arg, out KeyCode key):
                    Input.SetKey(key);
                    break;
                // Point needs exactly two numbers after the word, so "press 10" shows the help
                // line.
                case "press" when Point(word, out var at):
                    Input.SetMouse(TouchPhase.Began, at);
                    break;
                case "drag" when Point(word, out var at):
                    Input.SetMouse(TouchPhase.Moved, at);
                    break;
                case "release" when Point(word, out var at):
                    Input.SetMouse(TouchPhase.Ended, at);
                    break;
                // Rounds to whole frames with at least one: 0.5 s gives 15, 0.01 s gives 1. Stops
                // early if the game quits, and returns without the extra frame below.
                case "wait" when float.TryParse(arg, out float seconds):
                    for (int i = Math.Max(1, (int)Math.Round(seconds / Frame)); i > 0 && !Stopped; i--)
                        Engine.RunFrame(Frame);
                    return;
                case "show":
                    Show();
                    return;
                case "quit":
                    stopped = true;
                    return;
                // Also reached when a known word's argument fails its check, as in "click" alone.
                default:
                    Console.WriteLine("commands: click X, key NAME, press X Y, drag X Y, release X Y, wait SECONDS, show, quit");
                    return;
            }
            // A scene just loaded gets its Awake and Start before the next command.
            if (Engine.RunFrame(Frame)) Engine.RunFrame(Frame);
        }

        static bool Point(string[] word, out Vector2 at)
        {
            at = default;
            if (word.Length != 3 || !float.TryParse(word[1], out float x) || !float.TryParse(word[2], out float y)) return false;
            at = new Vector2(x, y);
            return true;
        }

        /// <summary>The active UI button of that tag, else the GUI button of that text.</summary>
        static void Click(string name)
        {
            // Matches by tag, not name, and only on objects active in the hierarchy; "click 12"
            // finds the Next button of LevelSelection. With several matches the first in
            // Engine.objects wins.
            var button = Engine.objects.Where(o => o.activeInHierarchy && o.tag == name)
                .Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null);
            // The GUI fallback looks for "[name]" in last frame's OnGUI texts, the form
            // GUILayout.Button records; a joined horizontal row still contains it.
            if (button != null) Input.Click(button);
            else if (GUILayout.drawn.Any(t => t.Contains("[" + name + "]"))) Input.ClickGui(name);
            else Console.WriteLine("No active button " + name);
        }

        static void Show()
        {
            // Only roots are started here; children are printed by the recursion.
            foreach (var o in Engine.objects.Where(o => o.transform.parent == null)) Show(o.transform, "");
            foreach (var text in GUILayout.drawn) Console.WriteLine("GUI: " + text);
        }

        /// <summary>An active object: name, position, a Text's text, the clip its Animation plays,
        /// a rotation other than the identity, a scale other than 1, a disabled Renderer, a playing AudioSource.</summary>
        static void Show(Transform t, string indent)
        {
            // Returning on an inactive object hides its whole subtree.
            if (!t.gameObject.activeSelf) return;
            string line = indent + t.name + " " + t.position;
            var text = t.GetComponent<Text>();
            if (text != null) line += " \"" + text.text + "\"";
            var animation = t.GetComponent<Animation>();
            if (animation != null && animation.playing != null) line += " playing " + animation.playing;
            // Equals compares exactly, so even tiny float noise shows as a rotation.
            if (!t.rotation.Equals(Quaternion.identity)) line += " rotation " + t.eulerAngles;
            if (!t.localScale.Equals(new Vector3(1, 1, 1))) line += " scale " + t.localScale;
            var renderer = t.GetComponent<Renderer>();
            if (renderer != null && !renderer.enabled) line += " hidden";
            var sound = t.GetComponent<AudioSource>();
            if (sound != null && sound.isPlaying) line += " sound";
            Console.WriteLine(line);
            foreach (var child in t.children) Show(child, indent + "  ");
        }
    }
}
