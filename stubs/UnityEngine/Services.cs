// A plain stand-in for the Unity engine, written for this project: logging, time, stored values, resources and input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        internal static void LogError(object message) => Console.WriteLine("Error: " + message);

        /// <summary>Editor drawing: nothing to draw here.</summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    /// <summary>Editor drawing: nothing to draw here.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public static class Time
    {
        /// <summary>The stand-in's fixed frame length.</summary>
        public static float deltaTime => 1f / 60;
    }

    /// <summary>Kept in memory, for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static void SetInt(string key, int value) => values[key] = value;
        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
        public static void DeleteAll() => values.Clear();
    }

    public static class Resources
    {
        /// <summary>A Sprite of that name when the output's Resources folder holds a file of that name, else null.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            bool found = Directory.Exists(folder) && Directory.EnumerateFiles(folder).Any(f => Path.GetFileNameWithoutExtension(f) == path);
            return found && systemTypeInstance == typeof(Sprite) ? new Sprite { name = path } : null;
        }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    /// <summary>The host sets the pointer and the button.</summary>
    public static class Input
    {
        static bool held, pressed, pressedThisFrame;

        public static Vector3 mousePosition { get; set; }

        public static bool GetMouseButton(int button) => button == 0 && held;

        /// <summary>True only in the first frame after the press.</summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && pressedThisFrame;

        public static void SetMouseButton(bool down)
        {
            pressed |= down && !held;
            held = down;
        }

        internal static void Reset()
        {
            held = pressed = pressedThisFrame = false;
            mousePosition = Vector3.zero;
        }

        internal static void BeginFrame()
        {
            pressedThisFrame = pressed;
            pressed = false;
        }
    }

    public static class LayerMask
    {
        static readonly string[] layers = { "Default", "SongWave" };

        public static int NameToLayer(string layerName) => Array.IndexOf(layers, layerName);

        public static int GetMask(params string[] layerNames) =>
            layerNames.Select(NameToLayer).Where(l => l >= 0).Aggregate(0, (mask, l) => mask | 1 << l);
    }
}
