// Stand-in for the Unity engine: sphere colliders, rigid bodies moved by velocity and forces, collision
// messages once per contact, raycasts, a pinhole camera and a straight-line NavMeshAgent. No gravity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Every collider is a sphere of radius around its object's position.</summary>
    public class Collider : Component
    {
        /// <summary>
        /// Unity's base Collider has no radius. Only SphereCollider and CapsuleCollider have one.
        /// </summary>
        public float radius { get; set; } = 0.5f;
    }

    public class MeshCollider : Collider { }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public float mass { get; set; } = 1f;
        /// <summary>Changes velocity by force / mass over one physics step.</summary>
        public void AddForce(Vector3 force) => velocity += force / mass * Time.fixedDeltaTime;
    }

    /// <summary>Pushes its Rigidbody every step by relativeForce in the object's own space.</summary>
    public class ConstantForce : Behaviour
    {
        public Vector3 relativeForce { get; set; }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public Collider collider { get; internal set; }
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<Collider, Vector3> lastPositions = new Dictionary<Collider, Vector3>();

        internal static void Clear() { ignored.Clear(); contacts.Clear(); lastPositions.Clear(); }

        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
        {
            if (ignore) { ignored.Add((collider1, collider2)); ignored.Add((collider2, collider1)); }
            else { ignored.Remove((collider1, collider2)); ignored.Remove((collider2, collider1)); }
        }

        /// <summary>The nearest collider that the ray enters.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float best = float.MaxValue;
            foreach (var c in Colliders())
            {
                Vector3 to = c.transform.position - ray.origin;
                float along = Vector3.Dot(to, ray.direction);
                float miss = to.magnitude * to.magnitude - along * along;
                if (miss > c.radius * c.radius) continue;
                float t = along - (float)Math.Sqrt(c.radius * c.radius - miss);
                if (t < 0 || t >= best) continue;
                best = t;
                hitInfo = new RaycastHit { point = ray.origin + ray.direction * t, collider = c };
            }
            return hitInfo.collider != null;
        }

        static List<Collider> Colliders() => Engine.ActiveComponents().OfType<Collider>().ToList();

        internal static void Simulate(float dt)
        {
            foreach (var agent in Engine.ActiveComponents().OfType<NavMeshAgent>().Where(a => a.enabled).ToList()) agent.Move(dt);
            foreach (var body in Engine.ActiveComponents().OfType<Rigidbody>().ToList())
            {
                var push = body.GetComponent<ConstantForce>();
                if (push != null && push.enabled) body.velocity += body.transform.rotation * push.relativeForce / body.mass * dt;
                body.transform.position += body.velocity * dt;
            }
            var colliders = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.rigidbody == null && b.rigidbody == null || ignored.Contains((a, b)) || !Touching(a, b)) continue;
                    now.Add((a, b));
                    if (contacts.Contains((a, b)) || contacts.Contains((b, a))) continue;
                    foreach (var script in a.gameObject.components.OfType<Behaviour>().ToList()) Engine.Send(script, "OnCollisionEnter", new Collision { collider = b });
                    foreach (var script in b.gameObject.components.OfType<Behaviour>().ToList()) Engine.Send(script, "OnCollisionEnter", new Collision { collider = a });
                }
            contacts = now;
            lastPositions.Clear();
            foreach (var c in colliders) lastPositions[c] = c.transform.position;
        }

        /// <summary>Tests the whole way both moved this step, so a fast body cannot pass through.</summary>
        static bool Touching(Collider a, Collider b)
        {
            Vector3 end = a.transform.position - b.transform.position;
            Vector3 start = (lastPositions.TryGetValue(a, out var pa) ? pa : a.transform.position) - (lastPositions.TryGetValue(b, out var pb) ? pb : b.transform.position);
            Vector3 path = end - start;
            float length = path.magnitude;
            float t = length < 1e-6f ? 0 : Math.Clamp(-Vector3.Dot(start, path) / (length * length), 0f, 1f);
            return (start + path * t).magnitude <= a.radius + b.radius;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;

        /// <summary>A pinhole camera at the object's transform, fieldOfView high, Screen's aspect wide.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float half = (float)Math.Tan(fieldOfView * Math.PI / 360);
            float aspect = (float)Screen.width / Screen.height;
            var local = new Vector3((position.x / Screen.width * 2 - 1) * half * aspect, (position.y / Screen.height * 2 - 1) * half, 1);
            // The ray starts at the camera's position, while in Unity it starts on the near clip
            // plane.
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    /// <summary>Moves straight toward its destination at speed, facing the way it goes.</summary>
    public class NavMeshAgent : Behaviour
    {
        bool stopped;
        Vector3? target;
        public float speed { get; set; } = 3.5f;
        public Vector3 destination { get => target ?? transform.position; set => target = value; }
        public void Stop(bool stopUpdates) => stopped = true;
        public void Resume() => stopped = false;

        internal void Move(float dt)
        {
            Vector3 way = destination - transform.position;
            way.y = 0;
            if (stopped || way.magnitude < 0.01f) return;
            // The agent moves at full speed from the first step and faces its path at once.
            // Unity's agent speeds up by its acceleration and turns at its angularSpeed.
            transform.position += way.normalized * Math.Min(speed * dt, way.magnitude);
            transform.rotation = Quaternion.LookRotation(way);
        }
    }
}
