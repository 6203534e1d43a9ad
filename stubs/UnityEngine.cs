// Stand-in for the Unity engine, which can't run here: only the members that the game's scripts,
// the start (example/Host.cs) and the tests call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static Transform Instantiate(Transform original, Vector3 position, Quaternion rotation)
        {
            // Unlike Unity, which copies the original's object with all its components, this stub
            // makes a new object that holds only a fresh Transform and adds it to Host.scene.
            GameObject clone = new GameObject(original.gameObject.name + "(Clone)");
            Host.scene.Add(clone);
            Transform transform = clone.AddComponent<Transform>();
            transform.position = position;
            transform.rotation = rotation;
            return transform;
        }

        /// <summary>
        /// This is empty here. In Unity it keeps the object through scene loads, but Host.Load
        /// clears every object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class GameObject : Object
    {
        public string name;
        public bool activeSelf = true;
        List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Calls the method of that name, public or not, on each component that has one.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A name that no component has is skipped silently, while Unity by default logs an
            // error for a message with no receiver.
            Type[] types = value == null ? Type.EmptyTypes : new[] { value.GetType() };
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName,
                    BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, types);
                method?.Invoke(component, value == null ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }
    }

    /// <summary>
    /// Keeps its ints in PlayerPrefs.txt in the working directory, so they stay from one start to
    /// the next.
    /// </summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> values = new Dictionary<string, int>();

        static PlayerPrefs()
        {
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    string[] pair = line.Split('=');
                    values[pair[0]] = int.Parse(pair[1]);
                }
            }
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }

        static void Save()
        {
            File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Slider : Component
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Builds that scene through the start, as Unity loads a scene from the build settings.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            // This stub builds the scene at once, while Unity finishes the load in the next frame.
            Host.Load(sceneBuildIndex);
        }
    }
}
