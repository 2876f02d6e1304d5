// Stand-in for the Unity engine: the player loop that a host or a test drives, one Step() a frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal class Invocation { public MonoBehaviour owner; public string method; public float at, rate; }

        // Scene name -> function that creates the scene's root objects; Application.LoadLevel asks it.
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        // Prefab path -> function that builds the prefab; Resources.Load asks it, and what it builds is not in the scene.
        public static readonly Dictionary<string, Func<GameObject>> Prefabs = new Dictionary<string, Func<GameObject>>();
        internal static bool buildingPrefab;
        public static float FrameSeconds = 1f / 30f;

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Invocation> invokes = new List<Invocation>();
        internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        // Messages the native side sent (UnitySendMessage), delivered in the next frame after Update.
        internal static List<Action> nativeMessages = new List<Action>();
        internal static int frame;
        internal static string pendingLevel;
        internal static AsyncOperation pendingOperation;

        // Runs one frame: Start, Update, Invoke, coroutines, LateUpdate, OnGUI, end-of-frame coroutines, destroys, scene loads.
        public static void Step()
        {
            frame++;
            Time.deltaTime = FrameSeconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Running())
                if (!b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    IEnumerator routine = Object.Call(b, "Start") as IEnumerator;
                    if (routine != null) Start(b, routine, null);
                }
            Send("Update");
            foreach (Action message in nativeMessages.ToArray()) { nativeMessages.Remove(message); message(); }
            foreach (Invocation i in invokes.ToArray())
                if (invokes.Contains(i) && i.owner && Time.time >= i.at)
                {
                    if (i.rate > 0f) i.at += i.rate; else invokes.Remove(i);
                    Object.Call(i.owner, i.method);
                }
            Resume(false);
            Send("LateUpdate");
            Send("OnGUI");
            Resume(true);
            foreach (var d in destroyQueue.ToArray())
                if (Time.time >= d.Value) { destroyQueue.Remove(d); if (d.Key) d.Key.DestroyNow(); }
            if (pendingLevel != null) LoadPending();
        }

        // Destroys every object and clears every coroutine, invoke and scene, and sets time back to zero (for tests).
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) go.DestroyNow();
            objects.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear(); nativeMessages.Clear(); Scenes.Clear(); Prefabs.Clear();
            pendingLevel = null; pendingOperation = null; frame = 0;
            Application.loadedLevelName = string.Empty;
            Time.time = Time.deltaTime = 0f;
            Time.clock.Restart();
            Time.timeScale = 1f;
        }

        static List<MonoBehaviour> Running()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components) if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
            return list;
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour b in Running())
                if (b && b.started && b.enabled && b.gameObject.activeInHierarchy) Object.Call(b, message);
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Coroutine co = new Coroutine { owner = owner, methodName = methodName };
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Resume(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!coroutines.Contains(co)) continue;
                if (!co.owner || !co.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); co.done = true; continue; }
                if ((co.wait is WaitForEndOfFrame) == endOfFrame && (endOfFrame || co.yieldFrame < frame) && Ready(co.wait)) Advance(co);
            }
        }

        static bool Ready(object wait)
        {
            if (wait is WaitForSeconds) return Time.time >= ((WaitForSeconds)wait).until;
            if (wait is Coroutine) return ((Coroutine)wait).done;
            if (wait is AsyncOperation) return ((AsyncOperation)wait).isDone;
            if (wait is WWW) return ((WWW)wait).isDone;
            return true;
        }

        // Runs the coroutine to its next wait (resumed in a later frame, or at this frame's end for WaitForEndOfFrame);
        // a yielded enumerator runs nested and the outer one goes on when it ends.
        static void Advance(Coroutine co)
        {
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogError(e); co.stack.Clear(); break; }
                if (!more) { co.stack.Pop(); continue; }
                if (top.Current is IEnumerator) { co.stack.Push((IEnumerator)top.Current); continue; }
                co.wait = top.Current;
                co.yieldFrame = frame;
                WaitForSeconds w = co.wait as WaitForSeconds;
                if (w != null) w.until = Time.time + w.seconds;
                return;
            }
            co.done = true;
            coroutines.Remove(co);
        }

        static void LoadPending()
        {
            string name = pendingLevel;
            pendingLevel = null;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.keepOnLoad) go.DestroyNow();
            Application.loadedLevelName = name;
            Action build;
            if (Scenes.TryGetValue(name, out build)) build();
            if (pendingOperation != null) { pendingOperation.isDone = true; pendingOperation = null; }
        }
    }
}
