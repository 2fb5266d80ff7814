// A stand-in for the Unity engine, not Unity: its objects, scene hierarchy, messages and frame loop,
// as the scripts in src/ and a host call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>Puts a deep copy of a GameObject into the scene, named NAME(Clone).</summary>
        public static Object Instantiate(Object original) => ((GameObject)original).Copy(null);

        public static void Destroy(Object obj)
        {
            if (obj != null)
                obj.destroyed = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool prefab;

        public string tag = "Untagged";

        public Transform transform { get; private set; }

        public Animation animation => GetComponent<Animation>();

        /// <summary>Joins the scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        /// <summary>
        /// Stand-in only: a GameObject kept out of the scene, as a Unity prefab asset is; its
        /// children are kept out with it.
        /// </summary>
        public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

        /// <summary>In the scene: not a prefab's part and neither it nor a parent destroyed.</summary>
        internal bool live
        {
            get
            {
                Transform t = transform;
                while (!t.gameObject.destroyed && t.parent != null)
                    t = t.parent;
                return !t.gameObject.destroyed && !t.gameObject.prefab;
            }
        }

        /// <summary>The live objects, in the order they were made.</summary>
        internal static IEnumerable<GameObject> scene => all.Where(g => g.live);

        public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        /// <summary>Calls the method of that name on each script of the object.</summary>
        public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                received |= Engine.Call(script, methodName);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag };
            copy.components.Clear();
            foreach (Component component in components)
                copy.components.Add(component.CopyTo(copy));
            copy.transform = copy.GetComponent<Transform>();
            copy.transform.children = new List<Transform>();
            copy.transform.parentTransform = parent;
            parent?.children.Add(copy.transform);
            foreach (Transform child in transform.children)
                child.gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public string tag => gameObject.tag;

        public Rigidbody rigidbody => GetComponent<Rigidbody>();

        public AudioSource audio => GetComponent<AudioSource>();

        public Renderer renderer => GetComponent<Renderer>();

        public Component GetComponent(Type type) => gameObject.GetComponent(type);

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, options);

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    /// <summary>Local position and rotation are kept relative to the parent.</summary>
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition;

        public Quaternion localRotation = Quaternion.identity;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        public Vector3 up => rotation * Vector3.up;

        /// <summary>Setting it keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        /// <summary>Moves along its own axes.</summary>
        public void Translate(Vector3 translation) => position += rotation * translation;

        /// <summary>Turns its forward to the target, keeping its right level.</summary>
        public void LookAt(Transform target)
        {
            Vector3 f = (target.position - position).normalized;
            eulerAngles = new Vector3(-MathF.Asin(f.y) * Mathf.Rad2Deg, MathF.Atan2(f.x, f.z) * Mathf.Rad2Deg, 0);
        }

        public Vector3 InverseTransformPoint(Vector3 position) => Quaternion.Inverse(rotation) * (position - this.position);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>Stand-in only: the frame loop that a host runs, in frames of Time.deltaTime.</summary>
    public static class Engine
    {
        class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double wake;
        }

        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static int frames;

        static double now => frames * (double)Time.deltaTime;

        /// <summary>Empties the scene and the input, for a new run.</summary>
        public static void Clear()
        {
            GameObject.all.Clear();
            coroutines.Clear();
            frames = 0;
            Input.acceleration = default(Vector3);
            Input.SetMouseButton(0, false);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--)
                Frame();
        }

        /// <summary>
        /// Start of each script not yet started, Update and FixedUpdate of every script, then each
        /// coroutine whose wait has run out.
        /// </summary>
        public static void Frame()
        {
            frames++;
            List<MonoBehaviour> scripts = GameObject.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour script in scripts)
                if (!script.started && script.gameObject.live)
                {
                    script.started = true;
                    Call(script, "Start");
                }
            foreach (MonoBehaviour script in scripts)
                if (script.gameObject.live)
                {
                    Call(script, "Update");
                    Call(script, "FixedUpdate");
                }
            foreach (Coroutine coroutine in coroutines.ToList())
                if (!coroutine.owner.gameObject.live)
                    coroutines.Remove(coroutine);
                else if (coroutine.wake <= now + 1e-4)
                    Step(coroutine);
        }

        /// <summary>Calls a script's method by name, public or not; one that returns IEnumerator
        /// runs as a coroutine.</summary>
        internal static bool Call(MonoBehaviour script, string methodName)
        {
            MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method == null)
                return false;
            if (method.Invoke(script, null) is IEnumerator body)
            {
                Coroutine coroutine = new Coroutine { owner = script, body = body };
                coroutines.Add(coroutine);
                Step(coroutine);
            }
            return true;
        }

        static void Step(Coroutine coroutine)
        {
            if (coroutine.body.MoveNext())
                coroutine.wake = now + (coroutine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
            else
                coroutines.Remove(coroutine);
        }
    }
}
