// Stand-in for the Unity engine: Application. Its folders come from EngineLoop.DataFolder (a setting:
// the environment variable UNITY_DATA_FOLDER, else a folder in the system's temp folder) and the
// program's own folder; its platform from EngineLoop.Platform. OpenURL keeps the address in
// OpenedURLs, where the device's browser or mailer would take it.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    public enum SystemLanguage
    {
        English = 10,
        Japanese = 22,
        Unknown = 42
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        static LogCallback logHandlers;

        public static event LogCallback logMessageReceived
        {
            add
            {
                if (logHandlers == null) Debug.Logged += Forward;
                logHandlers += value;
            }
            remove
            {
                logHandlers -= value;
                if (logHandlers == null) Debug.Logged -= Forward;
            }
        }

        static void Forward(string condition, string stackTrace, LogType type) { logHandlers?.Invoke(condition, stackTrace, type); }

        public static event Action quitting;

        public static RuntimePlatform platform { get { return EngineLoop.Platform; } }
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
        public static bool isFocused { get { return true; } }
        public static string version { get { return EngineLoop.Version; } }
        public static string unityVersion { get { return "2018.4.0f1"; } }
        public static string identifier { get { return "com.example.game"; } }
        public static string productName { get { return "Game"; } }
        public static string companyName { get { return "Company"; } }
        /// <summary>
        /// Fixed at Japanese, unlike Unity, which reports the device's language.
        /// </summary>
        public static SystemLanguage systemLanguage { get { return SystemLanguage.Japanese; } }
        /// <summary>
        /// Fixed at a local network, unlike Unity, which reports the device's current reachability.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }

        public static string persistentDataPath { get { return Folder("persistent"); } }
        public static string temporaryCachePath { get { return Folder("cache"); } }
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar); } }
        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }

        static string Folder(string name)
        {
            string path = Path.Combine(EngineLoop.DataFolder, name);
            Directory.CreateDirectory(path);
            return path;
        }

        public static readonly System.Collections.Generic.List<string> OpenedURLs = new System.Collections.Generic.List<string>();
        public static void OpenURL(string url) { OpenedURLs.Add(url); }

        // Tells the behaviours (OnApplicationQuit) and the quitting event; the program decides when to stop.
        public static void Quit()
        {
            EngineLoop.QuitRequested = true;
            EngineLoop.SendToAll("OnApplicationQuit");
            quitting?.Invoke();
        }
        /// <summary>
        /// The exit code is ignored, unlike Unity, which ends the player process with it.
        /// </summary>
        public static void Quit(int exitCode) { Quit(); }
    }
}
