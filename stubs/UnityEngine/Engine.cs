// Stand-in for the Unity player loop and its services (Application, Time, Input, PlayerPrefs,
// Debug, Screen, GUILayout): runs the frames of a scene built in code, outside the Unity engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The frame loop. Host/ registers the scenes and runs the frames.</summary>
    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<string> sceneNames = new List<string>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static string pendingLoad;
        internal static bool quit;
        internal static int frame;
        internal static double time;

        internal static void AddScene(string name, Action build)
        {
            sceneNames.Add(name);
            builders[name] = build;
        }

        /// <summary>Awake, Start, triggers, UI click, Update, coroutines, LateUpdate, OnGUI, destroys, load.
        /// True when it ended with a level load.</summary>
        internal static bool RunFrame(float seconds)
        {
            frame++;
            Input.BeginFrame();
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            foreach (var b in Live<Behaviour>().Where(b => !b.awoken))
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            foreach (var b in Live<Behaviour>().Where(b => b.awoken && !b.started && b.enabled))
            {
                b.started = true;
                Send(b, "Start");
            }
            Physics.CheckTriggers();
            if (Input.button && Input.button.gameObject.activeInHierarchy)
            {
                try
                {
                    Input.button.onClick.Invoke();
                }
                catch (Exception e)
                {
                    Report(e, Input.button.tag + " button");
                }
            }
            Run("Update");
            foreach (var c in coroutines.ToList())
            {
                if (c.done || !c.owner || !c.owner.gameObject.activeInHierarchy) c.done = true;
                else if (c.Ready) c.Step();
            }
            coroutines.RemoveAll(c => c.done);
            Run("LateUpdate");
            GUILayout.drawn.Clear();
            Run("OnGUI");
            foreach (var o in destroyQueue.ToList()) Remove(o);
            destroyQueue.Clear();
            if (pendingLoad == null) return false;
            Load();
            return true;
        }

        static void Run(string message)
        {
            foreach (var b in Live<Behaviour>())
                if (b.started && b.enabled && b && b.gameObject.activeInHierarchy) Send(b, message);
        }

        /// <summary>The components of that type on the scene's active objects.</summary>
        internal static List<T> Live<T>() where T : Component
        {
            return objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<T>()).ToList();
        }

        /// <summary>Calls the named message on the behaviour, whatever its access.</summary>
        internal static void Send(Behaviour b, string message, params object[] args)
        {
            var key = (b.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
            {
                var types = args.Length == 0 ? Type.EmptyTypes : new[] { typeof(Collider) };
                messages[key] = method = b.GetType().GetMethod(message,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, types, null);
            }
            try
            {
                method?.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException, b.GetType().Name + "." + message);
            }
        }

        internal static void Report(Exception e, string where)
        {
            Debug.Print($"{e.GetType().Name}: {e.Message} (in {where})");
        }

        static void Remove(Object o)
        {
            if (o is GameObject go)
            {
                foreach (var child in go.transform.children.ToList()) Remove(child.gameObject);
                go.transform.parent = null;
                go.components.ForEach(c => c.destroyed = true);
                objects.Remove(go);
            }
            else if (o is Component c && !(c is Transform))
            {
                c.gameObject.components.Remove(c);
            }
            else return;
            o.destroyed = true;
        }

        internal static void Load()
        {
            string name = pendingLoad;
            pendingLoad = null;
            if (!builders.ContainsKey(name))
            {
                Debug.Print("Level '" + name + "' couldn't be loaded");
                return;
            }
            foreach (var o in objects.ToList()) Remove(o);
            coroutines.Clear();
            Physics.touching.Clear();
            Application.loadedLevel = sceneNames.IndexOf(name);
            Console.WriteLine("Loaded level " + name);
            builders[name]();
        }
    }

    public static class Application
    {
        /// <summary>A desktop player; a test may set Android for the touch path.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(string name)
        {
            Engine.pendingLoad = name;
        }

        public static void LoadLevel(int index)
        {
            Engine.pendingLoad = Engine.sceneNames[index];
        }

        /// <summary>
        /// Unity closes the player; here only a flag is raised for the host's loop, and the current
        /// frame runs to its end.
        /// </summary>
        public static void Quit()
        {
            Engine.quit = true;
        }

        /// <summary>No browser here: prints the address.</summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
        /// <summary>Scaled time so far.</summary>
        public static float fixedTime => (float)Engine.time;
    }

    public enum KeyCode { Space, Escape }

    public enum TouchPhase { Began, Moved, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; internal set; }
        public Vector2 position { get; internal set; }
        public TouchPhase phase { get; internal set; }
    }

    /// <summary>Host/ sets the input of the next frame; keys and clicks last one frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), nextKeys = new HashSet<KeyCode>();
        static TouchPhase? mouse, nextMouse;
        static Vector3 nextPosition;
        static bool held;
        internal static string guiClick, nextGuiClick;
        internal static UI.Button button, nextButton;

        public static Vector3 mousePosition { get; private set; }

        internal static void SetKey(KeyCode key)
        {
            nextKeys.Add(key);
        }

        /// <summary>Began presses the left button (or a finger), Moved drags it, Ended releases it.</summary>
        internal static void SetMouse(TouchPhase phase, Vector2 at)
        {
            nextMouse = phase;
            nextPosition = at;
        }

        /// <summary>A UI button, pressed before the Updates of the next frame.</summary>
        internal static void Click(UI.Button pressed)
        {
            nextButton = pressed;
        }

        internal static void ClickGui(string text)
        {
            nextGuiClick = text;
        }

        internal static void BeginFrame()
        {
            keys.Clear();
            keys.UnionWith(nextKeys);
            nextKeys.Clear();
            guiClick = nextGuiClick;
            nextGuiClick = null;
            button = nextButton;
            nextButton = null;
            mouse = nextMouse;
            nextMouse = null;
            if (mouse == null) return;
            mousePosition = nextPosition;
            held = mouse != TouchPhase.Ended;
        }

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// Only Jump, read from Space, is known; any other name gives false, where Unity throws for
        /// a button not set up in its input settings.
        /// </summary>
        public static bool GetButtonDown(string button) => button == "Jump" && keys.Contains(KeyCode.Space);
        public static bool GetMouseButtonDown(int button) => button == 0 && mouse == TouchPhase.Began;
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouse == TouchPhase.Ended;

        static bool touchScreen => Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;

        public static int touchCount => touchScreen && mouse != null ? 1 : 0;

        /// <summary>
        /// Any index gives the one touch, with fingerId equal to that index; Unity throws for an
        /// index at or past touchCount.
        /// </summary>
        public static Touch GetTouch(int index)
        {
            return new Touch { fingerId = index, position = mousePosition, phase = mouse.Value };
        }
    }

    /// <summary>Ints in a plain file beside the program, read on first use.</summary>
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, int> saved;

        static Dictionary<string, int> values
        {
            get
            {
                if (saved != null) return saved;
                saved = new Dictionary<string, int>();
                if (File.Exists(file))
                    foreach (var line in File.ReadAllLines(file).Select(l => l.Split('\t')))
                        saved[line[0]] = int.Parse(line[1]);
                return saved;
            }
        }

        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
        public static bool HasKey(string key) => values.ContainsKey(key);

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        /// <summary>
        /// Unity also writes prefs when the application quits; here nothing reaches the file unless
        /// Save is called.
        /// </summary>
        public static void Save()
        {
            File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Debug
    {
        static string last;

        public static void Log(object message)
        {
            Print(message?.ToString() ?? "Null");
        }

        /// <summary>No renderer here, so nothing is drawn.</summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }

        /// <summary>A line equal to the one just before is not printed again.</summary>
        internal static void Print(string line)
        {
            if (line == last) return;
            last = line;
            Console.WriteLine(line);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 800 by 480, where Unity reports the real window or display size.
        /// </summary>
        public static int width => 800;
        public static int height => 480;
    }

    /// <summary>No renderer: the texts drawn in the last frame are kept for the host to list.</summary>
    public static class GUILayout
    {
        internal static readonly List<string> drawn = new List<string>();
        static int rowStart = -1;

        public static void Label(string text)
        {
            drawn.Add(text);
        }

        /// <summary>True in the frame after the host clicks a button of this text.</summary>
        public static bool Button(string text)
        {
            drawn.Add("[" + text + "]");
            return text == Input.guiClick;
        }

        /// <summary>The texts of a horizontal group are listed on one line.</summary>
        public static void BeginHorizontal()
        {
            rowStart = drawn.Count;
        }

        public static void EndHorizontal()
        {
            if (rowStart < 0) return;
            string row = string.Join("  ", drawn.Skip(rowStart));
            drawn.RemoveRange(rowStart, drawn.Count - rowStart);
            drawn.Add(row);
            rowStart = -1;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
