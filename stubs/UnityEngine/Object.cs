// Stand-in for the Unity engine: UnityEngine.Object with Unity's null semantics (a destroyed object equals null).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name;

        public virtual string name { get { return _name; } set { _name = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static Object Instantiate(Object original)
        {
            Component c = original as Component;
            GameObject copy = GameObject.Clone(c != null ? c.gameObject : (GameObject)original, null, new Dictionary<Object, Object>());
            return c != null ? copy.components[c.gameObject.components.IndexOf(c)] : copy;
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (obj) EngineLoop.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }
        public static void DestroyImmediate(Object obj) { if (obj) obj.DestroyNow(); }
        internal virtual void DestroyNow() { destroyed = true; }

        /// <summary>
        /// Takes only Component types, and only from active objects; Unity's FindObjectsOfType also
        /// accepts other Object types such as GameObject.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject go in EngineLoop.objects.ToArray())
                if (go.activeInHierarchy) foreach (Component c in go.components) if (c is T) found.Add((T)c);
            return found.ToArray();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            Component c = target as Component;
            GameObject go = c != null ? c.gameObject : target as GameObject;
            if (go) go.transform.root.gameObject.keepOnLoad = true;
        }

        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        // Calls a message method by name, private ones too, as the engine does; an exception is logged, not thrown.
        internal static object Call(object target, string method, params object[] args)
        {
            string key = target.GetType().FullName + ":" + method + ":" + args.Length;
            MethodInfo found;
            lock (methods)
                if (!methods.TryGetValue(key, out found))
                {
                    for (Type t = target.GetType(); t != null && found == null; t = t.BaseType)
                        foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (m.Name == method && m.GetParameters().Length == args.Length) { found = m; break; }
                    methods[key] = found;
                }
            if (found == null) return null;
            try { return found.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); return null; }
        }
    }
}
