// Stand-in for the Unity engine, which cannot run here: only the members that the game scripts,
// the example and the tests call. There is no sound device: AudioSource.Play() prints instead.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // A delay is not waited for: the object leaves the scene at once.
        public static void Destroy(Object obj, float delay = 0f) => GameObject.Scene.Remove(obj as GameObject);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public bool CompareTag(string tag) => gameObject.tag == tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>()
        {
            // The parent walk does not skip inactive objects here, unlike Unity, which by default
            // returns only components on active objects.
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default;
        }
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;

        public void Play() => Console.WriteLine($"Son joué : {clip?.name} (volume {volume}, pitch {pitch})");
    }

    public class GameObject : Object
    {
        // The scene: every GameObject made and not destroyed.
        public static readonly List<GameObject> Scene = new List<GameObject>();

        private readonly List<Component> _components = new List<Component>();
        public string tag = "Untagged";
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Scene.Add(this);
        }

        /// <summary>
        /// Adding a component runs no Awake or OnEnable here, and RequireComponent adds nothing; in
        /// Unity, AddComponent runs Awake at once on an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this, name = name };
            _components.Add(component);
            return component;
        }

        /// <summary>
        /// The Transform is not kept among the components, so GetComponent&lt;Transform&gt;() gives
        /// null here, unlike Unity.
        /// </summary>
        public T GetComponent<T>() => _components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// No OnEnable or OnDisable runs, and children keep their own activeSelf, unlike Unity,
        /// where deactivating a parent deactivates its children in the hierarchy.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public static GameObject FindGameObjectWithTag(string tag) =>
            Scene.FirstOrDefault(o => o.activeSelf && o.tag == tag);

        // Calls the method of that name, whatever its access or the class that declares it, on
        // every component of an active object.
        public void SendMessage(string methodName, object value = null)
        {
            // A name no component has is ignored in silence here, unlike Unity's SendMessage,
            // which by default reports an error when there is no receiver.
            if (!activeSelf)
            {
                return;
            }
            foreach (Component component in _components.ToList())
            {
                for (Type type = component.GetType(); type != null; type = type.BaseType)
                {
                    MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public
                        | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                    if (method != null)
                    {
                        method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
                        break;
                    }
                }
            }
        }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Avertissement : " + message);
    }

    public static class Random
    {
        private static readonly System.Random _random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => _random.Next(minInclusive, maxExclusive);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) => (this.x, this.y) = (x, y);

        public float magnitude => MathF.Sqrt(x * x + y * y);
        public Vector2 normalized => magnitude == 0f ? this : new Vector2(x / magnitude, y / magnitude);

        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);

        public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            Vector2 toTarget = target - current;
            float distance = toTarget.magnitude;
            if (distance <= maxDistanceDelta)
            {
                return target;
            }
            float step = maxDistanceDelta / distance;
            return new Vector2(current.x + toTarget.x * step, current.y + toTarget.y * step);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        /// <summary>
        /// Angles are stored exactly as given, so negative values stay negative; Unity's
        /// eulerAngles reports them in 0 to 360.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public static class Mathf
    {
        public const float Rad2Deg = 180f / MathF.PI;

        public static float Atan2(float y, float x) => MathF.Atan2(y, x);
    }

    // Inspector attributes: they change nothing here.
    public class SerializeField : Attribute { }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
