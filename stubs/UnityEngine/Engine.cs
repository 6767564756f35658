// The Unity engine's stand-in: the player loop, messages, cloning and destroying, scenes, and the
// static services that src/ calls (Time, Input, Random, Debug, PlayerPrefs, Application, SceneManager).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal const float Step = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static int frame;
        internal static string activeScene = "", sceneToLoad;
        internal static bool quitRequested;
        static readonly Dictionary<Object, float> destroys = new Dictionary<Object, float>();
        static readonly List<(float time, int order, Animator animator, Action<GameObject> action)> events = new List<(float, int, Animator, Action<GameObject>)>();
        static int eventOrder;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static List<GameObject> Active() => objects.Where(o => !o.destroyed && o.activeInHierarchy).ToList();

        internal static List<T> ActiveComponents<T>() => Active().SelectMany(o => o.GetComponents<T>()).ToList();

        // One frame: Awake, Start, FixedUpdate, the physics step, Update, animation events, LateUpdate,
        // then the destroys and scene loads that are due.
        internal static void Frame()
        {
            // Awake runs at the start of the first frame a component is found active, not at
            // creation as in Unity. Objects a builder makes during a load therefore wake on the
            // next frame.
            foreach (Behaviour behaviour in ActiveComponents<Behaviour>().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            foreach (Behaviour behaviour in ActiveComponents<Behaviour>().Where(b => b.awoken && !b.started))
            {
                if (!behaviour.enabled || behaviour.IsDestroyed) continue;
                behaviour.started = true;
                if (behaviour is Animator animator) animator.Play("");
                else Call(behaviour, "Start");
            }
            Send("FixedUpdate");
            Physics2D.Simulate();
            Send("Update");
            RunEvents();
            Send("LateUpdate");
            foreach (Object due in destroys.Where(d => d.Value <= Time.time + 0.001f).Select(d => d.Key).ToList())
            {
                destroys.Remove(due);
                DestroyNow(due);
            }
            if (sceneToLoad != null) LoadNow(sceneToLoad);
            frame++;
            Input.EndFrame();
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour script in ActiveComponents<MonoBehaviour>())
                if (script.started && script.enabled && !script.IsDestroyed && script.gameObject.activeInHierarchy)
                    Call(script, message);
        }

        // Finds the message on the most derived class that declares it, private and base-class ones included.
        internal static void Call(Component target, string message, params object[] args)
        {
            if (!methods.TryGetValue((target.GetType(), message), out MethodInfo method))
            {
                for (Type type = target.GetType(); method == null && type != typeof(Component); type = type.BaseType)
                    method = type.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(target.GetType(), message)] = method;
            }
            if (method == null || method.GetParameters().Length != args.Length) return;
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static void Schedule(Animator animator, float time, Action<GameObject> action)
        {
            events.Add((time, eventOrder++, animator, action));
        }

        static void RunEvents()
        {
            while (true)
            {
                var due = events.Where(e => e.time <= Time.time + 0.001f).OrderBy(e => e.time).ThenBy(e => e.order).ToList();
                if (due.Count == 0) return;
                events.Remove(due[0]);
                if (due[0].animator.IsDestroyed || !due[0].animator.gameObject.activeInHierarchy) continue;
                try
                {
                    due[0].action(due[0].animator.gameObject);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        internal static void ScheduleDestroy(Object target, float time)
        {
            if (!destroys.TryGetValue(target, out float earlier) || time < earlier) destroys[target] = time;
        }

        internal static void DestroyNow(Object target)
        {
            if (target.IsDestroyed) return;
            if (target is Component component)
            {
                if (component is MonoBehaviour && component.awoken) Call(component, "OnDestroy");
                component.destroyed = true;
                component.gameObject.components.Remove(component);
                return;
            }
            GameObject gameObject = (GameObject)target;
            foreach (Transform child in gameObject.transform.children.ToList()) DestroyNow(child.gameObject);
            foreach (MonoBehaviour script in gameObject.GetComponents<MonoBehaviour>())
                if (script.awoken) Call(script, "OnDestroy");
            gameObject.destroyed = true;
            gameObject.transform.parent?.children.Remove(gameObject.transform);
            objects.Remove(gameObject);
        }

        // Every object not kept goes, the scene takes the name, and the host's builder for it runs.
        internal static void LoadNow(string name)
        {
            sceneToLoad = null;
            foreach (GameObject gameObject in objects.Where(o => o.transform.parent == null && !o.keep).ToList())
                DestroyNow(gameObject);
            activeScene = name;
            if (builders.TryGetValue(name, out Action build)) build();
        }

        // Clones the object and its children; each component is a new instance with the original's
        // public fields (and the stand-in's own) copied, references as they are.
        internal static GameObject Clone(GameObject source, Transform parent, string name)
        {
            // Unlike Unity's Instantiate, references to objects inside the copied hierarchy are
            // not pointed at their copies. Non-public fields of game scripts are not copied
            // either, even ones Unity would serialize.
            GameObject clone = new GameObject(name) { tag = source.tag };
            clone.SetActive(source.activeSelf);
            Transform transform = clone.transform;
            transform.localPosition = parent == null ? source.transform.position : source.transform.localPosition;
            transform.localScale = source.transform.localScale;
            transform.rotation = source.transform.rotation;
            if (parent != null) transform.AttachLocal(parent);
            foreach (Component component in source.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                Component copy = clone.AddComponent(component.GetType());
                for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                        if ((field.Attributes & FieldAttributes.NotSerialized) == 0 && (field.IsPublic || type.Assembly == typeof(Engine).Assembly))
                            field.SetValue(copy, field.GetValue(component));
            }
            foreach (Transform child in source.transform.children.ToList())
                Clone(child.gameObject, transform, child.gameObject.name);
            return clone;
        }

        internal static void Reset()
        {
            foreach (GameObject gameObject in objects.Where(o => o.transform.parent == null).ToList()) DestroyNow(gameObject);
            objects.Clear();
            destroys.Clear();
            events.Clear();
            frame = 0;
            activeScene = "";
            sceneToLoad = null;
            quitRequested = false;
            Input.axes.Clear();
            Input.keys.Clear();
            Input.EndFrame();
            PlayerPrefs.ints.Clear();
            Random.InitState(0);
            Physics2D.contacts.Clear();
        }
    }

    public static class Time
    {
        /// <summary>
        /// Time moves only in whole 0.02 s frames. It stays fixed within a frame and reads 2.0
        /// after 100 frames; Unity's follows the clock, and its deltaTime varies.
        /// </summary>
        public static float time => Engine.frame * Engine.Step;
        public static float deltaTime => Engine.Step;
        public static float fixedDeltaTime => Engine.Step;
    }

    public enum KeyCode { O }

    // The host sets the axes and held keys for the coming frames; key presses compare with the frame before.
    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<string> keys = new HashSet<string>();
        static readonly HashSet<string> keysBefore = new HashSet<string>();

        /// <summary>
        /// Returns the set value at once with no smoothing, and 0 for an unknown axis. Unity eases
        /// keyboard axes and throws for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
        public static bool GetKeyDown(string name) => keys.Contains(name) && !keysBefore.Contains(name);
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLower());
        public static bool GetKeyUp(string name) => !keys.Contains(name) && keysBefore.Contains(name);

        internal static void EndFrame()
        {
            keysBefore.Clear();
            keysBefore.UnionWith(keys);
        }
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 0, so every run repeats the same sequence. Unity seeds randomly at startup.
        /// </summary>
        static System.Random generator = new System.Random(0);

        public static float value => (float)generator.NextDouble();
        public static void InitState(int seed) => generator = new System.Random(seed);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
        /// <summary>
        /// Draws nothing; Unity draws the ray in the editor's scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir) { }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        /// <summary>
        /// Values live only in memory and Reset clears them, whereas Unity's persist between runs.
        /// </summary>
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Application
    {
        /// <summary>
        /// Only sets a flag and stops nothing itself, unlike Unity's player, which exits.
        /// </summary>
        public static void Quit() => Engine.quitRequested = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
