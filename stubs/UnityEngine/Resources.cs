// Stand-in for the Unity engine: Resources.Load reads files under Resources/ beside the program; a path with no file is the prefab a host registered, else a blank placeholder prefab.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path)
        {
            Func<GameObject> build;
            if (EngineLoop.Prefabs.TryGetValue(path, out build))
            {
                EngineLoop.buildingPrefab = true;
                try { return build(); } finally { EngineLoop.buildingPrefab = false; }
            }
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*") : new string[0];
            if (files.Length > 0 && (files[0].EndsWith(".png") || files[0].EndsWith(".jpg"))) return Load(path, typeof(Texture2D));
            if (files.Length > 0) return new TextAsset { name = Path.GetFileName(path), bytes = File.ReadAllBytes(files[0]) };
            GameObject placeholder = new GameObject(Path.GetFileName(path), false);
            placeholder.placeholder = true;
            return placeholder;
        }

        // Every file of the folder, loaded as Load does; a folder with no files gives none.
        public static Object[] LoadAll(string path)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir) : new string[0];
            return Array.ConvertAll(files, f => Load(Path.Combine(path, Path.GetFileNameWithoutExtension(f))));
        }

        // A texture is blank art: a 1x1 white Texture2D named after the path.
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (systemTypeInstance != typeof(Texture2D)) return Load(path);
            Texture2D blank = new Texture2D(1, 1) { name = Path.GetFileName(path) };
            blank.SetPixels(new[] { Color.white });
            return blank;
        }

        public static void UnloadAsset(Object assetToUnload) { }
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
    }

    public class TextAsset : Object
    {
        public byte[] bytes { get; internal set; }
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
    }
}
