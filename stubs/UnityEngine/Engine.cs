// Stand-in for the Unity engine's object model: it renders, simulates and plays nothing, but it
// runs the scripts' messages, coroutines and frames the way the engine does. Host is the engine's
// own part, for the example and the tests: it steps frames and presses keys.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal readonly List<GameObject> joined = scene;
        internal readonly List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public readonly Transform transform = new Transform();

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
        }

        internal IEnumerable<MonoBehaviour> Scripts => components.OfType<MonoBehaviour>().ToList();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf && component is MonoBehaviour script)
            {
                script.Enable();
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            if (value == activeSelf)
            {
                return;
            }
            activeSelf = value;
            foreach (MonoBehaviour script in Scripts)
            {
                if (value)
                {
                    script.Enable();
                }
                else
                {
                    Host.Send(script, "OnDisable");
                }
            }
        }

        public void SendMessage(string methodName, object value)
        {
            // When no script has the method, this does nothing; Unity's SendMessage with its
            // default options logs an error that the message had no receiver.
            foreach (MonoBehaviour script in Scripts)
            {
                Host.Send(script, methodName, value);
            }
        }

        public static GameObject Find(string name)
        {
            return scene.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return scene.FirstOrDefault(o => o.activeSelf && o.tag == tag);
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;

        internal void Enable()
        {
            if (!awoken)
            {
                awoken = true;
                Host.Send(this, "Awake");
            }
            Host.Send(this, "OnEnable");
        }

        /// <summary>
        /// Starts the coroutine even when the object is inactive; Unity refuses and logs an error
        /// in that case.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            coroutine.Resume();
            return coroutine;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        double resumeAt;
        int frame;

        internal bool Due => Host.time >= resumeAt && Host.frame > frame;

        internal void Resume()
        {
            Host.routines.Remove(this);
            if (routine.MoveNext())
            {
                frame = Host.frame;
                resumeAt = Host.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
                Host.routines.Add(this);
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Host
    {
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static double time;
        internal static int frame;
        /// <summary>How many scenes have been loaded; the host builds the new one when it changes.</summary>
        public static int loads;

        /// <summary>Presses a key for the next frame.</summary>
        public static void Press(KeyCode key)
        {
            pressed.Add(key);
        }

        /// <summary>One frame: Start, then Update on every active script, then due coroutines.</summary>
        public static void Frame(float seconds = 1 / 60f)
        {
            List<GameObject> scene = GameObject.scene;
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            List<MonoBehaviour> scripts = scene.Where(o => o.activeSelf).SelectMany(o => o.Scripts).ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started && Live(s, scene)))
            {
                script.started = true;
                Send(script, "Start");
            }
            foreach (MonoBehaviour script in scripts.Where(s => s.started && Live(s, scene)))
            {
                Send(script, "Update");
            }
            foreach (Coroutine coroutine in routines.ToList())
            {
                // Only a replaced scene drops a coroutine here, so hiding its object leaves it
                // running, while Unity stops an object's coroutines when the object is
                // deactivated.
                if (coroutine.owner.gameObject.joined != GameObject.scene)
                {
                    routines.Remove(coroutine);
                }
                else if (coroutine.Due)
                {
                    coroutine.Resume();
                }
            }
            pressed.Clear();
        }

        static bool Live(MonoBehaviour script, List<GameObject> scene)
        {
            return scene == GameObject.scene && script.gameObject.activeSelf;
        }

        internal static void Send(MonoBehaviour script, string message, object value = null)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object[] args = method?.GetParameters().Length == 1 ? new[] { value } : null;
            method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
