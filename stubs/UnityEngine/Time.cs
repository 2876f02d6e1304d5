// Stand-in for the Unity engine: Time, advanced by EngineLoop a fixed step per frame; realtimeSinceStartup is the clock's time since the start.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        internal static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
        public static float timeScale { get; set; } = 1f;
    }
}
