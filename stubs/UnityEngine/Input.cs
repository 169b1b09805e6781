// Stand-in for Unity's Screen, Input and Cursor (Unity engine): a fixed 1920x1080 screen, and input that answers as
// a device nobody touches: no touches, keys or mouse buttons down, the pointer at the corner; an axis is 0
// unless a test pushes its stick (SetAxis), a mouse button or a key is up unless a test holds it (SetMouseButton,
// SetKey: down and up answer in the frame that follows), the pointer where a test puts it. The cursor keeps its lock state and visibility.
namespace UnityEngine
{
    public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { None = 0, Escape = 27, Space = 32, E = 101, F1 = 282 }

    public static class Screen
    {
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
        public static Rect safeArea { get { return new Rect(0, 0, width, height); } }
    }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
        public static Touch[] touches { get { return new Touch[0]; } }
        static readonly System.Collections.Generic.Dictionary<string, float> Axes = new System.Collections.Generic.Dictionary<string, float>();
        public static float GetAxis(string axisName) { return Axes.TryGetValue(axisName, out var value) ? value : 0f; }
        public static void SetAxis(string axisName, float value) { Axes[axisName] = value; }
        static readonly System.Collections.Generic.Dictionary<KeyCode, (bool Held, int Frame)> Keys = new System.Collections.Generic.Dictionary<KeyCode, (bool, int)>();
        public static void SetKey(KeyCode key, bool held) { Keys[key] = (held, Time.frameCount + 1); }
        public static bool GetKeyDown(KeyCode key) { return Keys.TryGetValue(key, out var k) && k.Held && k.Frame == Time.frameCount; }
        static readonly System.Collections.Generic.Dictionary<int, (bool Held, int Frame)> Buttons = new System.Collections.Generic.Dictionary<int, (bool, int)>();
        public static void SetMouseButton(int button, bool held) { Buttons[button] = (held, Time.frameCount + 1); }
        public static bool GetMouseButton(int button) { return Buttons.TryGetValue(button, out var b) && b.Held; }
        public static bool GetMouseButtonDown(int button) { return Buttons.TryGetValue(button, out var b) && b.Held && b.Frame == Time.frameCount; }
        public static bool GetMouseButtonUp(int button) { return Buttons.TryGetValue(button, out var b) && !b.Held && b.Frame == Time.frameCount; }
    }

    /// <summary>The phone's vibrator: counts the times it was asked to vibrate.</summary>
    public static class Handheld
    {
        public static int Vibrations { get; private set; }
        public static void Vibrate() { Vibrations++; }
    }
}

namespace UnityEngine
{
    public enum CursorLockMode { None, Locked, Confined }

    /// <summary>The mouse cursor: whether it is locked to the window's centre, kept inside it, and shown.</summary>
    public static class Cursor
    {
        public static CursorLockMode lockState { get; set; }
        public static bool visible { get; set; } = true;
    }
}
