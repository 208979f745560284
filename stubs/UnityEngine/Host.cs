// Stand-in for the Unity engine: the engine loop (frames, messages, coroutines, Invokes, physics
// steps, destroys and level loads) and the host's part: hand in the scene, run a frame, set input,
// read the GUI boxes, and a reset for tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public string method;
            public float time;
            public int frame;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static HashSet<GameObject> kept = new HashSet<GameObject>();
        internal static List<GameObject> toDestroy = new List<GameObject>();
        internal static List<Routine> routines = new List<Routine>();
        internal static int pendingLevel = -1;
        static bool building;
        static Action buildScene;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>The GUI boxes drawn in the last frame.</summary>
        public static List<(Rect rect, string text)> boxes = new List<(Rect, string)>();

        /// <summary>Hands in the method that builds the scene (level 0), then builds and awakes it.</summary>
        public static void Play(Action build)
        {
            buildScene = build;
            Build();
        }

        /// <summary>Input that lasts one frame: an axis with its value, a button, or "Mouse" and a mouse button.</summary>
        public static void Press(string input, float value = 1f) => Input.held[input] = value;

        public static void Frame()
        {
            Time.frameCount++;
            foreach (Rigidbody2D body in Live<Rigidbody2D>()) body.Step();
            Triggers();
            foreach (MonoBehaviour script in Live<MonoBehaviour>())
                if (script.awoken && !script.started && script.enabled)
                {
                    script.started = true;
                    Send(script, "Start");
                }
            SendToRunning("Update");
            foreach (Routine routine in routines.ToList())
            {
                if (Time.frameCount < routine.frame || Time.time < routine.time - 1e-4f) continue;
                routines.Remove(routine);
                if (routine.method != null) Send(routine.owner, routine.method);
                else if (Alive(routine.owner)) Step(routine);
            }
            boxes.Clear();
            SendToRunning("OnGUI");
            Input.held.Clear();
            FlushDestroys();
            if (pendingLevel < 0) return;
            int level = pendingLevel;
            pendingLevel = -1;
            foreach (GameObject root in objects.Where(o => o.transform.parent == null && !kept.Contains(o)).ToList()) Kill(root);
            Build();
            FlushDestroys();
            Application.loadedLevel = level;
            foreach (MonoBehaviour script in Live<MonoBehaviour>()) Send(script, "OnLevelWasLoaded", level);
        }

        /// <summary>Destroys every object, kept and prefab ones too, and clears time and input.</summary>
        public static void Reset()
        {
            foreach (GameObject o in objects.ToList()) Kill(o);
            kept.Clear();
            toDestroy.Clear();
            routines.Clear();
            touching.Clear();
            boxes.Clear();
            Input.held.Clear();
            Input.mousePosition = default;
            Time.frameCount = 0;
            pendingLevel = -1;
            Application.loadedLevel = 0;
        }

        static void Build()
        {
            building = true;
            buildScene();
            building = false;
            foreach (GameObject root in objects.Where(o => o.transform.parent == null).ToList()) Awaken(root);
        }

        /// <summary>Awake, once, to each script of an object active in the hierarchy and of its children.</summary>
        internal static void Awaken(GameObject o)
        {
            if (building || o.destroyed || !o.activeInHierarchy) return;
            foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>().ToList())
                if (!script.awoken)
                {
                    script.awoken = true;
                    Send(script, "Awake");
                }
            foreach (Transform child in o.transform.children.ToList()) Awaken(child.gameObject);
        }

        internal static void Step(Routine routine)
        {
            if (!routine.steps.MoveNext()) return;
            routine.frame = Time.frameCount + 1;
            routine.time = routine.steps.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
            routines.Add(routine);
        }

        internal static List<T> Live<T>() where T : Component =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        static bool Alive(Component c) => !c.destroyed && c.gameObject.activeInHierarchy;

        /// <summary>Calls the method of that name, private or public, where the script has one.</summary>
        static void Send(object target, string name, params object[] args)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != null; t = t.BaseType)
                    method = t.GetMethod(name, Members | BindingFlags.DeclaredOnly);
                methods[(type, name)] = method;
            }
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        //To every started, enabled script that is still alive when its turn comes.
        static void SendToRunning(string name)
        {
            foreach (MonoBehaviour script in Live<MonoBehaviour>())
                if (script.started && script.enabled && Alive(script)) Send(script, name);
        }

        static void SendToObject(GameObject o, string name, object arg)
        {
            foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>().ToList()) Send(script, name, arg);
        }

        /// <summary>OnTriggerEnter2D to both objects where a body's collider starts to overlap a trigger.</summary>
        static void Triggers()
        {
            // In this stub only box colliders are checked, and only OnTriggerEnter2D is sent;
            // Unity also sends OnTriggerStay2D while the overlap lasts and OnTriggerExit2D when it
            // ends.
            var colliders = Live<BoxCollider2D>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            foreach (BoxCollider2D body in colliders.Where(c => c.GetComponent<Rigidbody2D>() != null))
                foreach (BoxCollider2D trigger in colliders.Where(c => c.isTrigger && c != body && c.Overlaps(body)))
                {
                    now.Add((body, trigger));
                    if (touching.Contains((body, trigger))) continue;
                    SendToObject(body.gameObject, "OnTriggerEnter2D", trigger);
                    SendToObject(trigger.gameObject, "OnTriggerEnter2D", body);
                }
            touching = now;
        }

        static void FlushDestroys()
        {
            foreach (GameObject o in toDestroy.ToList()) Kill(o);
            toDestroy.Clear();
        }

        static void Kill(GameObject o)
        {
            // In this stub, destroying an object or its scripts sends them no message, unlike
            // Unity, which calls OnDisable and OnDestroy on each destroyed script.
            o.destroyed = true;
            objects.Remove(o);
            kept.Remove(o);
            routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, o));
            foreach (Component component in o.components) component.destroyed = true;
            foreach (Transform child in o.transform.children) Kill(child.gameObject);
        }
    }

    public static class Time
    {
        internal static int frameCount;
        /// <summary>
        /// A fixed 0.02 seconds every frame in this stub, so time is just frameCount times 0.02; in
        /// Unity, deltaTime is the measured length of the last frame and varies.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float time => frameCount * deltaTime;
    }

    public static class Input
    {
        internal static Dictionary<string, float> held = new Dictionary<string, float>();

        /// <summary>Stays where the host puts it.</summary>
        public static Vector3 mousePosition;

        public static float GetAxisRaw(string axisName) => held.TryGetValue(axisName, out float value) ? value : 0f;
        public static bool GetButtonDown(string buttonName) => held.ContainsKey(buttonName);
        public static bool GetMouseButtonDown(int button) => held.ContainsKey("Mouse" + button);
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The level loads at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Host.pendingLevel = sceneBuildIndex;
    }
}
