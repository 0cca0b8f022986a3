// Stand-in for Unity's UnityEngine.Input and KeyCode: called members only.
// Nothing is pressed unless the Player presses a key (Input.PressKey), which then reads as down for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48,
        Alpha1 = 49,
        Alpha2 = 50,
        Alpha3 = 51,
        Alpha4 = 52,
        Alpha5 = 53,
        Alpha6 = 54,
        Alpha7 = 55,
        Alpha8 = 56,
        Alpha9 = 57,
        A = 97,
        B = 98,
        C = 99,
        D = 100,
        E = 101,
        F = 102,
        G = 103,
        H = 104,
        I = 105,
        J = 106,
        K = 107,
        L = 108,
        M = 109,
        N = 110,
        O = 111,
        P = 112,
        Q = 113,
        R = 114,
        S = 115,
        T = 116,
        U = 117,
        V = 118,
        W = 119,
        X = 120,
        Y = 121,
        Z = 122,
        Delete = 127,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        F1 = 282,
        F2 = 283,
        F3 = 284,
        F4 = 285,
        F5 = 286,
        Menu = 319,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> sDown = new HashSet<KeyCode>();
        private static int sDownFrame = -1;

        // Presses a key: GetKeyDown/GetKey/GetKeyUp read it during the next frame.
        public static void PressKey(KeyCode key)
        {
            lock (sDown)
            {
                if (sDownFrame != Time.frameCount + 1)
                {
                    sDown.Clear();
                }
                sDownFrame = Time.frameCount + 1;
                sDown.Add(key);
            }
        }

        private static bool IsDown(KeyCode key)
        {
            lock (sDown)
            {
                return sDownFrame == Time.frameCount && sDown.Contains(key);
            }
        }

        public static bool GetKeyDown(KeyCode key) { return IsDown(key); }
        public static bool GetKey(KeyCode key) { return IsDown(key); }
        /// <summary>
        /// Key up reads true in the same frame as key down here, unlike Unity, where GetKeyUp is
        /// true in the frame the key is let go.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) { return IsDown(key); }
        /// <summary>
        /// The name-based key, button and axis queries below give only false or 0 in this stub,
        /// while Unity reads the named key, button or axis.
        /// </summary>
        public static bool GetKeyDown(string name) { return false; }
        public static bool GetKey(string name) { return false; }
        public static bool GetKeyUp(string name) { return false; }
        public static bool GetButton(string name) { return false; }
        public static bool GetButtonDown(string name) { return false; }
        public static bool GetButtonUp(string name) { return false; }
        public static float GetAxis(string name) { return 0f; }
        public static float GetAxisRaw(string name) { return 0f; }
        public static bool GetMouseButton(int button) { return IsDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return IsDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return IsDown(KeyCode.Mouse0 + button); }

        public static bool anyKey
        {
            get { lock (sDown) { return sDownFrame == Time.frameCount && sDown.Count > 0; } }
        }

        public static bool anyKeyDown
        {
            get { return anyKey; }
        }

        /// <summary>
        /// Always the origin here, while Unity gives the pointer's position in pixels.
        /// </summary>
        public static Vector3 mousePosition
        {
            get { return Vector3.zero; }
        }

        public static Vector2 mouseScrollDelta
        {
            get { return Vector2.zero; }
        }

        public static int touchCount
        {
            get { return 0; }
        }

        public static bool touchSupported
        {
            get { return false; }
        }

        public static bool multiTouchEnabled { get; set; }

    }
}
