// Stand-in for UnityEngine.Input (engine not available here): keys and mouse buttons the host set
// for the current frame (EnginePlayer.PressKey etc.) and the pointer position it set; nothing is
// read from a real device.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_KeysUp = new HashSet<KeyCode>();
        private static readonly HashSet<int> s_ButtonsDown = new HashSet<int>();
        private static readonly HashSet<int> s_ButtonsUp = new HashSet<int>();
        private static readonly HashSet<KeyCode> s_NextKeysDown = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_NextKeysUp = new HashSet<KeyCode>();
        private static readonly HashSet<int> s_NextButtonsDown = new HashSet<int>();
        private static readonly HashSet<int> s_NextButtonsUp = new HashSet<int>();
        internal static Vector3 s_MousePosition;

        public static Vector3 mousePosition
        {
            get { return s_MousePosition; }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return s_KeysDown.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return s_KeysUp.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return s_ButtonsDown.Contains(button);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return s_ButtonsUp.Contains(button);
        }

        internal static void Queue(KeyCode key, bool down)
        {
            (down ? s_NextKeysDown : s_NextKeysUp).Add(key);
        }

        internal static void QueueButton(int button, bool down)
        {
            (down ? s_NextButtonsDown : s_NextButtonsUp).Add(button);
        }

        /// <summary>
        /// Events the host queued since the last frame become this frame's events and the queue is
        /// emptied, so each one shows for a single frame only. Unlike Unity, no held state is kept,
        /// and there is no GetKey or GetMouseButton.
        /// </summary>
        internal static void BeginFrame()
        {
            Move(s_NextKeysDown, s_KeysDown);
            Move(s_NextKeysUp, s_KeysUp);
            Move(s_NextButtonsDown, s_ButtonsDown);
            Move(s_NextButtonsUp, s_ButtonsUp);
        }

        internal static void EndFrame()
        {
            s_KeysDown.Clear();
            s_KeysUp.Clear();
            s_ButtonsDown.Clear();
            s_ButtonsUp.Clear();
        }

        internal static void Clear()
        {
            EndFrame();
            s_NextKeysDown.Clear();
            s_NextKeysUp.Clear();
            s_NextButtonsDown.Clear();
            s_NextButtonsUp.Clear();
            s_MousePosition = Vector3.zero;
        }

        private static void Move<T>(HashSet<T> from, HashSet<T> to)
        {
            to.Clear();
            to.UnionWith(from);
            from.Clear();
        }
    }
}
