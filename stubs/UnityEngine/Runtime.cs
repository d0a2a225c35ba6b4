// A plain stand-in for the Unity engine: time, input, screen, camera, renderers, colliders, saved
// settings, level requests and text output. What the host sets stands in for the device.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        /// <summary>The tilt sensor: the host sets it.</summary>
        public static Vector3 acceleration;
    }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
    }

    /// <summary>
    /// An orthographic camera at the origin, half-height 5, with the screen's aspect.
    /// </summary>
    public class Camera
    {
        public static Camera main { get; } = new Camera();

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float halfHeight = 5;
            float halfWidth = halfHeight * Screen.width / Screen.height;
            return new Vector3((position.x * 2 - 1) * halfWidth, (position.y * 2 - 1) * halfHeight, position.z);
        }
    }

    public class Material
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 offset)
        {
            offsets[name] = offset;
        }

        public Vector2 GetTextureOffset(string name)
        {
            return offsets.TryGetValue(name, out var offset) ? offset : new Vector2(0, 0);
        }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial = new Material();
        public Bounds bounds;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class Collider2D : Component
    {
        public float radius = 0.5f;
    }

    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out var value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    /// <summary>
    /// There are no scenes: a level request is kept by name, and at the end of that frame every
    /// scene object is removed.
    /// </summary>
    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static event Action quitting;

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Engine.levelRequested = true;
        }

        public static void LoadLevel(int index)
        {
            LoadLevel(index.ToString());
        }

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class GUI
    {
        public static void Label(Rect position, string text)
        {
            Console.WriteLine(text);
        }
    }
}
