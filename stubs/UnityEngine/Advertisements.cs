// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no ad network is reached. It records
// each call; no ad is ever ready and a shown ad ends Failed, unless a test's own call sets them.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static readonly List<string> calls = new List<string>();
        public static bool ready;
        public static ShowResult result = ShowResult.Failed;

        public static bool isInitialized { get; private set; }
        public static void Initialize(string gameId) { calls.Add("Initialize(" + gameId + ")"); isInitialized = true; }
        public static bool IsReady() { return ready; }
        public static void Show(string zoneId, ShowOptions options)
        {
            calls.Add("Show(" + zoneId + ")");
            if (options != null && options.resultCallback != null) options.resultCallback(result);
        }
    }
}
