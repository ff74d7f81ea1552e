// The start: plays the Unity engine's part. It builds scene 0 (main menu) and scene 1 (game play) from
// the real scripts, runs the frames and takes typed commands, one a line, from standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // Subscribed before the first frame so that every log line, including those from scene 0's
        // Awake and Start, reaches the console.
        Engine.Logging += Console.WriteLine;
        Host.Setup("prefs.txt");
        Host.Start(0);
        string line;
        // The loop ends on a quit request, at end of input, or on a line that is "quit" once
        // trimmed; QuitRequested is tested first, so no more input is read after Application.Quit.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string reply = Host.Execute(line);
            if (reply != null) Console.WriteLine(reply);
        }
    }
}

public static class Host
{
    /// <summary>Registers the two scenes and keeps the preferences in prefsFile.</summary>
    public static void Setup(string prefsFile)
    {
        Engine.Levels[0] = Scenes.MainMenu;
        Engine.Levels[1] = Scenes.GamePlay;
        PlayerPrefs.Path = prefsFile;
        Engine.QuitRequested = false;
    }

    public static void Start(int level)
    {
        Engine.Load(level);
        // Load builds the scene at once but sends no messages, so this one frame runs Awake and
        // Start before the first command.
        Engine.Frame();
    }

    /// <summary>Runs one command; returns what it has to say, or null.</summary>
    public static string Execute(string line)
    {
        // Empty entries are dropped, so "click  10   20" still gives three words and a blank line
        // returns null.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0) return null;
        // Parses word i with the invariant culture; a missing word falls back to otherwise, and
        // with no fallback (NaN) it throws a FormatException naming the command, caught below like
        // a malformed number.
        float Number(int i, float otherwise = float.NaN) =>
            i < word.Length ? float.Parse(word[i], CultureInfo.InvariantCulture) : !float.IsNaN(otherwise) ? otherwise : throw new FormatException($"{word[0]} needs a number");
        try
        {
            switch (word[0])
            {
                case "click":
                    // Commands give y from the top, as GUI space does, while mouse and touch
                    // positions count from the bottom: "click 100 20" presses at (100, 700).
                    var at = new Vector2(Number(1), Screen.height - Number(2));
                    Input.PressMouse(at);
                    // A frame with the button down, then a frame with it released, because
                    // GUI.Button answers to this frame's release.
                    Engine.Frame();
                    Input.ReleaseMouse(at);
                    Engine.Frame();
                    return null;
                case "touch":
                    Input.SetTouch(new Vector2(Number(1), Screen.height - Number(2)));
                    // With no S the touch lasts fixedDeltaTime, one frame; "touch 120 600 0.5"
                    // holds it for 25 frames.
                    Engine.Run(Number(3, Time.fixedDeltaTime));
                    Input.SetTouch(null);
                    return null;
                case "key":
                    if (word.Length < 2 || !Enum.TryParse(word[1], out KeyCode key)) return "unknown key; keys: " + string.Join(", ", Enum.GetNames<KeyCode>());
                    Input.SetKey(key, true);
                    Engine.Run(Number(2, Time.fixedDeltaTime));
                    Input.SetKey(key, false);
                    return null;
                case "wait":
                    Engine.Run(Number(1));
                    return null;
                case "screen":
                    return string.Join(Environment.NewLine, GUI.Calls);
                case "inspect":
                    return Inspect(string.Join(" ", word.Skip(1)));
                case "platform":
                    if (word.Length < 2 || !Enum.TryParse(word[1], out RuntimePlatform platform)) return "unknown platform; platforms: " + string.Join(", ", Enum.GetNames<RuntimePlatform>());
                    // Application.Quit tests this value: under WindowsEditor it is ignored, so a
                    // quit button only ends the run after another platform is chosen.
                    Application.platform = platform;
                    return null;
                default:
                    return $"unknown command {word[0]}; commands: click X Y, touch X Y [S], key NAME [S], wait S, screen, inspect NAME, platform NAME, quit";
            }
        }
        catch (FormatException e)
        {
            return e.Message;
        }
    }

    /// <summary>A scene object's place, state and scripts (a disabled one marked off), or a script class's static fields.</summary>
    static string Inspect(string name)
    {
        // Scene objects, active or not, are searched first, by exact name, and prefab templates
        // are left out.
        var go = Engine.SceneObjects().FirstOrDefault(g => g.name == name);
        if (go != null)
            return $"{name}: position {go.transform.position} rotation {go.transform.rotation.eulerAngles} active {go.activeInHierarchy} tag {go.tag} scripts " +
                string.Join(", ", go.GetComponents(typeof(MonoBehaviour)).Select(c => c.GetType().Name + (((Behaviour)c).enabled ? "" : " (off)")));
        // Otherwise the name is looked up as a class in the scripts' assembly, where only static
        // fields are reported.
        var type = typeof(MainMenuUI).Assembly.GetType(name);
        if (type == null) return $"no object or script named {name}";
        // Constants are skipped; public and private static fields are listed, each as Class.field
        // = value.
        return string.Join(Environment.NewLine, type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
            .Where(f => !f.IsLiteral).Select(f => $"{name}.{f.Name} = {f.GetValue(null)}"));
    }
}
