// Stand-in for the Unity engine: keys, axes, mouse and touches, set by the host. Screen space has its origin bottom-left.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { None, Escape, Space, X, W, A, S, D, UpArrow, DownArrow, LeftArrow, RightArrow }

    public enum TouchPhase { Began, Stationary }

    public struct Touch
    {
        public Vector2 position { get; internal set; }
        public TouchPhase phase { get; internal set; }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();
        static readonly List<Touch> touchList = new List<Touch>();
        static bool mouseDown;
        /// <summary>Where this frame's mouse release happened, in GUI space (top-left origin): GUI.Button fires there.</summary>
        internal static Vector2? release;

        public static Vector3 mousePosition { get; private set; }
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);
        public static bool anyKeyDown => mouseDown || held.Except(heldBefore).Any();
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static int touchCount => touchList.Count;

        /// <summary>Throws for a touch that is not there, as Unity does.</summary>
        public static Touch GetTouch(int index) =>
            index >= 0 && index < touchList.Count ? touchList[index] : throw new ArgumentException("Index out of bounds.");

        public static float GetAxis(string axisName)
        {
            bool Any(params KeyCode[] keys) => keys.Any(held.Contains);
            return axisName switch
            {
                "Vertical" => (Any(KeyCode.UpArrow, KeyCode.W) ? 1 : 0) - (Any(KeyCode.DownArrow, KeyCode.S) ? 1 : 0),
                "Horizontal" => (Any(KeyCode.RightArrow, KeyCode.D) ? 1 : 0) - (Any(KeyCode.LeftArrow, KeyCode.A) ? 1 : 0),
                _ => throw new ArgumentException($"Input Axis {axisName} is not setup."),
            };
        }

        // The host's side.
        public static void SetKey(KeyCode key, bool down) { if (down) held.Add(key); else held.Remove(key); }
        /// <summary>A finger at a screen point; its phase is Began on its first frame, Stationary after.</summary>
        public static void SetTouch(Vector2? position)
        {
            touchList.Clear();
            if (position is Vector2 p) touchList.Add(new Touch { position = p, phase = TouchPhase.Began });
        }
        /// <summary>The mouse button goes down at a screen point this frame.</summary>
        public static void PressMouse(Vector2 position) { mousePosition = position; mouseDown = true; }
        /// <summary>The mouse button comes up at a screen point this frame; GUI buttons answer to it.</summary>
        public static void ReleaseMouse(Vector2 position) { mousePosition = position; release = new Vector2(position.x, Screen.height - position.y); }
        public static void Clear() { held.Clear(); heldBefore.Clear(); touchList.Clear(); mouseDown = false; release = null; }

        internal static void EndFrame()
        {
            heldBefore.Clear(); heldBefore.UnionWith(held);
            for (int i = 0; i < touchList.Count; i++) touchList[i] = new Touch { position = touchList[i].position, phase = TouchPhase.Stationary };
            mouseDown = false;
            release = null;
        }
    }
}
