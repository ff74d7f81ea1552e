using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine is one per process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh start of the program would: the scripts' statics at their defaults,
/// empty preferences of its own, the editor platform, no input held.
/// </summary>
public abstract class Play
{
    protected Play()
    {
        foreach (var field in typeof(MainMenuUI).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
            if (!field.IsLiteral && !field.IsInitOnly) field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        Host.Setup(Path.GetTempFileName());
        Time.timeScale = 1;
        Application.platform = RuntimePlatform.WindowsEditor;
        Input.Clear();
        Engine.Logged.Clear();
    }

    /// <summary>Types the example's commands.</summary>
    protected static void Do(params string[] commands)
    {
        foreach (var command in commands) Assert.Null(Host.Execute(command));
    }

    protected static bool Shown(string content) => GUI.Calls.Any(c => c.Style == content || c.Content == content);
    protected static GameObject Scene(string name) => Engine.SceneObjects().FirstOrDefault(g => g.name == name);
    protected static bool Logged(string text) => Engine.Logged.Any(l => l.Contains(text));
}
