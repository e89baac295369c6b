// Stand-in for the engine's small static services: Time, Debug, Application, Screen, SystemInfo and
// the attributes that scripts put on their fields.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    public static class Time
    {
        public static float deltaTime
        {
            // Always the fixed frame step, where Unity measures the time the last frame took.
            get { return Engine.FrameStep; }
        }

        public static float realtimeSinceStartup
        {
            // Game time advanced by whole frames, not wall-clock time since startup as in Unity.
            get { return Engine.GameTime; }
        }
    }

    public static class Debug
    {
        /// <summary>The program runs as a release build.</summary>
        public static bool isDebugBuild
        {
            get { return false; }
        }

        public static void Log(object _message)
        {
            Engine.Log.WriteLine(_message);
        }

        public static void LogWarning(object _message)
        {
            Engine.Log.WriteLine("Warning: " + _message);
        }

        public static void LogError(object _message)
        {
            Engine.Log.WriteLine("Error: " + _message);
        }

        public static void LogException(Exception _exception)
        {
            Engine.Log.WriteLine("Exception: " + _exception);
        }
    }

    public enum ThreadPriority
    {
        Low = 0,
        BelowNormal = 1,
        Normal = 2,
        High = 4,
    }

    public static class Application
    {
        public static ThreadPriority backgroundLoadingPriority = ThreadPriority.BelowNormal;

        private static string _version;

        /// <summary>The bundle version of the player settings, data/ProjectSettings.txt.</summary>
        public static string version
        {
            get
            {
                if (_version == null)
                {
                    foreach (string _line in System.IO.File.ReadAllLines(System.IO.Path.Combine(Engine.DataPath, "ProjectSettings.txt")))
                    {
                        if (_line.StartsWith("bundleVersion="))
                            _version = _line.Substring("bundleVersion=".Length).Trim();
                    }
                }
                return _version;
            }
        }

        public static string persistentDataPath
        {
            get { return Engine.PersistentDataPath; }
        }

        public static string streamingAssetsPath
        {
            get { return System.IO.Path.Combine(Engine.DataPath, "StreamingAssets"); }
        }

        public static void Quit()
        {
            // Only sets a flag for the host to read, where Unity's Application.Quit ends the
            // player.
            Engine.QuitRequested = true;
        }

        public static void OpenURL(string _url)
        {
            // Only records the URL; nothing is opened.
            Engine.OpenedUrls.Add(_url);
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

    /// <summary>Answers as the Android device that the scripts were written for, unless a test sets another.</summary>
    public static class SystemInfo
    {
        public static string operatingSystem = "Android OS 10 / API-29 (QKQ1.190910.002)";
    }
}
