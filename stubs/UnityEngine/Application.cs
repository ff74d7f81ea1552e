// Stand-in for the Unity engine: Application, Time, Screen, PlayerPrefs, Resources, Handheld and the Android types.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsEditor, WindowsPlayer, OSXEditor, Android, IPhonePlayer }

    public static class Application
    {
        /// <summary>Set by the host; Unity's own platform is fixed by the build.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsEditor;
        public static int loadedLevel { get; internal set; }

        /// <summary>Loads scene index at the start of the next frame; an index with no scene is an error and changes nothing.</summary>
        public static void LoadLevel(int index)
        {
            if (!Engine.Levels.ContainsKey(index)) { Engine.Log($"Error: Level {index} couldn't be loaded: it is not in the build settings."); return; }
            Engine.Log($"LoadLevel {index}");
            Engine.pendingLevel = index;
        }

        public static void OpenURL(string url) => Engine.Log("OpenURL " + url);

        public static void Quit()
        {
            if (platform == RuntimePlatform.WindowsEditor) { Engine.Log("Application.Quit: ignored in the editor"); return; }
            Engine.Log("Application.Quit");
            Engine.QuitRequested = true;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime { get; } = 0.02f;
        /// <summary>At 0, game time, invokes and waits stand still while OnGUI and input go on.</summary>
        public static float timeScale { get; set; } = 1f;
    }

    public static class Screen
    {
        public static int width { get; } = 1280;
        public static int height { get; } = 720;
    }

    /// <summary>Key/value pairs kept in a plain text file, one "key\tvalue" a line.</summary>
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, string> values = new Dictionary<string, string>();

        /// <summary>Set by the host: where the preferences are kept.</summary>
        public static string Path
        {
            get => file;
            set
            {
                file = value;
                values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
            }
        }

        static void Save() { if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value)); }
        public static string GetString(string key) => values.TryGetValue(key, out var v) ? v : string.Empty;
        public static int GetInt(string key) => int.TryParse(GetString(key), out var n) ? n : 0;
        public static void SetString(string key, string value) { values[key] = value; Save(); }
        public static void SetInt(string key, int value) => SetString(key, value.ToString());
        public static void DeleteAll() { values.Clear(); Save(); }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public static class Resources
    {
        /// <summary>A blank Texture2D for Resources/&lt;path&gt;.png beside the program, sized from its header; null when there is none.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string png = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            if (!File.Exists(png) || !systemTypeInstance.IsAssignableFrom(typeof(Texture2D))) return null;
            byte[] head = new byte[24];
            using (var s = File.OpenRead(png)) s.ReadExactly(head);
            int Read(int at) => head[at] << 24 | head[at + 1] << 16 | head[at + 2] << 8 | head[at + 3];
            return new Texture2D(Read(16), Read(20)) { name = path };
        }
    }

    public enum AndroidActivityIndicatorStyle { Large }

    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) => Engine.Log("Activity indicator style " + style);
        public static void StartActivityIndicator() => Engine.Log("Activity indicator started");
    }

    /// <summary>Only named by the scripts.</summary>
    public class AndroidJavaObject { }
    /// <summary>Only named by the scripts.</summary>
    public class AndroidJavaClass : AndroidJavaObject { }
    /// <summary>Only named by the scripts.</summary>
    public class GUIText : Behaviour { }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>Two scripts import this namespace and use nothing from it.</summary>
    public interface ISocialPlatform { }
}
