// Stand-in for Unity's Input, Application and SystemInfo. The player feeds the keys and touches of each frame
// and sets the platform, data folder and version; OpenURL prints the address and Quit asks the player to end.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None, Escape, Space, Return, UpArrow, DownArrow, LeftArrow, RightArrow,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        private static HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        private static Touch[] current = new Touch[0];

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }

        public static int touchCount { get { return current.Length; } }
        public static Touch GetTouch(int index) { return current[index]; }
        public static Touch[] touches { get { return current; } }

        // What the next frame sees: the keys held and the touches on the screen.
        public static void SetFrame(ICollection<KeyCode> keys, Touch[] frameTouches)
        {
            pressed = new HashSet<KeyCode>(keys);
            pressed.ExceptWith(held);
            held = new HashSet<KeyCode>(keys);
            current = frameTouches;
        }

        internal static void EndFrame()
        {
            pressed.Clear();
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxEditor;
        public static string persistentDataPath = ".";
        public static string version = "1.0";
        public static int targetFrameRate;
        public static bool quitRequested;

        public static void OpenURL(string url) { Debug.Print("OpenURL: " + url); }
        public static void Quit() { quitRequested = true; }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
    }
}
