// A plain stand-in for the Unity engine and its renderer, not the engine itself: only the members
// that the game's scripts call, plus the least the example needs to build the scene. Nothing is
// drawn; each element keeps its inset, offset, text and texture so that they can be read.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Component
    {
    }

    public class MonoBehaviour : Component
    {
    }

    public class GameObject
    {
        static readonly Dictionary<string, GameObject> scene = new Dictionary<string, GameObject>();
        readonly List<Component> components = new List<Component>();

        // A new object takes the place of an older one of the same name, so building the scene
        // again starts it afresh.
        public GameObject(string name)
        {
            scene[name] = this;
        }

        public static GameObject Find(string name)
        {
            return scene.TryGetValue(name, out var found) ? found : null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }
    }

    public class Texture
    {
        public string name;
    }

    public class GUITexture : Component
    {
        public Rect pixelInset;
        public Texture texture;
    }

    public class GUIText : Component
    {
        public string text;
        public Vector2 pixelOffset;
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public static class Mathf
    {
        public static float Floor(float f)
        {
            return (float)Math.Floor(f);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // The maximum is excluded.
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    // Set by the program that plays the engine's part.
    public static class Screen
    {
        public static int width = 420;
        public static int height = 720;
    }

    public static class Application
    {
        // There is no browser here: the address is printed instead.
        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }
    }

    public static class Resources
    {
        // The art ships as Resources/<path>.png beside the program; a name without art gives null.
        public static Texture Load(string path)
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            return File.Exists(file) ? new Texture { name = path } : null;
        }
    }
}
