// Stand-in for the Unity engine: the running scene and the frame loop that calls the scripts' messages.
// Not part of Unity's API: the host (the example, the tests) drives the engine through this class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Wait { public Component owner; public float due; public Action action; }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        internal static readonly List<Wait> waits = new List<Wait>();
        internal static int? pendingLevel;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Builds each scene by its index; Application.LoadLevel(n) runs builder n.</summary>
        public static readonly Dictionary<int, Action> Levels = new Dictionary<int, Action>();
        /// <summary>Everything printed, played, loaded, opened or thrown, in order.</summary>
        public static readonly List<string> Logged = new List<string>();
        public static event Action<string> Logging;
        /// <summary>Set when Application.Quit ends the run.</summary>
        public static bool QuitRequested { get; set; }

        public static void Log(string line) { Logged.Add(line); Logging?.Invoke(line); }

        /// <summary>Keeps a prefab template out of the running scene; Instantiate makes live copies.</summary>
        public static T Template<T>(T obj) where T : Object
        {
            GameObject go = obj as GameObject ?? ((Component)(Object)obj).gameObject;
            go.template = true;
            return obj;
        }

        /// <summary>Replaces the running scene by scene level at once.</summary>
        public static void Load(int level)
        {
            foreach (var go in roots.ToList()) foreach (var g in go.SelfAndChildren()) g.destroyed = true;
            roots.Clear(); destroys.Clear(); waits.Clear(); Physics.Clear();
            pendingLevel = null;
            Application.loadedLevel = level;
            Levels[level]();
        }

        /// <summary>Every object of the running scene, active or not.</summary>
        public static IEnumerable<GameObject> SceneObjects() => roots.Where(g => !g.template).SelectMany(g => g.SelfAndChildren());
        internal static IEnumerable<GameObject> ActiveObjects() => roots.ToList().SelectMany(g => g.SelfAndChildren()).Where(g => g.activeInHierarchy);
        internal static IEnumerable<Component> ActiveComponents() => ActiveObjects().SelectMany(g => g.components.ToList()).Where(c => !c.destroyed);

        static IEnumerable<Behaviour> Enabled() => ActiveComponents().OfType<Behaviour>().Where(b => b.enabled);

        /// <summary>Calls a message found by name on the script's type, whatever its access; a throw is logged and the frame goes on.</summary>
        internal static void Send(Component target, string message, params object[] args)
        {
            var key = (target.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
                messages[key] = method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || target.destroyed || !target.gameObject.activeInHierarchy) return;
            Guard(() => method.Invoke(target, method.GetParameters().Length == args.Length ? args : null));
        }

        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { var inner = e is TargetInvocationException t ? t.InnerException : e; Log($"Exception: {inner.GetType().Name}: {inner.Message}"); }
        }

        /// <summary>Runs a coroutine to its next yield; a WaitForSeconds resumes it once that time has passed.</summary>
        internal static void Step(Component owner, IEnumerator routine)
        {
            bool more = false;
            Guard(() => more = routine.MoveNext());
            if (more) waits.Add(new Wait { owner = owner, due = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), action = () => Step(owner, routine) });
        }

        /// <summary>One frame: level load, Awake/Start, FixedUpdate and physics, Update, invokes and coroutines, OnGUI, destroys.</summary>
        public static void Frame()
        {
            Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            if (pendingLevel is int level) Load(level);
            foreach (var c in ActiveComponents().Where(c => !c.awoken).ToList()) { c.awoken = true; Send(c, "Awake"); }
            foreach (var b in Enabled().Where(b => !b.started).ToList()) { b.started = true; Send(b, "Start"); }
            if (Time.timeScale > 0)
            {
                foreach (var b in Enabled().ToList()) Send(b, "FixedUpdate");
                Physics.Simulate(Time.deltaTime);
            }
            foreach (var b in Enabled().ToList()) Send(b, "Update");
            foreach (var w in waits.Where(w => w.due <= Time.time).ToList())
            {
                waits.Remove(w);
                if (w.owner && w.owner.gameObject.activeInHierarchy) Guard(w.action);
            }
            GUI.Begin();
            foreach (var b in Enabled().ToList()) Send(b, "OnGUI");
            foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
            {
                destroys.Remove(d);
                if (d.obj is GameObject g) { foreach (var o in g.SelfAndChildren()) o.destroyed = true; roots.Remove(g); g.transform.parent?.children.Remove(g.transform); }
                else d.obj.destroyed = true;
            }
            Input.EndFrame();
        }

        /// <summary>Runs frames for seconds of unscaled time.</summary>
        public static void Run(float seconds)
        {
            for (int i = Math.Max(1, (int)Math.Round(seconds / Time.fixedDeltaTime)); i > 0 && !QuitRequested; i--) Frame();
        }
    }
}
