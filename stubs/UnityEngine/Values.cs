// Stand-in for the Unity engine's value types and static services: Vector3, Quaternion, Color,
// Mathf, Random, Time, Input, PlayerPrefs (saved to a file), Debug, Application and the attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        internal static Vector3 RotateZ(Vector3 v, float degrees)
        {
            var rad = degrees * Math.PI / 180;
            var (sin, cos) = ((float)Math.Sin(rad), (float)Math.Cos(rad));
            return new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
        }
    }

    /// <summary>
    /// A rotation about z only, in degrees.
    /// </summary>
    public struct Quaternion
    {
        internal float z;

        internal Quaternion(float z)
        {
            this.z = z;
        }

        public static Quaternion identity => new Quaternion(0);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1);
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => Clamp(value, 0, 1);
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

        public static float MoveTowards(float current, float target, float maxDelta)
        {
            return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        /// <summary>
        /// The upper bound is exclusive for ints and inclusive for floats.
        /// </summary>
        public static int Range(int min, int max) => random.Next(min, max);

        public static float Range(float min, float max) => min + (float)(random.Next(int.MaxValue) / (double)(int.MaxValue - 1)) * (max - min);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Input
    {
        internal static bool down;

        /// <summary>
        /// Only button 0 ever reports a press here, unlike Unity, which also reports the right and
        /// middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
    }

    /// <summary>
    /// The saved game, kept as the engine keeps it between launches: read from PlayerPrefs.txt in
    /// the folder the program runs from on first use, written back on each change; one key and its
    /// value a line.
    /// </summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= !File.Exists(file) ? new Dictionary<string, int>()
            : File.ReadAllLines(file).Select(line => line.Split(' ')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]));

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save()
        {
            File.WriteAllLines(file, values.Select(pair => pair.Key + " " + pair.Value));
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Always true here, unlike Unity, where it is true only in the editor and in development
        /// builds.
        /// </summary>
        public static bool isDebugBuild => true;

        public static void LogWarning(object message)
        {
            Console.WriteLine("[warning] " + message);
        }
    }

    public static class Application
    {
        /// <summary>
        /// A fixed value here, where Unity gives the bundle identifier from the player settings.
        /// </summary>
        public static string identifier => "com.example.colorballgame";

        public static void OpenURL(string url)
        {
            // Only writes the link to the console here, unlike Unity, which hands it to the system
            // to open.
            Console.WriteLine("[open] " + url);
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class ContextMenu : Attribute
    {
        public ContextMenu(string itemName)
        {
        }
    }
}
