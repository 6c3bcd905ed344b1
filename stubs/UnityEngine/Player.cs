// Stand-in for Unity's player loop, the stand-in's own: builds a scene and prefab copies, runs frames in
// simulated time with Awake, Start, Update, coroutines and end-of-frame destruction, sends the
// application's pause, and resets everything for a fresh launch.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Player
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<MonoBehaviour> toWake = new List<MonoBehaviour>();
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static int building, frame;
        static float pausedSpan;

        /// <summary>The objects with no parent, in creation order.</summary>
        public static IEnumerable<GameObject> Roots => objects.Where(g => g.transform.parent == null);

        /// <summary>Registers the prefab that Resources.Load finds under path.</summary>
        public static void Prefab(string path, Func<GameObject> recipe) =>
            prefabs[path] = new GameObject(path.Substring(path.LastIndexOf('/') + 1), recipe);

        internal static GameObject LoadPrefab(string path) => prefabs.GetValueOrDefault(path);

        public static void Load(Action build) => Build<object>(() =>
        {
            build();
            return null;
        });

        /// <summary>Awake runs once all of it is built and wired, in creation order.</summary>
        internal static T Build<T>(Func<T> make)
        {
            building++;
            T made = make();
            if (--building == 0)
            {
                MonoBehaviour[] woken = toWake.ToArray();
                toWake.Clear();
                Array.ForEach(woken, Wake);
            }
            return made;
        }

        internal static void Wake(GameObject g)
        {
            Array.ForEach(g.GetComponents<MonoBehaviour>(), Wake);
            foreach (Transform child in g.transform)
            {
                Wake(child.gameObject);
            }
        }

        internal static void Wake(MonoBehaviour m)
        {
            if (building > 0)
            {
                toWake.Add(m);
            }
            else if (!m.awoken && m && m.gameObject.activeInHierarchy)
            {
                m.awoken = true;
                m.Send("Awake");
            }
        }

        static bool Runs(MonoBehaviour m) => m && m.enabled && m.gameObject.activeInHierarchy;

        static MonoBehaviour[] Behaviours() => objects.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray();

        public static void Frame()
        {
            frame++;
            // Each frame advances time by exactly 1/targetFrameRate seconds, or 1/60 when no rate
            // is set, unlike Unity, where deltaTime is measured from real elapsed time.
            float dt = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
            Time.deltaTime = dt;
            Time.time += dt;
            Time.unscaledDeltaTime = dt + pausedSpan;
            Time.unscaledTime += dt;
            pausedSpan = 0;
            MonoBehaviour[] all = Behaviours();
            foreach (MonoBehaviour m in all.Where(m => !m.started && Runs(m)))
            {
                m.started = true;
                m.Send("Start");
            }
            foreach (MonoBehaviour m in all.Where(m => m.started && Runs(m)))
            {
                m.Send("Update");
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.wait is WaitForSeconds ? Time.time >= c.until - 1e-4f : !(c.wait is WaitForEndOfFrame) && c.frame < frame)
                {
                    Resume(c);
                }
            }
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            foreach (Coroutine c in coroutines.Where(c => c.wait is WaitForEndOfFrame).ToArray())
            {
                Resume(c);
            }
            Object[] gone = doomed.ToArray();
            doomed.Clear();
            Array.ForEach(gone, Object.DestroyImmediate);
        }

        /// <summary>Runs that much game time, frame by frame.</summary>
        public static void Run(float seconds)
        {
            float end = Time.time + seconds;
            while (Time.time < end - 1e-4f)
            {
                Frame();
            }
        }

        /// <summary>The app goes to the background for that long: no frames and no scaled time pass.</summary>
        public static void Pause(float seconds)
        {
            Send("OnApplicationPause", true);
            EndOfFrame();
            Time.unscaledTime += seconds;
            pausedSpan += seconds;
            Send("OnApplicationPause", false);
        }

        static void Send(string message, object arg)
        {
            foreach (MonoBehaviour m in Behaviours().Where(m => m.gameObject.activeInHierarchy))
            {
                m.Send(message, arg);
            }
        }

        /// <summary>Destroys every object and restarts time: a fresh launch.</summary>
        public static void Reset()
        {
            objects.ToList().ForEach(Object.DestroyImmediate);
            coroutines.Clear();
            doomed.Clear();
            toWake.Clear();
            frame = 0;
            pausedSpan = 0;
            Time.time = Time.unscaledTime = Time.deltaTime = Time.unscaledDeltaTime = 0;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, System.Collections.IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Resume(c);
            return c;
        }

        /// <summary>A coroutine stops when its object is destroyed or inactive.</summary>
        static void Resume(Coroutine c)
        {
            if (!c.owner || !c.owner.gameObject.activeInHierarchy || !c.routine.MoveNext())
            {
                coroutines.Remove(c);
                return;
            }
            c.wait = c.routine.Current;
            c.frame = frame;
            if (c.wait is WaitForSeconds w)
            {
                c.until = Time.time + w.seconds;
            }
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal System.Collections.IEnumerator routine;
        internal object wait;
        internal int frame;
        internal float until;
    }

    /// <summary>
    /// Unity's WaitForSeconds derives from YieldInstruction; this one is a plain class, and Frame
    /// and Resume pick it out by its type alone.
    /// </summary>
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class WaitForEndOfFrame
    {
    }

    /// <summary>
    /// Unity's Time also has timeScale and more clocks; this one has no scale, so scaled and
    /// unscaled time grow by the same step each frame.
    /// </summary>
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
    }
}
