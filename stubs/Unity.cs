// Stand-in for the Unity engine: only the members that the mod calls.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float y;
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard error, whereas Unity sends the exception to its own log.
        /// </summary>
        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine(exception);
        }
    }

    public static class Mathf
    {
        public static float Floor(float f)
        {
            return (float)Math.Floor(f);
        }

        public static float SmoothStep(float from, float to, float t)
        {
            t = Math.Max(0f, Math.Min(1f, t));
            return from + (to - from) * t * t * (3f - 2f * t);
        }
    }
}
