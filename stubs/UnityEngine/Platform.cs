// Stand-in for the Unity engine's frame loop and platform services: the frame a host runs
// (Engine.Frame), input set by the host, time, logging, the application, URL escaping, the save
// store (PlayerPrefs, kept in a file the host names) and the social platform (it only prints).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();

        // One engine frame: every Start due, then gravity on free bodies, then every Update, then
        // the one-frame input ends.
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            var scripts = objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (var script in scripts.Where(s => !s.started && Runs(s)))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (var body in objects.ToArray().Where(o => o.activeInHierarchy).Select(o => o.rigidbody))
            {
                if (body == null || !body.useGravity || body.isKinematic) continue;
                body.velocity.y -= 9.81f * deltaTime;
                body.transform.position = body.transform.position + body.velocity * deltaTime;
            }
            foreach (var script in scripts.Where(s => s.started && Runs(s))) script.Call("Update");
            Input.EndFrame();
        }

        private static bool Runs(MonoBehaviour script)
        {
            return script.enabled && !script.destroyed && script.gameObject.activeInHierarchy;
        }
    }

    public enum KeyCode { None, Escape }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    // Set by the host; button 0 only.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld, mouseDown, mouseUp;
        public static KeyCode keyDown;
        public static Touch[] touches = new Touch[0];

        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
        /// <summary>
        /// Only one key can be down per frame here, unlike Unity, where GetKeyDown answers for each
        /// key separately.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return key == keyDown; }

        internal static void EndFrame()
        {
            mouseDown = mouseUp = false;
            keyDown = KeyCode.None;
            touches = touches.Where(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
                .Select(t => new Touch { position = t.position, phase = TouchPhase.Stationary }).ToArray();
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static bool quitRequested;

        /// <summary>
        /// Only logs the address, where Unity's Application.OpenURL opens it; Quit only sets
        /// quitRequested for the host to read, where Unity's closes the player.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("open URL: " + url); }
        public static void Quit() { quitRequested = true; }
    }

    public static class WWW
    {
        public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, int> values = new Dictionary<string, int>();
        private static string file;

        // Host side: the save file for this run, read back if it exists.
        public static void Open(string path)
        {
            file = path;
            values = File.Exists(path)
                ? File.ReadAllLines(path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                : new Dictionary<string, int>();
        }

        public static int GetInt(string key) { int v; return values.TryGetValue(key, out v) ? v : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }

        public static void Save()
        {
            if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public static class Social
    {
        public class LocalUser
        {
            /// <summary>
            /// Never calls the callback, where Unity reports success or failure through it;
            /// ReportProgress and ReportScore below likewise ignore their callbacks.
            /// </summary>
            public void Authenticate(Action<bool> callback) { Debug.Log("social: sign-in requested"); }
        }

        public static LocalUser localUser = new LocalUser();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Debug.Log("social: achievement " + achievementID + " at " + progress);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log("social: score " + score + " to " + board);
        }

        public static void ShowAchievementsUI() { Debug.Log("social: achievements shown"); }
        public static void ShowLeaderboardUI() { Debug.Log("social: leaderboards shown"); }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute
    {
    }
}
