// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI), written from how this game's scripts call it.
// It holds only what they call and what the example needs to act as Unity: make objects, add components,
// parent them, hold keys and axes, and run frames (Engine.Frame). No rendering, physics or sound device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // Takes a game object and its children out of the world at once.
        public static void Destroy(Object obj)
        {
            // Unlike Unity, which also accepts components and defers destruction to the end of the
            // frame, this stub casts to GameObject and removes the object from the world at once.
            GameObject gameObject = (GameObject)obj;
            gameObject.SetActive(false);
            GameObject.world.Remove(gameObject);
            foreach (Transform child in gameObject.transform.children)
            {
                Destroy(child.gameObject);
            }
        }

        public static void DestroyImmediate(Object obj) => Destroy(obj);

        /// <summary>
        /// Does nothing here, unlike Unity, which keeps the object alive across scene loads;
        /// Engine.Clear empties the whole world regardless.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        // Copies a game object (not its children) with its components, as a new root object.
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = (GameObject)(Object)original;
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.SetActive(source.activeSelf);
            copy.transform.position = source.transform.position;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component component in source.components.Skip(1))
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour)
                {
                    // Unity runs Awake on an active clone inside Instantiate; here the reset stage
                    // makes the clone's scripts wait for the next Engine.Frame to get Awake, Start
                    // and Update.
                    behaviour.stage = 0;
                }
                copy.components.Add(clone);
            }
            return (T)(Object)copy;
        }
    }

    public class GameObject : Object
    {
        // Every object of the scene, active or not.
        public static readonly List<GameObject> world = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Transform transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            world.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Calls the named method on every script of this object that has one.
        public void SendMessage(string methodName, object value = null)
        {
            // Unlike Unity, whose SendMessage by default logs an error when no script has the
            // method, a missing method is skipped silently here.
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                behaviour.Call(methodName, value);
            }
        }

        public static GameObject Find(string name) => world.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        public static GameObject[] FindGameObjectsWithTag(string tag) => world.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    // Has no rotation: forward is +z and right is +x.
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 forward => new Vector3(0f, 0f, 1f);
        public Vector3 right => new Vector3(1f, 0f, 0f);

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            // Passing null throws here, whereas Unity takes a null parent to detach the transform.
            newParent.children.Add(this);
        }

        public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);
    }

    public class RectTransform : Transform { }

    public class MonoBehaviour : Component
    {
        internal int stage; // 0 new, 1 awoken, 2 started

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0f);
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.calls.Add(new Engine.Call { target = this, method = methodName, at = Time.time + time, repeat = repeatRate });
        public void CancelInvoke(string methodName) => Engine.calls.RemoveAll(c => c.target == this && c.method == methodName);

        internal void Call(string methodName, object value)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    // The engine's loop, which Unity runs and the example drives here.
    public static class Engine
    {
        internal class Call
        {
            public MonoBehaviour target;
            public string method;
            public float at, repeat;
        }

        internal static readonly List<Call> calls = new List<Call>();

        // One frame: time moves on, new scripts of active objects get Awake then Start, all get Update, due Invokes fire.
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            string[] messages = { "Awake", "Start", "Update" };
            for (int stage = 0; stage < 3; stage++)
            {
                foreach (GameObject gameObject in GameObject.world.ToArray())
                {
                    foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
                    {
                        if (gameObject.activeInHierarchy && behaviour.stage == stage)
                        {
                            behaviour.stage = Math.Min(stage + 1, 2);
                            behaviour.Call(messages[stage], null);
                        }
                    }
                }
            }
            foreach (Call call in calls.Where(c => c.at <= Time.time).ToArray())
            {
                call.at += call.repeat;
                if (call.repeat <= 0f)
                {
                    calls.Remove(call);
                }
                call.target.Call(call.method, null);
            }
        }

        // Empties the world for a new scene: objects, pending Invokes, time and input.
        public static void Clear()
        {
            GameObject.world.Clear();
            calls.Clear();
            Time.time = 0f;
            Time.timeScale = 1f;
            Input.axes.Clear();
            Input.keys.Clear();
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => FormattableString.Invariant($"({x:0.0}, {y:0.0}, {z:0.0})");
    }

    public enum KeyCode { LeftShift }

    public static class Input
    {
        // Held by the example (and the touch stand-in) in place of a keyboard and sticks.
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1f;
        public static float time;
    }

    public static class Mathf
    {
        public static float Floor(float f) => (float)Math.Floor(f);
        public static int Max(int a, int b) => Math.Max(a, b);
    }

    // Keeps ints; Save writes them to the file, which the next start reads back.
    public static class PlayerPrefs
    {
        static string path = "playerprefs.txt";
        static Dictionary<string, int> values;

        public static string file
        {
            get => path;
            set { path = value; values = null; }
        }

        static Dictionary<string, int> Values => values ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void Save() => File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
    }

    public static class Application
    {
        public static string identifier;
        public static void OpenURL(string url) => Console.WriteLine("open: " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class Collider : Component { }

    public class Camera : Component
    {
        public float fieldOfView = 60f;
        public float orthographicSize = 5f;
    }

    // A blank placeholder: a clip has only its name.
    public class AudioClip : Object { }

    // There is no sound device: a source prints the clip that it plays.
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("sound: " + clip.name + (loop ? " (loop)" : ""));
        }

        public void Stop()
        {
            isPlaying = false;
            Debug.Log("sound stops: " + clip.name);
        }

        public void PlayOneShot(AudioClip oneShot) => Debug.Log("sound: " + oneShot.name);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component { }
}
