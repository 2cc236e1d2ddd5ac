// Stand-in for the Unity engine's built-in components (Rigidbody, colliders, FixedJoint,
// renderers and materials, LineRenderer, TextMesh, ParticleSystem, AudioSource) and UnityEngine.UI's
// Text: plain data, with particle systems that play and stop, and sounds printed as "♪ NAME".
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity, angularVelocity;
        public float maxAngularVelocity = 7f;
        public RigidbodyConstraints constraints;
        [NonSerialized] bool sleeping;
        /// <summary>
        /// Once Sleep is called, IsSleeping stays true in this stub, unlike Unity, where a body
        /// wakes when a force or contact acts on it.
        /// </summary>
        public void Sleep() => sleeping = true;
        public bool IsSleeping() => sleeping;
    }

    public class FixedJoint : Component
    {
        public Rigidbody connectedBody;
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled { get => enabledFlag; set => enabledFlag = value; }
        /// <summary>The Rigidbody on this object or the nearest parent.</summary>
        internal Rigidbody attachedRigidbody
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody>() is Rigidbody r) return r;
                return null;
            }
        }
        internal virtual Vector3 Size => Vector3.one;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 Size => size;
    }

    public class CapsuleCollider : Collider { }

    public class MeshCollider : Collider
    {
        public bool convex;
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; name = "Texture2D"; }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureOffset = Vector2.zero, mainTextureScale = new Vector2(1, 1);
        /// <summary>
        /// This stub takes the string as the material's name, whereas Unity's string constructor
        /// takes shader source.
        /// </summary>
        public Material(string name) { this.name = name; }
        public Material(Material source)
        {
            name = source.name; color = source.color; mainTexture = source.mainTexture;
            mainTextureOffset = source.mainTextureOffset; mainTextureScale = source.mainTextureScale;
        }
    }

    public class Renderer : Component
    {
        [SerializeField] Material shared;
        [NonSerialized] Material own;
        public bool enabled { get => enabledFlag; set => enabledFlag = value; }
        /// <summary>This renderer's own copy of its material, made on first use; copies share it until then.</summary>
        public Material material
        {
            get => own ??= shared = shared == null ? new Material("Default") : new Material(shared);
            set => own = shared = value;
        }
    }

    public class MeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        [NonSerialized] Vector3[] points = { Vector3.zero, Vector3.zero };
        public float startWidth, endWidth;
        /// <summary>The line's points, for the host to show.</summary>
        public Vector3[] positions => (Vector3[])points.Clone();
        public void SetPositions(Vector3[] p) => points = (Vector3[])p.Clone();
        public void SetPosition(int i, Vector3 p) => points[i] = p;
        public Vector3 GetPosition(int i) => points[i];
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public struct ParticleCollisionEvent
    {
        public Component colliderComponent;
    }

    public class ParticleSystem : Component
    {
        public bool playOnAwake = true;
        [NonSerialized] bool playing;
        public bool isPlaying => playing && gameObject.Live;
        public void Play() => playing = true;
        public void Stop() => playing = false;
        internal override void Activated() { if (playOnAwake) playing = true; }
        internal override void Deactivated() => playing = false;

        /// <summary>One event for each collider of other that this system's box overlaps.</summary>
        public int GetCollisionEvents(GameObject other, List<ParticleCollisionEvent> events)
        {
            events.Clear();
            foreach (var c in Physics.Touching(this).Where(c => c.gameObject == other))
                events.Add(new ParticleCollisionEvent { colliderComponent = c });
            return events.Count;
        }
    }

    public class AudioSource : Behaviour
    {
        public void Play() => Host.Print("♪ " + name);
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
        public Color color = Color.white;
    }
}
