// Stand-in for the Unity engine: Application, scene loading through EngineLoop.Scenes; reports a desktop player unless a test sets another.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsPlayer, WindowsEditor, OSXEditor, WindowsWebPlayer, IPhonePlayer, Android }
    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public enum SystemLanguage { Chinese, English }

    public static class Application
    {
        public static SystemLanguage systemLanguage { get { return System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? SystemLanguage.Chinese : SystemLanguage.English; } }
        public static string loadedLevelName { get; internal set; } = string.Empty;
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsPlayer;
        public static string dataPath { get { return DataFolder(); } }
        public static string persistentDataPath { get { return DataFolder(); } }

        internal static string DataFolder()
        {
            string path = Path.Combine(AppContext.BaseDirectory, "Data");
            Directory.CreateDirectory(path);
            return path;
        }

        // The scene loads at the end of the frame: roots not kept by DontDestroyOnLoad go, the scene table builds the new roots.
        public static void LoadLevel(string name) { EngineLoop.pendingLevel = name; }
        public static AsyncOperation LoadLevelAsync(string name)
        {
            EngineLoop.pendingLevel = name;
            return EngineLoop.pendingOperation = new AsyncOperation();
        }

        // The host runs the game as the editor does, so editor-only paths (the server list fetch) run.
        public static bool isEditor { get { return true; } }
        // The server stand-in runs on this machine, so the network is always reachable.
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static bool isLoadingLevel { get { return EngineLoop.pendingLevel != null; } }

        public static void Quit() { Environment.Exit(0); }
    }
}
