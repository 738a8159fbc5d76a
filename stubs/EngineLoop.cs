// Stand-in for the Unity engine: the frame loop that the player would run. Awake, Start,
// FixedUpdate with the 2D physics, Update, due Invokes, Destroy and LoadScene at the end of the
// frame; Time, SceneManager and the scene builders that take the editor's place.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal class Invocation
        {
            public Component owner;
            public string name;
            public Action action;
            public double time;
            public float repeat;
            public long order;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static bool loading;
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static string pendingScene;
        private static double fixedTime;
        private static long invokeCount;

        public const float FixedStep = 0.02f;

        public static string SceneName { get; private set; }
        public static bool QuitRequested { get; internal set; }

        // The objects of the scene, in the order they were made.
        public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed); } }

        public static void RegisterScene(string name, Action builder) { builders[name] = builder; }

        // Forgets every object, pending call and scene (a fresh start of the player).
        public static void Reset()
        {
            objects.Clear();
            destroyQueue.Clear();
            invokes.Clear();
            builders.Clear();
            pendingScene = null;
            SceneName = null;
            QuitRequested = false;
            Time.timeScale = 1f;
            Time.time = 0;
            fixedTime = 0;
        }

        // Takes an object out of the scene so it serves as a prefab: it gets no Awake, Start or Update.
        public static GameObject Prefab(GameObject go)
        {
            foreach (Transform t in go.GetComponentsInChildren<Transform>())
            {
                t.gameObject.inScene = false;
                objects.Remove(t.gameObject);
            }
            return go;
        }

        internal static void RequestScene(string name)
        {
            if (!builders.ContainsKey(name)) throw new ArgumentException("No scene named " + name);
            pendingScene = name;
        }

        // Loads the scene now: used for the first scene, and at the end of a frame.
        public static void LoadNow(string name)
        {
            foreach (GameObject o in objects) o.destroyed = true;
            foreach (GameObject o in objects) foreach (Component c in o.components) c.destroyed = true;
            objects.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            pendingScene = null;
            SceneName = name;
            loading = true;
            try
            {
                builders[name]();
            }
            finally
            {
                loading = false;
            }
            foreach (GameObject o in objects.ToList())
            {
                if (o.transform.parent is null) Awaken(o);
            }
        }

        internal static void Awaken(GameObject go)
        {
            if (!go.activeInHierarchy || !go.inScene) return;
            foreach (Component c in go.components.ToList()) Awaken(c);
            foreach (Transform child in go.transform.children.ToList()) Awaken(child.gameObject);
        }

        internal static void Awaken(Component c)
        {
            if (c is MonoBehaviour b && !b.awoken)
            {
                b.awoken = true;
                MonoBehaviour.SendTo(b, "Awake");
            }
        }

        internal static void Schedule(Component owner, string name, Action action, float delay, float repeat)
        {
            invokes.Add(new Invocation { owner = owner, name = name, action = action, time = Time.time + delay, repeat = repeat, order = invokeCount++ });
        }

        private static IEnumerable<MonoBehaviour> Running()
        {
            return objects.ToList().Where(o => o.activeInHierarchy && !o.destroyed)
                .SelectMany(o => o.components.ToList()).OfType<MonoBehaviour>();
        }

        private static bool Runs(MonoBehaviour b)
        {
            return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy && !b.gameObject.destroyed;
        }

        // Runs one frame of dt seconds of real time.
        public static void Step(float dt)
        {
            foreach (MonoBehaviour b in Running())
            {
                if (Runs(b) && !b.started)
                {
                    b.started = true;
                    MonoBehaviour.SendTo(b, "Start");
                }
            }

            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            float frameDelta = Time.deltaTime;
            while (fixedTime + FixedStep <= Time.time + 1e-6)
            {
                fixedTime += FixedStep;
                Time.deltaTime = FixedStep;
                foreach (MonoBehaviour b in Running())
                {
                    if (Runs(b) && b.started) MonoBehaviour.SendTo(b, "FixedUpdate");
                }
                Physics2D.Simulate(FixedStep);
            }
            Time.deltaTime = frameDelta;

            foreach (MonoBehaviour b in Running())
            {
                if (Runs(b) && b.started) MonoBehaviour.SendTo(b, "Update");
            }

            while (true)
            {
                Invocation next = invokes.Where(i => i.time <= Time.time + 1e-6).OrderBy(i => i.time).ThenBy(i => i.order).FirstOrDefault();
                if (next == null) break;
                invokes.Remove(next);
                if (next.owner.destroyed || next.owner.gameObject.destroyed) continue;
                if (next.repeat > 0)
                {
                    next.time += next.repeat;
                    invokes.Add(next);
                }
                next.action();
            }

            foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();

            if (pendingScene != null) LoadNow(pendingScene);
        }

        private static void DestroyNow(Object o)
        {
            if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject go = (GameObject)o;
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
            go.destroyed = true;
            foreach (Component comp in go.components) comp.destroyed = true;
            go.transform._parent?.children.Remove(go.transform);
            objects.Remove(go);
        }

        // Runs frames of FixedStep until the given seconds of real time have passed.
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FixedStep);
            for (int i = 0; i < frames && !QuitRequested; i++) Step(FixedStep);
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1f;
        internal static double time;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Loads at the end of the frame, as Unity.
        public static void LoadScene(string sceneName) { EngineLoop.RequestScene(sceneName); }
    }
}
