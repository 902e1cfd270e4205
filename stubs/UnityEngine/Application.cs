// Stand-in for Unity's Application, Time, Input and Debug, with the enums the game reads.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11
    }

    public enum SystemLanguage
    {
        English = 10,
        Japanese = 22
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32
    }

    public static class Application
    {
        /// <summary>The game runs as an Android build.</summary>
        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.Android; }
        }

        public static bool isEditor
        {
            get { return false; }
        }

        /// <summary>Japanese when the LANG environment variable starts with "ja", else English.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                return lang.StartsWith("ja", StringComparison.Ordinal) ? SystemLanguage.Japanese : SystemLanguage.English;
            }
        }

        /// <summary>Set by the host (net on|off).</summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>The app's identifier, set by the host.</summary>
        public static string identifier { get; set; } = "";

        /// <summary>Where save files go: a "save" folder in the current directory unless the host sets another.</summary>
        public static string persistentDataPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "save");

        /// <summary>Set by Quit; the host ends when it sees it.</summary>
        public static bool HasQuit { get; internal set; }

        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL: " + url);
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            HasQuit = true;
        }
    }

    public static class Time
    {
        /// <summary>A fixed step: the player advances game time, never waiting in real time.</summary>
        public static float deltaTime
        {
            get { return Player.FrameTime; }
        }

        public static float time
        {
            get { return (float)Player.time; }
        }
    }

    public static class Input
    {
        /// <summary>True on the frame in which the host presses that key.</summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return key != KeyCode.None && Player.keyDown == key;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Player.Log(message == null ? "Null" : message.ToString());
        }
    }
}
