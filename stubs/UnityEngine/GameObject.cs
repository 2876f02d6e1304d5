// Stand-in for the Unity engine: GameObject, a named node that holds components, found by name among live objects.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool activeSelfValue = true, keepOnLoad, live, placeholder;
        public int layer;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, !EngineLoop.buildingPrefab) { }
        internal GameObject(string name, bool live)
        {
            this.name = name;
            this.live = live;
            AddComponent<Transform>();
            if (live) EngineLoop.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public bool activeSelf { get { return activeSelfValue; } }
        public bool activeInHierarchy { get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            bool before = activeInHierarchy;
            activeSelfValue = value;
            if (before != activeInHierarchy) Activated(value);
        }

        public void SetActiveRecursively(bool state)
        {
            foreach (Transform t in GetComponentsInChildren<Transform>()) t.gameObject.SetActive(state);
        }

        // Runs Awake/OnEnable or OnDisable on this object and its active children when it turns active or inactive in the hierarchy.
        void Activated(bool on)
        {
            if (!live) return;
            foreach (Component c in components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b == null) continue;
                if (on) { b.Awaken(); if (b.enabled) Call(b, "OnEnable"); }
                else if (b.enabled) Call(b, "OnDisable");
            }
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.activeSelfValue) child.gameObject.Activated(on);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Behaviour b = c as Behaviour;
            if (b != null && live && activeInHierarchy) { b.Awaken(); if (b.enabled) Call(b, "OnEnable"); }
            return c;
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Component GetComponent(string type)
        {
            Component found = components.Find(c => c.GetType().Name == type);
            if (found != null || !placeholder) return found;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) if (!a.IsDynamic)
                foreach (Type t in a.GetExportedTypes())
                    if (t.Name == type && typeof(Component).IsAssignableFrom(t)) return GetComponent(t);
            return null;
        }
        // A placeholder object grows a missing component on request.
        internal Component GetComponent(Type type)
        {
            Component found = components.Find(c => type.IsInstanceOfType(c));
            return found != null || !placeholder || type.IsAbstract ? found : AddComponent(type);
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : null;
        }
        // A placeholder with none of them grows one, as it does for a single lookup.
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> list = new List<T>();
            Collect(this, list);
            if (list.Count == 0 && placeholder && !typeof(T).IsAbstract) list.Add((T)GetComponent(typeof(T)));
            return list.ToArray();
        }
        static void Collect<T>(GameObject go, List<T> list) where T : Component
        {
            foreach (Component c in go.components) if (c is T) list.Add((T)c);
            // Unlike Unity, whose GetComponentsInChildren without includeInactive skips inactive
            // objects, this also gathers inactive children and their components.
            foreach (Transform child in go.transform.children) Collect(child.gameObject, list);
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray()) if (c is MonoBehaviour) Call(c, methodName, value);
        }

        // Finds a live active object by name, or by a path "a/b" whose last parts name it and its parents ("/a/b": from a root).
        public static GameObject Find(string name)
        {
            string[] parts = name.TrimStart('/').Split('/');
            foreach (GameObject go in EngineLoop.objects)
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                Transform t = go.transform;
                int i = parts.Length - 1;
                while (i >= 0 && t != null && t.name == parts[i]) { t = t.parent; i--; }
                if (i < 0 && (!name.StartsWith("/") || t == null)) return go;
            }
            return null;
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
            for (int i = components.Count - 1; i > 0; i--) components[i].DestroyNow();
            transform.Attach(null);
            EngineLoop.objects.Remove(this);
            destroyed = transform.destroyed = true;
        }

        // Copies an object and its children; serialized fields are copied, references inside the copied tree point at the copies.
        internal static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name + (parent == null ? "(Clone)" : ""));
            copy.activeSelfValue = false;
            copy.layer = original.layer;
            copy.tag = original.tag;
            copy.placeholder = original.placeholder;
            map[original] = copy;
            map[original.transform] = copy.transform;
            Transform ot = original.transform, ct = copy.transform;
            if (parent != null) ct.SetParent(parent);
            ct.localPosition = ot.localPosition; ct.localRotation = ot.localRotation; ct.localScale = ot.localScale;
            for (int i = 1; i < original.components.Count; i++)
            {
                // The copy starts with its type's default field values, so a disabled Behaviour
                // comes back enabled, whereas Unity's Instantiate keeps each component's enabled
                // state.
                Component c = (Component)Activator.CreateInstance(original.components[i].GetType());
                c.gameObject = copy;
                copy.components.Add(c);
                map[original.components[i]] = c;
            }
            foreach (Transform child in ot.children) Clone(child.gameObject, ct, map);
            for (int i = 1; i < original.components.Count; i++) CopyFields(original.components[i], map[original.components[i]], map);
            if (parent == null)
            {
                foreach (var kv in map) if (kv.Key is GameObject) ((GameObject)kv.Value).activeSelfValue = ((GameObject)kv.Key).activeSelfValue;
                if (copy.activeSelfValue) { copy.activeSelfValue = false; copy.SetActive(true); }
            }
            return copy;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    if (f.IsPublic && !f.IsInitOnly)
                    {
                        object v = f.GetValue(from);
                        Object mapped;
                        if (v is Object && map.TryGetValue((Object)v, out mapped)) v = mapped;
                        // Values are assigned as they are, so a list or array field ends up shared
                        // by the original and the copy. Public [NonSerialized] fields are copied
                        // here, and private [SerializeField] fields are not. Unity instead gives
                        // the copy new lists and arrays, skips [NonSerialized] fields and copies
                        // [SerializeField] ones.
                        f.SetValue(to, v);
                    }
        }
    }
}
