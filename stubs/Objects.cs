// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform): a plain, single-threaded version written from the game's
// calls. Host.cs runs the frames; nothing here renders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] internal long order = Host.NextOrder();

        public virtual string name { get; set; }

        static bool Gone(Object o) => o is null || o.destroyed;

        public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Gone(o);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;
        public override int GetHashCode() => order.GetHashCode();
        public override string ToString() => name + " (" + GetType().Name + ")";

        public static T Instantiate<T>(T original) where T : Object => Host.Clone(original, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Host.Clone(original, position, rotation);
        public static void Destroy(Object obj, float t = 0f) => Host.Destroy(obj, t);
        public static void DestroyImmediate(Object obj) => Host.DestroyNow(obj);
        public static void DontDestroyOnLoad(Object obj) => ((obj as GameObject) ?? ((Component)obj).gameObject).kept = true;
        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        /// <summary>
        /// Only components are searched, so asking for GameObject gives an empty array, unlike
        /// Unity, which returns the active game objects.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            Host.components.Where(c => c is T && !c.destroyed && c.gameObject.Live).Cast<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool asset, kept, active = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            Host.objects.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        internal bool IsAsset => asset || (transform.parent is not null && transform.parent.gameObject.IsAsset);
        /// <summary>In the loaded scene, not destroyed, active in hierarchy and not an asset.</summary>
        internal bool Live => !destroyed && activeInHierarchy && !IsAsset;

        public void SetActive(bool value)
        {
            if (value == active) return;
            bool was = Live;
            active = value;
            if (was && !Live) Host.Deactivate(this);
            else if (!was && Live) Host.Activate(this);
        }

        public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();
        public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Host.components.Add(c);
            Host.InitSerialized(c);
            if (Host.suspended == 0 && Live) c.Activated();
            return c;
        }

        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var c in components.ToArray())
                if (c is Behaviour b && !c.destroyed && b.enabled) received |= Host.Send(c, methodName, value);
            if (!received) Host.Print("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// The name is matched whole, with no path lookup through '/', unlike Unity's Find.
        /// </summary>
        public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.Live);
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.Where(o => o.tag == tag && o.Live).ToArray();

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            // No MeshFilter is added, unlike Unity's primitives, which carry a MeshFilter holding
            // the shape's mesh.
            var g = new GameObject(type.ToString());
            g.AddComponent<MeshRenderer>();
            if (type == PrimitiveType.Cube) g.AddComponent<BoxCollider>(); else g.AddComponent<CapsuleCollider>();
            return g;
        }
    }

    public enum PrimitiveType { Cylinder, Cube }

    public class Component : Object
    {
        [NonSerialized] public GameObject gameObject;
        [NonSerialized] internal bool enabledFlag = true;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        /// <summary>Called when the component comes to exist in an active object of the scene.</summary>
        internal virtual void Activated() { }
        internal virtual void Deactivated() { }
    }

    public class Behaviour : Component
    {
        [NonSerialized] internal bool awoken, started;
        public bool enabled
        {
            get => enabledFlag;
            set
            {
                if (value == enabledFlag) return;
                enabledFlag = value;
                if (!awoken || !gameObject.Live) return;
                Host.Send(this, value ? "OnEnable" : "OnDisable", null);
            }
        }
        internal override void Activated()
        {
            if (!awoken) { awoken = true; Host.Send(this, "Awake", null); }
            if (enabled && !destroyed) Host.Send(this, "OnEnable", null);
        }
        internal override void Deactivated() { if (enabled && awoken) Host.Send(this, "OnDisable", null); }
    }

    public class MonoBehaviour : Behaviour { }

    public class Transform : Component
    {
        Vector3 lp = Vector3.zero, ls = Vector3.one;
        Quaternion lr = Quaternion.identity;
        Transform par;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get => lp; set => lp = value; }
        public Quaternion localRotation { get => lr; set => lr = value; }
        public Vector3 localScale { get => ls; set => ls = value; }
        public Transform parent { get => par; set => SetParent(value); }

        public void SetParent(Transform p)
        {
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            bool was = gameObject.Live;
            Attach(p);
            position = pos;
            rotation = rot;
            ls = p is null ? scale : Div(scale, p.lossyScale);
            if (was && !gameObject.Live) Host.Deactivate(gameObject);
            else if (!was && gameObject.Live) Host.Activate(gameObject);
        }

        internal void Attach(Transform p)
        {
            par?.children.Remove(this);
            par = p;
            p?.children.Add(this);
        }

        public Vector3 position
        {
            get => par is null ? lp : par.TransformPoint(lp);
            set => lp = par is null ? value : par.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => par is null ? lr : par.rotation * lr;
            set => lr = par is null ? value : Quaternion.Inverse(par.rotation) * value;
        }
        /// <summary>
        /// This property can only be read here, unlike Unity, where eulerAngles can also be set.
        /// </summary>
        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 lossyScale => par is null ? ls : Vector3.Scale(par.lossyScale, ls);
        public Vector3 up => rotation * Vector3.up;
        public Vector3 forward => rotation * Vector3.forward;

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 TransformPoint(float x, float y, float z) => TransformPoint(new Vector3(x, y, z));
        public Vector3 InverseTransformPoint(Vector3 p) => Div(Quaternion.Inverse(rotation) * (p - position), lossyScale);
        public Vector3 TransformDirection(Vector3 d) => rotation * d;
        public Vector3 TransformVector(Vector3 v) => rotation * Vector3.Scale(lossyScale, v);
        public void Rotate(Vector3 euler) => lr = lr * Quaternion.Euler(euler);

        static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
    }
}
