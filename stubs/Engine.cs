// Stand-in for the Unity engine's static services (Time, Input, Debug, Physics, Application,
// SceneManager, VRSettings), its attributes and UnityEvents. Physics is a plain box world: no
// motion and no gravity, only overlaps of axis-aligned boxes and raycasts against them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Both are the fixed Host.FrameTime in this stub, unlike Unity, where they follow the
        /// measured length of each frame.
        /// </summary>
        public static float deltaTime => Host.FrameTime;
        public static float smoothDeltaTime => Host.FrameTime;
        internal static float time;
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only these keys exist in this stub, so "key W" in Program fails to parse and is
        /// rejected; Unity's KeyCode has every key.
        /// </summary>
        None, Space, F, P, R, T
    }

    public static class Input
    {
        static HashSet<KeyCode> next = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        /// <summary>The key is down for the next frame and up in the frame after.</summary>
        public static void Press(KeyCode key) => next.Add(key);
        internal static void Advance() { up = down; down = next; next = new HashSet<KeyCode>(); }
        internal static void Reset() { next.Clear(); down.Clear(); up.Clear(); }
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Print(message?.ToString() ?? "Null");
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Application
    {
        public static void Quit() { Host.Print("quit"); Host.QuitRequested = true; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        static Dictionary<(Collider, Collider), bool> touching = new Dictionary<(Collider, Collider), bool>();

        internal static void Reset() => touching = new Dictionary<(Collider, Collider), bool>();

        static IEnumerable<Collider> Live() =>
            Host.components.OfType<Collider>().Where(c => !c.destroyed && c.enabled && c.gameObject.Live).ToArray();

        static (Vector3 min, Vector3 max) Box(Vector3 center, Vector3 size)
        {
            var h = new Vector3(Math.Abs(size.x), Math.Abs(size.y), Math.Abs(size.z)) / 2;
            return (center - h, center + h);
        }

        static (Vector3 min, Vector3 max) Box(Collider c) => Box(c.transform.position, Vector3.Scale(c.Size, c.transform.lossyScale));

        static bool Overlap((Vector3 min, Vector3 max) a, (Vector3 min, Vector3 max) b) =>
            a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y && a.min.z < b.max.z && b.min.z < a.max.z;

        /// <summary>Sends trigger and collision messages for the boxes that overlap, then particle hits.</summary>
        internal static void Step()
        {
            var all = Live().ToList();
            var boxes = all.ToDictionary(c => c, Box);
            var bodies = all.ToDictionary(c => c, c => c.attachedRigidbody);
            var now = new Dictionary<(Collider, Collider), bool>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    var ra = bodies[a]; var rb = bodies[b];
                    if ((ra is null && rb is null) || ReferenceEquals(ra, rb) || !Overlap(boxes[a], boxes[b])) continue;
                    now[(a, b)] = a.isTrigger || b.isTrigger;
                }
            var before = touching;
            touching = now;
            foreach (var ((a, b), trigger) in now)
            {
                if (!before.ContainsKey((a, b)))
                {
                    if (trigger) Both(a, b, "OnTriggerEnter", false);
                    else Both(a, b, "OnCollisionEnter", true);
                }
                // This stub never sends OnCollisionStay or OnCollisionExit, unlike Unity, which
                // sends both. It also sends collision messages whatever isKinematic is, where
                // Unity reports none between a kinematic body and a static or kinematic collider.
                if (trigger) Both(a, b, "OnTriggerStay", false);
            }
            foreach (var ((a, b), trigger) in before)
                if (trigger && !now.ContainsKey((a, b))) Both(a, b, "OnTriggerExit", false);

            foreach (var ps in Host.components.OfType<ParticleSystem>().Where(p => !p.destroyed && p.isPlaying).ToArray())
                foreach (var c in Touching(ps).ToArray()) Host.SendAll(ps.gameObject, "OnParticleCollision", c.gameObject);
        }

        static void Both(Collider a, Collider b, string message, bool collision)
        {
            Host.SendAll(a.gameObject, message, collision ? new Collision { collider = b } : b);
            Host.SendAll(b.gameObject, message, collision ? new Collision { collider = a } : a);
        }

        /// <summary>Colliders, not triggers, on other objects that a particle system's unit box overlaps.</summary>
        internal static IEnumerable<Collider> Touching(ParticleSystem ps)
        {
            var box = Box(ps.transform.position, Vector3.one);
            return Live().Where(c => !c.isTrigger && c.gameObject != ps.gameObject && Overlap(box, Box(c)));
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) =>
            Raycast(new Ray(origin, direction), out hit, float.PositiveInfinity);

        /// <summary>The nearest box on the ray within maxDistance; a box that holds the start is not hit.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            float best = maxDistance;
            foreach (var c in Live())
            {
                var (min, max) = Box(c);
                float t0 = 0, t1 = float.PositiveInfinity;
                bool inside = true, miss = false;
                for (int k = 0; k < 3 && !miss; k++)
                {
                    float o = ray.origin[k], d = ray.direction[k], lo = min[k], hi = max[k];
                    if (o <= lo || o >= hi) inside = false;
                    if (Math.Abs(d) < 1e-9f) { if (o < lo || o > hi) miss = true; continue; }
                    float a = (lo - o) / d, b = (hi - o) / d;
                    t0 = Math.Max(t0, Math.Min(a, b));
                    t1 = Math.Min(t1, Math.Max(a, b));
                    if (t0 > t1) miss = true;
                }
                if (miss || inside || t0 > best) continue;
                best = t0;
                hit = new RaycastHit { point = ray.origin + ray.direction * t0, distance = t0, collider = c };
            }
            return hit.collider != null;
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Class)] public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

    [Serializable] public class AnimationCurve { }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (var c in calls.ToArray()) c(); }
    }

    /// <summary>The scenes wire no listener to these, so Invoke reaches none.</summary>
    [Serializable]
    public class UnityEvent<T0>
    {
        public void Invoke(T0 arg0) { }
    }

    /// <summary>The scenes wire no listener to these, so Invoke reaches none.</summary>
    [Serializable]
    public class UnityEvent<T0, T1>
    {
        public void Invoke(T0 arg0, T1 arg1) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();

        /// <summary>The host registers the builder of the scene with that build index.</summary>
        public static void AddScene(int sceneBuildIndex, Action build) => builders[sceneBuildIndex] = build;

        /// <summary>Loads the scene of that build index at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Host.RequestScene(sceneBuildIndex);
    }
}

namespace UnityEngine.VR
{
    public static class VRSettings
    {
        public static float renderScale = 1f;
    }
}
