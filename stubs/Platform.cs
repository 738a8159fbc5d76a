// Stand-in for the Unity engine's device side: PlayerPrefs kept in a file, the data folder,
// quitting, the screen, vibration and the log, all printed or kept on this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        // The data folder: the FISHING_DATA setting, else ./savedata.
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("FISHING_DATA");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Environment.CurrentDirectory, "savedata");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static void Quit() { EngineLoop.QuitRequested = true; }
    }

    public static class PlayerPrefs
    {
        private static string loadedFrom;
        private static Dictionary<string, int> values = new Dictionary<string, int>();

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        private static void Load()
        {
            string path = FilePath;
            if (path == loadedFrom) return;
            loadedFrom = path;
            values = new Dictionary<string, int>();
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('=');
                if (parts.Length == 2 && int.TryParse(parts[1], out int v)) values[parts[0]] = v;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            Load();
            return values.TryGetValue(key, out int v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Load();
            if (values.TryGetValue(key, out int old) && old == value) return;
            values[key] = value;
            // Every change is written to the file at once here, while Unity holds PlayerPrefs in
            // memory until Save or quitting.
            File.WriteAllLines(FilePath, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Screen
    {
        /// <summary>
        /// This stub ignores the call, unlike Unity, which changes the screen resolution.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { }
    }

    public static class Handheld
    {
        public static void Vibrate() { Console.WriteLine("(진동)"); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }
}
