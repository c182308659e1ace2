// Stand-in for Unity's Application, Time, Screen and PlayerPrefs: only the members that the game's
// scripts call, and a few of the stand-in's own for the host (loadedLevelName is set by it,
// authorizationRefused refuses the camera, hasQuit tells that the game quit). The player answers
// the camera prompt in the frame in which it is asked, after Update.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum UserAuthorization
    {
        WebCam = 1
    }

    public static class Application
    {
        public static string loadedLevelName = "";
        public static bool authorizationRefused;
        public static bool hasQuit;

        internal static bool authorized;
        static AsyncOperation request;

        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode)
        {
            request = new AsyncOperation ();
            return request;
        }

        internal static void Answer()
        {
            if (request != null)
            {
                authorized = !authorizationRefused;
                request.isDone = true;
                request = null;
            }
        }

        public static bool HasUserAuthorization(UserAuthorization mode)
        {
            return authorized;
        }

        public static void OpenURL(string url)
        {
            Engine.Print ("opens URL: " + url);
        }

        public static void Quit()
        {
            hasQuit = true;
            Engine.Print ("application quits");
        }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    public static class Time
    {
        static float scale = 1f;

        public static float deltaTime { get; internal set; }

        public static float unscaledDeltaTime { get; internal set; }

        public static float timeScale
        {
            get { return scale; }
            set { Engine.Change (ref scale, value, "time scale: " + value); }
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    /// <summary>
    /// Kept in a file of key=value lines at path, so that saved values survive a restart.
    /// </summary>
    public static class PlayerPrefs
    {
        public static string path = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt");

        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int> ();
                    foreach (string line in File.Exists (path) ? File.ReadAllLines (path) : new string[0])
                    {
                        string[] pair = line.Split ('=');
                        values [pair [0]] = int.Parse (pair [1]);
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return Values.TryGetValue (key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values [key] = value;
        }

        public static void Save()
        {
            List<string> lines = new List<string> ();
            foreach (KeyValuePair<string, int> pair in Values)
            {
                lines.Add (pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines (path, lines);
        }

        internal static void Reload()
        {
            values = null;
        }
    }
}
