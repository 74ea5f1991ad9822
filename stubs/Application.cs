// Stand-in for Unity's Application, PlayerPrefs and Input: scene loads at the end of the frame,
// saves kept in memory, and input that a host presses between frames.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get { return Engine.scenes[loadedLevel]; } }
        /// <summary>Set by Quit, for the host to read.</summary>
        public static bool quitRequested;
        /// <summary>The last URL given to OpenURL, for the host to read.</summary>
        public static string openedURL;

        /// <summary>Replaces the scene at the end of the frame.</summary>
        public static void LoadLevel(int index) { Engine.pendingLevel = index; }
        public static void LoadLevel(string name) { LoadLevel(System.Array.IndexOf(Engine.scenes, name)); }
        public static void LoadLevelAsync(string name) { LoadLevel(name); }
        public static void Quit() { quitRequested = true; }
        public static void OpenURL(string url) { openedURL = url; }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) { return ints.TryGetValue(key, out var v) ? v : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    /// <summary>A press or release made by the host counts in the next frame only.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool mouseDown, mouseUp;
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();

        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

        public static void PressMouse() { mouseDown = true; }
        public static void ReleaseMouse() { mouseUp = true; }
        public static void PressKey(KeyCode key) { keysDown.Add(key); }
        public static void ReleaseKey(KeyCode key) { keysUp.Add(key); }

        internal static void Clear() { mouseDown = mouseUp = false; keysDown.Clear(); keysUp.Clear(); }
    }
}
