// Plain stand-in for Unity (not Unity's code): objects, components and the scripts' base class,
// with only the members that the game's scripts and the example host call. See README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        /// <summary>An active copy named "name(Clone)", with the same tag, at that position.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Unlike Unity, which copies the whole object with its components and children, this
            // copy has only a Transform with the name, tag, position and rotation. The cast also
            // makes any original that is not a GameObject throw.
            var copy = new GameObject(original.name + "(Clone)") { tag = ((GameObject)original).tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>The object goes at the end of the frame.</summary>
        public static void Destroy(Object obj) { Engine.doomed.Add(obj); }

        /// <summary>True while the object exists.</summary>
        public static implicit operator bool(Object obj) { return obj != null && !obj.destroyed; }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool active = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            AddComponent<Transform>();
            if (inScene) Engine.objects.Add(this);
        }

        public Transform transform { get { return GetComponent<Transform>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>Find and FindWithTag see only live, active objects.</summary>
        public static GameObject Find(string name) { return Engine.Live().FirstOrDefault(o => o.name == name); }
        /// <summary>
        /// An unknown tag gives null in this stub, unlike Unity, which throws for a tag not defined
        /// in the project.
        /// </summary>
        public static GameObject FindWithTag(string tag) { return Engine.Live().FirstOrDefault(o => o.tag == tag); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public void Translate(float x, float y, float z) { position = position + new Vector3(x, y, z); }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class LineRenderer : Renderer
    {
        public readonly Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }

    public class Rigidbody : Component
    {
        Vector3 _velocity;
        /// <summary>Set by a contact with a body-less object; a script's new velocity ends it.</summary>
        internal bool resting;

        public Vector3 velocity { get { return _velocity; } set { _velocity = value; resting = false; } }
        public Vector3 angularVelocity;
        public bool useGravity = true;

        internal void Step(float dt)
        {
            if (resting) return;
            if (useGravity) _velocity.y -= 9.81f * dt;
            transform.position = transform.position + _velocity * dt;
        }

        internal void Rest()
        {
            _velocity = Vector3.zero;
            resting = true;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class Collision
    {
        internal Collision(GameObject other) { gameObject = other; }

        public GameObject gameObject { get; private set; }
        public Transform transform { get { return gameObject.transform; } }
        public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;

        /// <summary>The camera on the object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                var holder = GameObject.FindWithTag("MainCamera");
                return holder == null ? null : holder.GetComponent<Camera>();
            }
        }

        float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

        /// <summary>Orthographic: the screen's centre is the camera's x, y.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(Screen.width / 2f + (p.x - c.x) / UnitsPerPixel, Screen.height / 2f + (p.y - c.y) / UnitsPerPixel, p.z - c.z);
        }
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            // Prints a line with the clip's name and the volume instead of playing the sound as
            // Unity does.
            Engine.Print(FormattableString.Invariant($"sound {clip.name} {volumeScale * AudioListener.volume}"));
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Runs to the first yield now; the rest after the frames' Updates.</summary>
        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class AudioClip : Object { }

    public class Material : Object { }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
