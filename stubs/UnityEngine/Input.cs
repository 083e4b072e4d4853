// Plain stand-in for the Unity engine: keys pressed by the host, time and random numbers.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow, Space, Escape, Return
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        /// <summary>Host: the key goes down; GetKeyDown holds for the next frame.</summary>
        public static void Press(KeyCode key)
        {
            if (held.Add(key)) down.Add(key);
        }

        /// <summary>Host: the key comes up; GetKeyUp holds for the next frame.</summary>
        public static void Release(KeyCode key)
        {
            if (held.Remove(key)) up.Add(key);
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }

        internal static void Reset()
        {
            held.Clear();
            EndFrame();
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        /// <summary>
        /// Any axis name but "Horizontal" reads the up and down arrows, and the value jumps
        /// straight between -1, 0 and 1; Unity throws for an axis that is not set up and smooths
        /// keyboard axes.
        /// </summary>
        public static float GetAxis(string axis) => axis == "Horizontal"
            ? (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0)
            : (GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.DownArrow) ? 1 : 0);
    }

    public static class Time
    {
        public const float step = 1f / 60;
        public static float timeScale = 1;
        public static float time { get; private set; }
        public static float deltaTime => step * timeScale;

        internal static void Advance() => time += deltaTime;

        internal static void Reset()
        {
            time = 0;
            timeScale = 1;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random(0);

        public static void InitState(int seed) => random = new System.Random(seed);

        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);

        public static float Range(float min, float max) => min + random.Next(0, 16777217) / 16777216f * (max - min);
    }
}
