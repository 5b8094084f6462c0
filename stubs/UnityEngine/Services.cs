// Plain stand-in for Unity (not Unity's code): the engine's services and immediate-mode GUI, with
// only the members that the game's scripts call. See README.md.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
    }

    public static class Screen
    {
        public static int width = 1024;
        public static int height = 768;
    }

    public static class Input
    {
        /// <summary>In pixels from the bottom left.</summary>
        public static Vector3 mousePosition { get { return Engine.mouse; } }

        /// <summary>True in the one frame the press happened.</summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.pressed; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.released; }

        /// <summary>A desktop player: no touch screen.</summary>
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int index) { return new Touch { position = Engine.mouse }; }
    }

    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static int loadedLevel { get; internal set; }

        /// <summary>The load happens at the end of the frame.</summary>
        public static void LoadLevel(string name) { LoadLevel(Array.IndexOf(Engine.BuildList, name)); }
        public static void LoadLevel(int index) { Engine.levelToLoad = index; }

        public static void OpenURL(string url) { Engine.Print("open " + url); }
    }

    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value) { values[key] = value; }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(Convert.ToString(message, System.Globalization.CultureInfo.InvariantCulture)); }

        /// <summary>Draws nothing: there is no renderer.</summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public class GUIStyle
    {
        public static GUIStyle none { get { return new GUIStyle(); } }
    }

    public class GUIContent
    {
        public static GUIContent none { get { return new GUIContent(); } }
    }

    /// <summary>What one GUI call drew: its kind, its texture's name or its text, and its rect.</summary>
    public struct Drawing
    {
        public string kind, what;
        public Rect rect;

        public override string ToString() { return kind + " " + what + " " + rect; }
    }

    public static class GUI
    {
        /// <summary>Scales the scripts' 1024x768 layout to the screen.</summary>
        public static Matrix4x4 matrix;

        /// <summary>True when this pass's event is an unused click inside the rect; that uses it.</summary>
        public static bool Button(Rect rect, Texture image, GUIStyle style) { return Button(rect, image == null ? null : image.name); }
        public static bool Button(Rect rect, GUIContent content, GUIStyle style) { return Button(rect, (string)null); }
        public static bool Button(Rect rect, string text, GUIStyle style) { return Button(rect, text == "" ? null : text); }

        static bool Button(Rect rect, string what)
        {
            if (what != null) Record("button", what, rect);
            if (!Engine.clickUnused || !rect.Contains(matrix.Inverse(Engine.ClickPoint))) return false;
            Engine.clickUnused = false;
            return true;
        }

        public static void DrawTexture(Rect rect, Texture image) { Record("draw", image.name, rect); }
        public static void DrawTexture(Rect rect, Texture image, ScaleMode mode) { Record("draw", image.name, rect); }

        public static void Label(Rect rect, string text, GUIStyle style) { Record("label", text, rect); }

        static void Record(string kind, string what, Rect rect) { Engine.Drawn.Add(new Drawing { kind = kind, what = what, rect = rect }); }
    }
}
