// Stand-in for the Unity engine's player loop, message dispatch, prefab instancing and scene
// loading. Host is the side the engine's host program (here example/) drives: it registers scene
// builders, marks prefabs as assets, presses keys and buttons and runs frames of 0.02 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// Each Step runs exactly one FixedUpdate and one Update at this fixed 0.02 s, unlike
        /// Unity, which varies the frame time and may run several or no FixedUpdate calls in one
        /// frame.
        /// </summary>
        public const float FrameTime = 0.02f;
        public static TextWriter Out = Console.Out;
        public static bool QuitRequested;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Component> components = new List<Component>();
        internal static int suspended;
        static readonly List<(float time, Object obj)> destroys = new List<(float, Object)>();
        static readonly List<(float time, Component source)> sounds = new List<(float, Component)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int? sceneToLoad;
        static long counter;

        internal static long NextOrder() => ++counter;
        internal static void Print(string line) => Out.WriteLine(line);

        /// <summary>Forgets the whole world: objects, time, input, sounds and settings.</summary>
        public static void Reset()
        {
            foreach (var o in objects) o.destroyed = true;
            foreach (var c in components) c.destroyed = true;
            objects = new List<GameObject>();
            components = new List<Component>();
            destroys.Clear(); sounds.Clear(); SceneManagement.SceneManager.builders.Clear();
            sceneToLoad = null; QuitRequested = false; suspended = 0;
            Time.time = 0; Input.Reset(); Physics.Reset();
            SteamVR_Controller.Reset(); OVRInput.Reset();
            AudioListener.volume = 1f;
            VR.VRSettings.renderScale = 1f;
            // The sequence is seeded with a fixed 1, so every run repeats, unlike Unity, whose
            // random sequence starts from a varying seed.
            Random.rng = new System.Random(1);
        }

        /// <summary>Marks a GameObject as an asset (a prefab): out of the scene, silent and unfound.</summary>
        public static GameObject MakeAsset(GameObject g) { g.asset = true; return g; }

        /// <summary>All scene objects, active or not, oldest first (the host's own lookup).</summary>
        public static IEnumerable<GameObject> SceneObjects => objects.Where(o => !o.destroyed && !o.IsAsset);

        public static void LoadScene(int index)
        {
            foreach (var o in objects.ToArray())
                if (!o.destroyed && o.transform.parent is null && !o.kept && !o.asset) DestroyNow(o);
            // An unknown index prints a line only after the old scene has been torn down, unlike
            // Unity, which logs an error and keeps the current scene.
            if (!SceneManagement.SceneManager.builders.TryGetValue(index, out var build)) { Print("no scene " + index); return; }
            suspended++;
            int first = objects.Count;
            try { build(); } finally { suspended--; }
            foreach (var o in objects.Skip(first).ToArray())
                if (o.transform.parent is null && o.Live) Activate(o);
            Print("scene " + index);
        }

        internal static void RequestScene(int index) => sceneToLoad = index;

        /// <summary>Runs one frame: Start, FixedUpdate, physics, Update, then delayed sounds, destroys and a scene load.</summary>
        public static void Step()
        {
            Time.time += FrameTime;
            Input.Advance(); SteamVR_Controller.Advance(); OVRInput.Advance();
            foreach (var b in Behaviours())
                if (!b.started) { b.started = true; Send(b, "Start", null); }
            foreach (var b in Behaviours()) if (b.started) Send(b, "FixedUpdate", null);
            Physics.Step();
            foreach (var b in Behaviours()) if (b.started) Send(b, "Update", null);
            foreach (var s in sounds.Where(s => s.time <= Time.time + 1e-4f).ToArray()) { sounds.Remove(s); if (s.source) Print("♪ " + s.source.name); }
            foreach (var d in destroys.Where(d => d.time <= Time.time + 1e-4f).ToArray()) { destroys.Remove(d); DestroyNow(d.obj); }
            if (sceneToLoad is int i) { sceneToLoad = null; LoadScene(i); }
        }

        static IEnumerable<Behaviour> Behaviours()
        {
            foreach (var c in components.ToArray())
                if (c is Behaviour b && Ready(b)) yield return b;
        }

        static bool Ready(Behaviour b) => !b.destroyed && b.awoken && b.enabled && b.gameObject.Live;

        internal static void PlayLater(Component source, float delay) => sounds.Add((Time.time + delay, source));

        /// <summary>Sends a message to one component; an exception is printed and the frame goes on.</summary>
        internal static bool Send(Component c, string name, object arg)
        {
            var key = (c.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = c.GetType(); m == null && t != null && t != typeof(Component); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[key] = m;
            }
            if (m == null) return false;
            var ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { arg is IConvertible && ps[0].ParameterType.IsPrimitive ? Convert.ChangeType(arg, ps[0].ParameterType) : arg };
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { Print(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + c.GetType().Name + "." + name); }
            catch (ArgumentException e) { Print(e.Message); }
            return true;
        }

        /// <summary>Sends a message to every enabled behaviour of a live object.</summary>
        internal static void SendAll(GameObject g, string name, object arg)
        {
            if (!g.Live) return;
            foreach (var c in g.components.ToArray())
                if (c is Behaviour b && Ready(b) && g.Live) Send(b, name, arg);
        }

        static IEnumerable<GameObject> Tree(GameObject g, bool activeOnly)
        {
            if (activeOnly && !g.active) yield break;
            yield return g;
            foreach (var t in g.transform.children.ToArray())
                foreach (var d in Tree(t.gameObject, activeOnly)) yield return d;
        }

        internal static void Activate(GameObject g)
        {
            if (suspended > 0) return;
            foreach (var o in Tree(g, true).ToArray())
                foreach (var c in o.components.ToArray()) if (!c.destroyed && o.Live) c.Activated();
        }

        internal static void Deactivate(GameObject g)
        {
            foreach (var o in Tree(g, true).ToArray())
                foreach (var c in o.components.ToArray()) if (!c.destroyed) c.Deactivated();
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj is null) return;
            destroys.Add((Time.time + t, obj));
        }

        internal static void DestroyNow(Object obj)
        {
            // Destroying marks objects and sends OnDisable but never sends OnDestroy, which Unity
            // sends to each awoken MonoBehaviour.
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject g)
            {
                if (g.Live) Deactivate(g);
                foreach (var o in Tree(g, false).ToArray())
                {
                    o.destroyed = true;
                    foreach (var c in o.components) c.destroyed = true;
                }
                g.transform.Attach(null);
            }
            else if (obj is Component c)
            {
                if (c.gameObject.Live) c.Deactivated();
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        // ---- Instantiate ----

        internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component, Component)>();
            suspended++;
            GameObject root;
            try
            {
                root = CopyTree(src, null, map, pairs);
                root.name = src.name + "(Clone)";
                root.transform.position = position ?? src.transform.position;
                root.transform.rotation = rotation ?? src.transform.rotation;
                root.transform.localScale = src.transform.lossyScale;
                foreach (var (from, to) in pairs) CopyFields(from, to, map);
            }
            finally { suspended--; }
            if (root.Live) Activate(root);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var g = new GameObject(src.name) { tag = src.tag, active = src.active };
            g.transform.Attach(parent);
            g.transform.localPosition = src.transform.localPosition;
            g.transform.localRotation = src.transform.localRotation;
            g.transform.localScale = src.transform.localScale;
            map[src] = g;
            map[src.transform] = g.transform;
            foreach (var c in src.components.Skip(1).Where(c => !c.destroyed))
            {
                var n = (Component)Activator.CreateInstance(c.GetType());
                n.gameObject = g;
                n.enabledFlag = c.enabledFlag;
                g.components.Add(n);
                components.Add(n);
                map[c] = n;
                pairs.Add((c, n));
            }
            foreach (var t in src.transform.children.ToArray()) CopyTree(t.gameObject, g.transform, map, pairs);
            return g;
        }

        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (var t = type; t != null && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly) yield return f;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            foreach (var f in SerializedFields(from.GetType())) f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                // Each Material field of a clone gets a new Material here, unlike Unity, which
                // keeps the reference to the same material.
                case Material m: return new Material(m);
                case Object o: return map.TryGetValue(o, out var n) ? n : o;
                case Array a:
                    var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) arr.SetValue(CopyValue(a.GetValue(i), map), i);
                    return arr;
                case IList l when v.GetType().IsGenericType:
                    var list = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var e in l) list.Add(CopyValue(e, map));
                    return list;
                // Objects of serializable classes keep the same reference in the clone, unlike
                // Unity, which copies their fields into a separate instance.
                default: return v;
            }
        }

        /// <summary>As Unity's serializer leaves them: arrays, lists, strings and serializable classes are never null.</summary>
        internal static void InitSerialized(Component c)
        {
            foreach (var f in SerializedFields(c.GetType()))
            {
                if (f.GetValue(c) != null) continue;
                var t = f.FieldType;
                if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (t == typeof(string)) f.SetValue(c, "");
                else if (!typeof(Object).IsAssignableFrom(t) && t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null)
                    f.SetValue(c, Activator.CreateInstance(t));
            }
        }
    }
}
