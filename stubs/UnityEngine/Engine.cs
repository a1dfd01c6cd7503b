// Stand-in for the Unity engine's static services (Time, PlayerPrefs, Application, Debug, Random,
// Resources, QualitySettings, RenderSettings) and the inspector attributes; not Unity. Only the
// members the game's scripts call. PlayerPrefs are kept in a file; OpenURL, Quit and Debug.Log
// print a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        /// <summary>Reads the stored prefs from the file, which every later change is written back to.</summary>
        public static void Open(string path)
        {
            file = path;
            values.Clear();
            if (File.Exists(path))
            {
                foreach (string[] line in File.ReadAllLines(path).Select(line => line.Split('\t', 3)))
                {
                    values[line[1]] = line[0] == "int" ? int.Parse(line[2]) : line[2];
                }
            }
        }

        public static int GetInt(string key, int defaultValue = 0) =>
            values.TryGetValue(key, out object value) && value is int number ? number : defaultValue;

        public static string GetString(string key) =>
            values.TryGetValue(key, out object value) && value is string text ? text : "";

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static void SetInt(string key, int value) => Set(key, value);

        public static void SetString(string key, string value) => Set(key, value);

        static void Set(string key, object value)
        {
            values[key] = value;
            File.WriteAllLines(file, values.Select(pair => (pair.Value is int ? "int" : "string") + "\t" + pair.Key + "\t" + pair.Value));
        }
    }

    public static class Application
    {
        /// <summary>The named scene replaces this one once the running call or frame is done.</summary>
        public static void LoadLevel(string name) => SceneManager.requested = name;

        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void Quit()
        {
            Console.WriteLine("Quit");
            Player.HasQuit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Resources
    {
        /// <summary>A blank placeholder prefab of that name, outside the scene until it is instantiated.</summary>
        public static Object Load(string path)
        {
            GameObject prefab = new GameObject(path);
            GameObject.live.Remove(prefab);
            return prefab;
        }
    }

    public static class QualitySettings
    {
        internal static int level;

        public static void SetQualityLevel(int index) => level = index;
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class SerializeField : Attribute
    {
    }

    public class HideInInspector : Attribute
    {
    }
}
