// Stand-in for the Unity engine: Camera, Renderer, Material and Gizmos. Nothing is drawn; values are kept.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float farClipPlane = 1000f;
        public Ray ScreenPointToRay(Vector3 position) { return Physics.ScreenRay(this, position); }
        // A UI camera's plain mapping: one world unit a pixel, the camera's position at the screen's centre.
        public Vector3 WorldToScreenPoint(Vector3 p) { return p - transform.position + new Vector3(Screen.width / 2f, Screen.height / 2f, 0f); }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return p + transform.position - new Vector3(Screen.width / 2f, Screen.height / 2f, 0f); }
        // The first enabled camera on an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (GameObject go in EngineLoop.objects)
                {
                    Camera c = go.tag == "MainCamera" && go.activeInHierarchy ? go.GetComponent<Camera>() : null;
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }
    }

    public class Renderer : Component
    {
        Material _material;
        public Material material { get { return _material ?? (_material = new Material()); } set { _material = value; } }
    }

    // A skinned mesh: its materials and the bones it is bound to.
    public class SkinnedMeshRenderer : Renderer
    {
        public Material sharedMaterial { get { return material; } set { material = value; } }
        public Material[] sharedMaterials { get { return new[] { material }; } set { material = value.Length > 0 ? value[0] : null; } }
        public Transform[] bones = new Transform[0];
        public bool updateWhenOffscreen;
    }

    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        internal Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        internal Dictionary<string, object> values = new Dictionary<string, object>();
        public Color color = Color.white;
        public Shader shader;
        public Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; color = source.color; values = new Dictionary<string, object>(source.values); offsets = new Dictionary<string, Vector2>(source.offsets); }
        public Texture mainTexture { get { object t; values.TryGetValue("_MainTex", out t); return t as Texture; } set { values["_MainTex"] = value; } }
        public void SetTexture(string propertyName, Texture texture) { values[propertyName] = texture; }
        public void SetVector(string propertyName, Vector4 vector) { values[propertyName] = vector; }
        public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public void Play() { }
    }

    // Immediate-mode drawing: nothing is drawn.
    public static class GUI
    {
        public static void DrawTexture(Rect position, Texture image) { }
        // Nothing is drawn, so no immediate-mode button is ever pressed and a field keeps its text.
        public static bool Button(Rect position, string text) { return false; }
        public static string TextField(Rect position, string text) { return text; }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }
}
