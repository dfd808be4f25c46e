/*
 * Stand-in for the Unity engine (Unity itself is not rebuilt): only the members that the game's
 * scripts call, written from their callers, and a small player (Scene) that runs a scene built in
 * code frame by frame at 60 frames a second, as the engine's player would.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // The rotation argument is ignored, and only a GameObject is copied, without its
            // children. Unity applies the rotation, copies the whole hierarchy and also accepts a
            // component as the original.
            GameObject copy = Scene.Copy(original as GameObject, null);
            copy.transform.localPosition = position;
            return copy as T;
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Scene.Copy(original as GameObject, parent) as T;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // Only a GameObject can be passed here. Unity's Destroy also removes a single
            // component.
            Scene.destroyed.Add((GameObject)obj);
        }

        /// <summary>The components of type T whose objects are active in the scene, in the order they entered it.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            // Only MonoBehaviours entered through Scene.Load or a copy are found. Unity also finds
            // other component types, such as an Image.
            return Scene.behaviours.OfType<T>().Where(c => (c as Component).gameObject.activeInHierarchy).ToArray();
        }

        internal Object Clone()
        {
            return (Object)MemberwiseClone();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            Scene.AwakeActive();
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Transform parent;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            Scene.coroutines.Add(coroutine);
            Scene.Step(coroutine);
            return coroutine;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return StartCoroutine((IEnumerator)method.Invoke(this, null));
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int frame;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The stand-in's player. Load enters objects into the scene; Frame runs one frame: Start, then
    /// Update for the enabled components of active objects in the order they entered, then the
    /// coroutines that are due, then the Destroy calls of the frame (OnDestroy).
    /// </summary>
    public static class Scene
    {
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<GameObject> destroyed = new List<GameObject>();
        static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Enters the objects' components, in this order, after their fields are set.</summary>
        public static void Load(params GameObject[] objects)
        {
            foreach (GameObject gameObject in objects)
            {
                behaviours.AddRange(gameObject.components.OfType<MonoBehaviour>());
            }
            AwakeActive();
        }

        public static void Frame()
        {
            // Game time advances by a fixed 1/60 second each frame, unlike Unity, where deltaTime
            // follows real time.
            Time.frameCount++;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour behaviour in Running())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in Running())
            {
                if (behaviour.started)
                {
                    Send(behaviour, "Update");
                }
            }
            // Coroutines keep running while their object is inactive. Unity stops the coroutines
            // of a deactivated object.
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.frame < Time.frameCount && coroutine.resumeAt <= Time.time)
                {
                    Step(coroutine);
                }
            }
            foreach (GameObject gameObject in destroyed)
            {
                foreach (MonoBehaviour behaviour in behaviours.Where(b => b.gameObject == gameObject && b.awoken).ToArray())
                {
                    Send(behaviour, "OnDestroy");
                }
                behaviours.RemoveAll(b => b.gameObject == gameObject);
                coroutines.RemoveAll(c => c.owner.gameObject == gameObject);
            }
            destroyed.Clear();
        }

        static MonoBehaviour[] Running()
        {
            return behaviours.Where(b => b.awoken && b.enabled && b.gameObject.activeInHierarchy).ToArray();
        }

        internal static void AwakeActive()
        {
            for (int i = 0; i < behaviours.Count; i++)
            {
                if (!behaviours[i].awoken && behaviours[i].gameObject.activeInHierarchy)
                {
                    behaviours[i].awoken = true;
                    Send(behaviours[i], "Awake");
                }
            }
        }

        static void Send(MonoBehaviour behaviour, string message)
        {
            (Type, string) key = (behaviour.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                method = messages[key] = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            }
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal static void Step(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.frame = Time.frameCount;
            coroutine.resumeAt = Time.time + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0f);
        }

        /// <summary>
        /// Copies the object with its components and their field values; fields that point at the
        /// original or its components point at the copy's own. The copy enters the scene at once.
        /// </summary>
        internal static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.SetActive(original.activeSelf);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.parent = parent;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object> { [original] = copy, [original.transform] = copy.transform };
            foreach (Component component in original.components.Skip(1))
            {
                Component clone = (Component)component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                copies[component] = clone;
            }
            foreach (Component clone in copy.components.Skip(1))
            {
                for (Type type = clone.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(clone) is Object value && copies.TryGetValue(value, out Object own))
                        {
                            field.SetValue(clone, own);
                        }
                    }
                }
            }
            Load(copy);
            return copy;
        }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime = 1f / 60f;
        public static int frameCount;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf
    {
        public static float Log10(float f) => (float)Math.Log10(f);
        public static int FloorToInt(float f) => (int)Math.Floor(f);
        public static float Sin(float f) => (float)Math.Sin(f);

        /// <summary>As the engine's: NaN passes through.</summary>
        public static float Clamp01(float value) => value < 0f ? 0f : value > 1f ? 1f : value;
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>min to max - 1.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    /// <summary>
    /// Saved values: a key never set gives 0 or "". Save() writes them to the file that
    /// PLAYERPREFS_FILE names (else playerprefs.txt in the working directory), read at first use.
    /// </summary>
    public static class PlayerPrefs
    {
        static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
        static Dictionary<string, object> values = File.Exists(path)
            ? File.ReadAllLines(path).Select(line => line.Split('\t', 3)).ToDictionary(f => f[1], f => f[0] == "int" ? (object)int.Parse(f[2]) : f[2])
            : new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out object value) && value is int i ? i : 0;
        public static string GetString(string key) => values.TryGetValue(key, out object value) ? value as string ?? "" : "";
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;

        public static void Save()
        {
            File.WriteAllLines(path, values.Select(v => (v.Value is int ? "int" : "string") + "\t" + v.Key + "\t" + v.Value));
        }
    }

    public static class Debug
    {
        /// <summary>A development build.</summary>
        public static bool isDebugBuild => true;

        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    public enum RuntimePlatform
    {
        Android,
        IPhonePlayer
    }

    public static class Application
    {
        public static int targetFrameRate;
        /// <summary>Set to NotReachable to play offline.</summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>
        /// Always Android in this stub, whatever machine runs it, unlike Unity, which reports the
        /// real platform.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            Console.WriteLine("Handheld: the device vibrated");
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public bool isPaused { get; private set; }

        public void Pause() => isPaused = true;
        public void UnPause() => isPaused = false;
    }

    public class Animator : Behaviour
    {
        /// <summary>The last trigger set.</summary>
        public string trigger { get; private set; }

        public void SetTrigger(string name) => trigger = name;
    }
}
