// Plain stand-in for Unity (not Unity's code): the engine's frame loop, coroutines and contacts,
// and the calls through which a host (here the example) drives them as Unity's player would.
// See README.md and the stand-in page beside the project.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60;

        /// <summary>Scene names by build index, and who builds a scene's objects.</summary>
        public static string[] BuildList = new string[0];
        public static Action<string> BuildScene;
        /// <summary>Where the game's prints, sounds, links and scene loads go.</summary>
        public static TextWriter Output = Console.Out;
        /// <summary>What the last GUI pass drew.</summary>
        public static readonly List<Drawing> Drawn = new List<Drawing>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static int? levelToLoad;
        internal static Vector3 mouse;
        internal static bool pressed, released, clickUnused;

        static double clock;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double due;
        }

        /// <summary>Every object of the scene, active or not, in the order they were made.</summary>
        public static IEnumerable<GameObject> Objects { get { return objects; } }
        public static IDictionary<string, int> Prefs { get { return PlayerPrefs.values; } }
        internal static Vector2 ClickPoint { get { return new Vector2(mouse.x, Screen.height - mouse.y); } }

        internal static IEnumerable<GameObject> Live() { return objects.Where(o => o.active && !o.destroyed); }

        /// <summary>A fresh run: no scene, no saved prefs, time and sound as at start.</summary>
        public static void Reset(TextWriter output, string[] buildList, Action<string> buildScene)
        {
            Output = output;
            BuildList = buildList;
            BuildScene = buildScene;
            Clear();
            PlayerPrefs.values.Clear();
            Time.timeScale = 1;
            AudioListener.volume = 1;
            mouse = Vector3.zero;
            clock = 0;
        }

        static void Clear()
        {
            foreach (var o in objects) o.destroyed = true;
            objects.Clear();
            doomed.Clear();
            routines.Clear();
            started.Clear();
            Drawn.Clear();
            levelToLoad = null;
        }

        public static void LoadScene(int index)
        {
            Clear();
            Application.loadedLevel = index;
            Print("scene " + BuildList[index]);
            BuildScene(BuildList[index]);
        }

        /// <summary>A blank object outside the scene, as a prefab asset is.</summary>
        public static GameObject Prefab(string name) { return new GameObject(name, false); }

        public static void Frame() { Frame(mouse, false, false, false); }

        /// <summary>One frame of 1/60 s with this frame's input; a click also makes a GUI click.</summary>
        public static void Frame(Vector3 mousePosition, bool press, bool release, bool click)
        {
            mouse = mousePosition;
            pressed = press;
            released = release;
            clock += Time.deltaTime;
            foreach (var b in Behaviours())
                if (started.Add(b)) Call(b, "Start");
            if (Time.timeScale > 0)
            {
                foreach (var b in Behaviours()) Call(b, "FixedUpdate");
                foreach (var body in Live().Select(o => o.rigidbody).Where(r => r != null).ToList()) body.Step(Time.deltaTime);
            }
            var camera = Camera.main;
            if (camera != null)
            {
                var point = camera.ScreenToWorldPoint(mouse);
                foreach (var b in Behaviours())
                    if (b.collider != null && Math.Abs(point.x - b.transform.position.x) <= 0.5f && Math.Abs(point.y - b.transform.position.y) <= 0.5f)
                        Call(b, "OnMouseOver");
            }
            foreach (var b in Behaviours()) Call(b, "Update");
            foreach (var r in routines.ToList())
            {
                if (!r.owner.gameObject.active || r.owner.gameObject.destroyed) routines.Remove(r);
                else if (clock >= r.due) Resume(r);
            }
            if (click) GuiPass(true);
            GuiPass(false);
            foreach (var o in doomed)
            {
                o.destroyed = true;
                objects.Remove(o as GameObject);
            }
            doomed.Clear();
            pressed = released = false;
            if (levelToLoad != null) LoadScene(levelToLoad.Value);
        }

        /// <summary>A contact that Unity's physics would report between the two objects.</summary>
        public static void Contact(GameObject a, GameObject b)
        {
            Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
            if ((ca != null && ca.isTrigger) || (cb != null && cb.isTrigger))
            {
                Send(a, "OnTriggerEnter", cb);
                Send(b, "OnTriggerEnter", ca);
                return;
            }
            if (a.rigidbody != null && b.rigidbody == null) a.rigidbody.Rest();
            if (b.rigidbody != null && a.rigidbody == null) b.rigidbody.Rest();
            Send(a, "OnCollisionEnter", new Collision(b));
            Send(b, "OnCollisionEnter", new Collision(a));
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Resume(routine);
        }

        internal static void Print(string line) { Output.WriteLine(line); }

        static void Resume(Routine r)
        {
            if (!r.body.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            var wait = r.body.Current as WaitForSeconds;
            r.due = clock + (wait == null ? 0 : wait.seconds);
        }

        static void GuiPass(bool click)
        {
            clickUnused = click;
            Drawn.Clear();
            foreach (var b in Behaviours())
            {
                GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
                Call(b, "OnGUI");
            }
            clickUnused = false;
        }

        static List<MonoBehaviour> Behaviours() { return Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList(); }

        static void Send(GameObject target, string message, object argument)
        {
            foreach (var b in target.components.OfType<MonoBehaviour>().ToList()) Call(b, message, argument);
        }

        /// <summary>Calls the script's method of that name, if it has one and its object is live and active.</summary>
        static void Call(MonoBehaviour b, string name, params object[] args)
        {
            if (!b.gameObject.active || b.gameObject.destroyed) return;
            var key = b.GetType().FullName + "." + name;
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
                methods[key] = method = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try { method.Invoke(b, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }
    }
}
