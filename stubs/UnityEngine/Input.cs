// Stand-in for the Unity engine: Input (mouse and keys, pressed by the host or a test) and Screen.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None, G }

    public static class Input
    {
        static readonly HashSet<int> held = new HashSet<int>(), down = new HashSet<int>(), up = new HashSet<int>();
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static int frameOfChange = -1;

        public static Vector3 mousePosition;

        // The host presses or releases a mouse button at a screen point; Down/Up report it in the next frame only.
        public static void SetMouseButton(int button, bool pressed, Vector3 position)
        {
            Clear();
            mousePosition = position;
            if (pressed && held.Add(button)) down.Add(button);
            if (!pressed && held.Remove(button)) up.Add(button);
            frameOfChange = EngineLoop.frame + 1;
        }
        public static void PressKey(KeyCode key) { Clear(); keysDown.Add(key); frameOfChange = EngineLoop.frame + 1; }

        static void Clear() { if (EngineLoop.frame > frameOfChange) { down.Clear(); up.Clear(); keysDown.Clear(); } }

        public static bool GetMouseButtonDown(int button) { Clear(); return down.Contains(button); }
        public static bool GetMouseButtonUp(int button) { Clear(); return up.Contains(button); }
        public static bool GetMouseButton(int button) { return held.Contains(button); }
        public static bool GetKeyDown(KeyCode key) { Clear(); return keysDown.Contains(key); }
    }

    public static class Screen
    {
        public static int width = 960, height = 640;
        public static bool showCursor = true;
    }
}
