// Stand-in for the Unity engine: objects, game objects and components, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        /// <summary>A destroyed object tests false, as in Unity.</summary>
        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = source.CloneInto(map, null);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component from && pair.Key is not Transform) ((Component)pair.Value).CopyFields(from, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return map[original];
        }

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        /// <summary>Removes obj after t seconds of game time, at the end of that frame.</summary>
        public static void Destroy(Object obj, float t) { if (obj) Engine.destroys.Add((obj, Time.time + t)); }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = Engine.ActiveComponents().Where(type.IsInstanceOfType).ToArray();
            var result = Array.CreateInstance(type, found.Length);
            Array.Copy(found, result, found.Length);
            return (Object[])result;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool activeSelf = true;
        internal bool template;
        /// <summary>
        /// Any string is accepted here, and FindGameObjectWithTag just returns null when no object
        /// has the tag. Unity throws in both cases for a tag that is not defined in its tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.roots.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null ? !template : transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// This only sets the flag. Unlike in Unity, no OnEnable or OnDisable reaches the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        void Attach(Component c) { c.gameObject = this; components.Add(c); }
        public Component AddComponent(Type type) { var c = (Component)Activator.CreateInstance(type); Attach(c); return c; }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Component[] GetComponents(Type type) => components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray();

        /// <summary>Components of this object and its children; inactive objects are skipped.</summary>
        public Component[] GetComponentsInChildren(Type type) =>
            SelfAndChildren().Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray();

        internal IEnumerable<GameObject> SelfAndChildren() => new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.SelfAndChildren()));

        public Collider collider => GetComponent<Collider>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Animation animation => GetComponent<Animation>();
        public AudioSource audio => GetComponent<AudioSource>();
        public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();

        public static GameObject Find(string name) => Engine.ActiveObjects().FirstOrDefault(g => g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.ActiveObjects().FirstOrDefault(g => g.tag == tag);

        internal GameObject CloneInto(Dictionary<Object, Object> map, Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            if (parent != null) { Engine.roots.Remove(copy); copy.transform.parentTransform = parent; parent.children.Add(copy.transform); }
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            map[this] = copy;
            map[transform] = copy.transform;
            foreach (var c in components.Where(c => c != transform && !c.destroyed))
                map[c] = copy.AddComponent(c.GetType());
            foreach (var child in transform.children.ToList())
                child.gameObject.CloneInto(map, copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken, started;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public Collider collider => gameObject.collider;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public Animation animation => gameObject.animation;
        public AudioSource audio => gameObject.audio;
        public ParticleEmitter particleEmitter => gameObject.particleEmitter;
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        /// <summary>Copies the fields declared below Component, pointing references inside the copied hierarchy at their copies.</summary>
        internal virtual void CopyFields(Component from, Dictionary<Object, Object> map)
        {
            // This copies every instance field, private ones too. Unity's Instantiate carries over
            // only serialized fields (public or marked SerializeField), so private unserialized
            // state starts fresh there.
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(this, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out var copy)) return copy;
            if (value is Object[] array && array.Any(e => e != null && map.ContainsKey(e)))
            {
                var result = (Object[])array.Clone();
                for (int i = 0; i < result.Length; i++) result[i] = (Object)Remap(result[i], map);
                return result;
            }
            return value;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Engine.Log(message?.ToString() ?? "Null");

        /// <summary>Calls the parameterless method methodName after time seconds; any other name is logged as an error.</summary>
        public void Invoke(string methodName, float time)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (method == null) { Engine.Log($"Error: Trying to Invoke method: {GetType().Name}.{methodName} couldn't be called."); return; }
            Engine.waits.Add(new Engine.Wait { owner = this, due = Time.time + time, action = () => method.Invoke(this, null) });
        }

        public Coroutine StartCoroutine(IEnumerator routine) { Engine.Step(this, routine); return new Coroutine(); }
        public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
    }

    public sealed class Coroutine { }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
