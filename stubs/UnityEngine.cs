// Stand-in for the Unity engine (UnityEngine): a plain replacement with only the members that the
// game's scripts call, plus the few that the start and the tests need. No rendering, physics or input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Casts to GameObject, so a component passed here throws InvalidCastException in this
        /// stub; Unity accepts a component and keeps its whole object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        /// <summary>
        /// A component passed here throws in this stub, while Unity destroys just that component.
        /// </summary>
        public static void DestroyImmediate(Object obj)
        {
            ((GameObject)obj).Destroy();
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        bool active = true;
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        /// <summary>
        /// The same as activeSelf in this stub, which has no parents; in Unity an inactive parent
        /// makes it false.
        /// </summary>
        public bool activeInHierarchy => active;

        /// <summary>
        /// Only sets the flag in this stub; Unity also calls OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(need.required) == null)
                {
                    AddComponent(need.required);
                }
            }
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Engine.Placed(behaviour);
            }
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        internal IEnumerable<MonoBehaviour> Behaviours => components.OfType<MonoBehaviour>().ToArray();

        /// <summary>Calls the method of that name, public or private, on each MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var behaviour in Behaviours)
            {
                received |= behaviour.Call(methodName, value);
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>
        /// Matches whole names only, with the first active match in creation order winning; Unity
        /// also takes a path with slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.active && o.name == name);

        internal void Destroy()
        {
            destroyed = true;
            foreach (var component in components)
            {
                component.destroyed = true;
            }
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Run(this, routine);
        }

        internal bool Call(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return false;
            }
            var args = method.GetParameters().Length == 1 ? new[] { value } : null;
            method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, CultureInfo.InvariantCulture);
            return true;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;

        public Vector3 localPosition
        {
            get => position;
            set => position = value;
        }

        public void Rotate(Vector3 eulers)
        {
            // Adds the angles axis by axis in this stub, while Unity composes them as one rotation
            // about the object's own axes.
            eulerAngles = new Vector3(Wrap(eulerAngles.x + eulers.x), Wrap(eulerAngles.y + eulers.y), Wrap(eulerAngles.z + eulers.z));
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position);
        }

        /// <summary>Turns the object so that its forward axis (z) points at the point, with no roll.</summary>
        public void LookAt(Vector3 worldPosition)
        {
            var d = worldPosition - position;
            float pitch = -(float)(Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI);
            float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
            eulerAngles = new Vector3(Wrap(pitch), Wrap(yaw), 0);
        }

        static float Wrap(float degrees) => ((degrees % 360) + 360) % 360;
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

        public static Vector3 up => new Vector3(0, 1, 0);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)Math.Floor(f);
        public static int Min(int a, int b) => Math.Min(a, b);
        public static int Max(int a, int b) => Math.Max(a, b);
        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    /// <summary>Saved values, kept in memory for the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out var v) && v is float f ? f : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        public static int loadedLevel => SceneManager.GetActiveScene().buildIndex;

        public static void OpenURL(string url) => Console.WriteLine("Opens " + url);

        public static void Quit()
        {
            Console.WriteLine("Application quits");
            Engine.HasQuit = true;
        }

        public static void LoadLevel(int index) => SceneManager.LoadScene(index);
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public class Camera : Component
    {
        /// <summary>The camera of the loaded scene (in Unity, the one tagged MainCamera), or null when it has none.</summary>
        public static Camera main => Engine.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public float volume = 1;

        public void PlayOneShot(AudioClip clip) => Console.WriteLine(gameObject.name + " plays " + clip.name);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AsyncOperation
    {
        internal int scene;
        public bool allowSceneActivation = true;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type required;

        public RequireComponent(Type requiredComponent)
        {
            required = requiredComponent;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
