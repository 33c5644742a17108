// Stand-in for Unity: time, input, log, random, maths, saved values, the application, coroutine waits and field attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public static class Time
    {
        // A frame is 0.02 s.
        public static float deltaTime
        {
            // Fixed here; Unity measures each frame instead.
            get { return 0.02f; }
        }
    }

    public enum KeyCode
    {
        None,
        Space,
        D,
        H
    }

    // Reports the click or key that the example gives for one frame.
    public static class Input
    {
        internal static int mouse = -1;
        internal static KeyCode key;

        public static bool GetMouseButtonDown(int button)
        {
            return mouse == button;
        }

        /// <summary>
        /// True only on the click's frame here; Unity keeps it true while the button is held.
        /// </summary>
        public static bool GetMouseButton(int button)
        {
            return mouse == button;
        }

        public static bool GetKeyDown(KeyCode code)
        {
            return code != KeyCode.None && key == code;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // A whole number from min up to, not including, max.
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }
    }

    public static class Mathf
    {
        public static int Abs(int value)
        {
            return Math.Abs(value);
        }

        // 1 for zero or more, else -1.
        public static float Sign(float f)
        {
            return f >= 0f ? 1f : -1f;
        }
    }

    // Keeps int values in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Host.quit = true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
