// A stand-in for the Unity engine, written from the game's own calls: it builds, runs frames, reads
// keys, sends messages and loads scenes for the scripts, and draws nothing.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
    }

    public enum KeyCode { RightArrow, LeftArrow, Space, P }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Sprite { public string name; }

    public class AudioClip { public string name; }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        internal static float frame;
        public static float timeScale = 1;
        public static float deltaTime => frame * timeScale;
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !last.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && last.Contains(key);
        internal static void Next(IEnumerable<KeyCode> keys) { last = held; held = new HashSet<KeyCode>(keys); }
    }

    /// <summary>The running scene and its frames; the host registers how each scene is built.</summary>
    public static class Engine
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static List<GameObject> Objects = new List<GameObject>();
        public static string Scene;
        internal static string pending;

        /// <summary>How the named scene is built; a name not in the build fails at once.</summary>
        internal static Action Build(string name) =>
            Scenes.TryGetValue(name, out var build) ? build : throw new ArgumentException("Scene '" + name + "' is not in the build");

        public static void Load(string name)
        {
            var build = Build(name);
            Scene = name;
            Objects = new List<GameObject>();
            build();
            StartDue();
        }

        /// <summary>One frame: Start where due, then the events (contacts, clicks), then Update, then a scene load.</summary>
        public static void Frame(float length, IEnumerable<KeyCode> keys, Action events)
        {
            Time.frame = length;
            Input.Next(keys);
            StartDue();
            events();
            foreach (var c in Active())
                if (c.started) c.Call("Update");
            if (pending != null) { Load(pending); pending = null; }
        }

        static void StartDue()
        {
            foreach (var c in Active())
                if (!c.started) { c.started = true; c.Call("Start"); }
        }

        static List<Component> Active()
        {
            var all = new List<Component>();
            foreach (var o in Objects.ToArray())
                if (o.activeSelf) all.AddRange(o.components);
            return all;
        }
    }

    public class GameObject
    {
        internal readonly List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public readonly Transform transform = new Transform();

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            Engine.Objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

        /// <summary>Adds a component as a scene would: serialized fields set by path ("vary.world"), then Awake.</summary>
        public T AddComponent<T>(params (string path, object value)[] fields) where T : Component, new()
        {
            var c = new T();
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (var f in typeof(T).GetFields(all))
                if (Serialized(f) && f.FieldType.IsDefined(typeof(SerializableAttribute)) && f.FieldType != typeof(string) && f.GetValue(c) == null)
                    f.SetValue(c, Activator.CreateInstance(f.FieldType, true));
            foreach (var (path, value) in fields)
            {
                object target = c;
                var names = path.Split('.');
                for (int i = 0; i < names.Length; i++)
                {
                    var f = target.GetType().GetField(names[i], all);
                    if (f == null || !Serialized(f))
                        throw new ArgumentException(path + " is not a serialized field of " + typeof(T).Name);
                    if (i < names.Length - 1) target = f.GetValue(target);
                    else f.SetValue(target, value);
                }
            }
            Attach(c);
            return c;
        }

        static bool Serialized(FieldInfo f) => f.IsPublic || f.IsDefined(typeof(SerializeField));

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            c.Call("Awake");
        }

        /// <summary>
        /// A method that no component has is skipped silently here, unlike Unity, whose SendMessage
        /// logs an error by default when nothing receives it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToArray())
                c.Call(methodName, value);
        }
    }

    public class Transform
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;
        public Transform parent { get; private set; }

        /// <summary>
        /// Rotate only adds to the stored angles here, so z can fall below 0 or go past 360, unlike
        /// Unity, whose eulerAngles read back within 0 to 360.
        /// </summary>
        public void Rotate(float x, float y, float z)
        {
            rotation.eulerAngles = new Vector3(rotation.eulerAngles.x + x, rotation.eulerAngles.y + y, rotation.eulerAngles.z + z);
        }

        /// <summary>
        /// Only the parent is stored here; Unity's SetParent also adds the object to the parent's
        /// children and by default keeps its world position.
        /// </summary>
        public void SetParent(Transform p) => parent = p;
    }

    public class Component
    {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal void Call(string method, object value = null)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        internal Component Copy()
        {
            var c = (Component)MemberwiseClone();
            c.started = false;
            return c;
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>A new object in the scene with copies of the original's components.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Only components are copied here, unlike Unity, which also clones the original's
            // child objects.
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (var c in original.components)
                copy.Attach(c.Copy());
            return copy;
        }
    }

    public class SpriteRenderer : Component { public Sprite sprite; }

    public class Collider2D : Component { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        /// <summary>
        /// Only the clip's name is printed here, where Unity plays the sound.
        /// </summary>
        public void Play() => Console.WriteLine("AudioSource plays " + clip?.name);
    }
}

namespace UnityEngine.UI
{
    public class Image : Component { public Sprite sprite; }

    public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads the scene at the end of the frame; a name not in the build fails at once.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.Build(sceneName);
            Engine.pending = sceneName;
        }
    }
}

namespace UnityEngine.UIElements
{
    // The scripts only import this namespace; a namespace exists in an assembly through a type.
    internal class UIElementsNamespace { }
}
