// Stands in for the Unity engine's small helpers (Debug, Mathf, Random, Vector2, SerializeField, Application,
// SystemInfo, WWW): only what the project calls, writing to the console where a device would show or open something.
using System;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Mathf
    {
        public static int Abs(int value)
        {
            return Math.Abs(value);
        }

        public static int Max(int a, int b)
        {
            return Math.Max(a, b);
        }
    }

    public static class Random
    {
        private static readonly System.Random s_random = new System.Random();

        /// <summary>
        /// A value with min &lt;= value &lt; max.
        /// </summary>
        public static float Range(float min, float max)
        {
            var value = (float) (min + s_random.NextDouble() * (max - min));
            return value < max || max <= min ? value : MathF.BitDecrement(max);
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public static class Application
    {
        /// <summary>
        /// A device would open the URL; here it is written out.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName; }
        }

        public static string deviceModel
        {
            get { return Environment.MachineName + " (" + RuntimeInformation.OSArchitecture + ")"; }
        }

        public static string operatingSystem
        {
            get { return RuntimeInformation.OSDescription; }
        }
    }

    public class WWW
    {
        public static string EscapeURL(string text)
        {
            return WebUtility.UrlEncode(text);
        }
    }
}
