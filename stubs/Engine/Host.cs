// Stand-in for the engine's player loop: scenes in build order, frames, coroutines, contacts and input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host program drives the game through this class: it registers the scenes' building code,
    /// runs frames and hands on the player's keys and tilt.
    /// </summary>
    public static class Host
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
            public float time;
        }

        static (string name, Action build)[] scenes = new (string, Action)[0];
        static List<GameObject> objects = new List<GameObject>();
        static readonly List<GameObject> doomed = new List<GameObject>();
        static List<Routine> routines = new List<Routine>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static int next = -1, frame;
        static float time;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static Vector3 tilt;

        /// <summary>Where the ad stand-in's lines and the addresses OpenURL would open go.</summary>
        public static TextWriter Out = Console.Out;
        /// <summary>Where Debug.Log, print and the scripts' exceptions go.</summary>
        public static TextWriter Log = Console.Error;

        internal static int loadedLevel { get; private set; }
        /// <summary>Set by Application.Quit: the host's loop ends.</summary>
        public static bool quit { get; internal set; }
        public static IEnumerable<GameObject> Objects => objects;

        /// <summary>
        /// Starts afresh with the scenes in build order, progress kept in prefsFile, and the scene named
        /// first loaded, or scene 0 when first is null.
        /// </summary>
        public static void Start(string prefsFile, string first, params (string name, Action build)[] buildOrder)
        {
            scenes = buildOrder;
            PlayerPrefs.Open(prefsFile);
            Time.timeScale = 1;
            AudioListener.pause = false;
            keys.Clear();
            tilt = new Vector3(0, 0, 0);
            quit = false;
            Load(first ?? scenes[0].name);
            LoadNow();
        }

        public static void Press(KeyCode key) => keys.Add(key);
        public static void Tilt(float x) => tilt = new Vector3(x, 0, 0);

        internal static void Load(string name)
        {
            int index = Array.FindIndex(scenes, s => s.name == name);
            if (index < 0)
            {
                throw new ArgumentException("no scene named " + name + " in the build");
            }
            Load(index);
        }

        internal static void Load(int index) => next = index;

        internal static AsyncOperation LoadAsync(string name)
        {
            Load(name);
            var load = new AsyncOperation();
            loads.Add(load);
            return load;
        }

        static void LoadNow()
        {
            // The old scene's objects are dropped without any message, where Unity would send
            // OnDestroy to their behaviours.
            objects = new List<GameObject>();
            routines = new List<Routine>();
            touching = new HashSet<(Collider, Collider)>();
            loadedLevel = next;
            next = -1;
            scenes[loadedLevel].build();
            // An asynchronous load here is done at once at the start of the next frame, while in
            // Unity it can take several frames.
            loads.ForEach(l => l.isDone = true);
            loads.Clear();
        }

        internal static void Register(GameObject gameObject) => objects.Add(gameObject);

        internal static void Destroy(GameObject gameObject) => doomed.Add(gameObject);

        internal static IEnumerable<GameObject> Live() => objects.Where(o => !o.destroyed && o.activeInHierarchy);

        static IEnumerable<MonoBehaviour> Running() =>
            Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled);

        // Behaviours that have had Start, and are still active and enabled when their turn comes.
        static void SendStarted(string message)
        {
            foreach (MonoBehaviour behaviour in Running().Where(b => b.started).ToArray())
            {
                if (behaviour.isActiveAndEnabled)
                {
                    Send(behaviour, message);
                }
            }
        }

        /// <summary>One frame of the given length (before Time.timeScale).</summary>
        public static void Frame(float seconds)
        {
            if (next >= 0)
            {
                LoadNow();
            }
            // Each frame sends only Start, Update and LateUpdate; no FixedUpdate is sent, unlike
            // Unity.
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            foreach (MonoBehaviour behaviour in Running().ToArray())
            {
                if (!behaviour.started && behaviour.isActiveAndEnabled)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            // Contacts come from box overlap alone, with no Rigidbody needed. Unity sends trigger
            // and collision messages only when one of the pair has a Rigidbody.
            Contacts();
            SendStarted("Update");
            foreach (Routine routine in routines.ToArray())
            {
                if (frame > routine.frame && time >= routine.time)
                {
                    Step(routine);
                }
            }
            SendStarted("LateUpdate");
            foreach (GameObject gameObject in doomed.ToArray())
            {
                Remove(gameObject);
            }
            doomed.Clear();
            keys.Clear();
        }

        static void Remove(GameObject gameObject)
        {
            gameObject.destroyed = true;
            objects.Remove(gameObject);
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                Remove(child.gameObject);
            }
            gameObject.transform.Attach(null);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            GameObject owner = routine.owner.gameObject;
            bool more = false;
            if (!owner.destroyed && owner.activeInHierarchy)
            {
                try
                {
                    more = routine.steps.MoveNext();
                }
                catch (Exception e)
                {
                    Log.WriteLine(e);
                }
            }
            if (!more)
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = frame;
            routine.time = time + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        /// <summary>
        /// Two active colliders whose boxes begin to overlap send OnTriggerEnter (when either is a
        /// trigger) or OnCollisionEnter to every behaviour on both objects.
        /// </summary>
        static void Contacts()
        {
            // The box takes no account of the object's scale, which Unity applies to a
            // BoxCollider.
            var boxes = Live().SelectMany(o => o.components.OfType<BoxCollider>())
                .Select(c => (collider: c, min: c.transform.position + c.center - c.size / 2, max: c.transform.position + c.center + c.size / 2))
                .ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Length; i++)
            {
                for (int j = i + 1; j < boxes.Length; j++)
                {
                    var (a, b) = (boxes[i], boxes[j]);
                    if (a.collider.gameObject == b.collider.gameObject
                        || a.min.x > b.max.x || b.min.x > a.max.x || a.min.y > b.max.y || b.min.y > a.max.y
                        || a.min.z > b.max.z || b.min.z > a.max.z)
                    {
                        continue;
                    }
                    now.Add((a.collider, b.collider));
                    if (!touching.Contains((a.collider, b.collider)))
                    {
                        Touch(a.collider, b.collider);
                        Touch(b.collider, a.collider);
                    }
                }
            }
            // Pairs that stop overlapping are just forgotten: no OnTriggerExit, OnTriggerStay or
            // OnCollisionExit is ever sent, unlike Unity.
            touching = now;
        }

        static void Touch(Collider self, Collider other)
        {
            bool trigger = self.isTrigger || other.isTrigger;
            foreach (MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
            {
                if (behaviour.isActiveAndEnabled && !self.gameObject.destroyed)
                {
                    if (trigger)
                    {
                        Send(behaviour, "OnTriggerEnter", other);
                    }
                    else
                    {
                        Send(behaviour, "OnCollisionEnter", new Collision(other.gameObject));
                    }
                }
            }
        }

        static void Send(MonoBehaviour behaviour, string message, object argument = null)
        {
            var key = (behaviour.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                messages[key] = method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            try
            {
                method?.Invoke(behaviour, argument == null ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Log.WriteLine(e.InnerException);
            }
        }
    }

    public static class Application
    {
        public static int loadedLevel => Host.loadedLevel;

        public static void LoadLevel(string name) => Host.Load(name);
        public static void LoadLevel(int index) => Host.Load(index);
        public static void Quit() => Host.quit = true;

        /// <summary>No browser here: the address is written on the screen output.</summary>
        public static void OpenURL(string url) => Host.Out.WriteLine("open " + url);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    /// <summary>
    /// Only Escape exists here, unlike Unity's KeyCode, which names every key.
    /// </summary>
    public enum KeyCode { Escape }

    public static class Input
    {
        public static Vector3 acceleration => Host.tilt;

        /// <summary>True during the one frame after the key was pressed.</summary>
        public static bool GetKeyDown(KeyCode key) => Host.keys.Contains(key);
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Log.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Host.Load(sceneName);
        public static AsyncOperation LoadSceneAsync(string sceneName) => Host.LoadAsync(sceneName);
    }
}
