// Stand-in for the Unity player loop, which the scripts never call but rely on: the scenes in build
// order, scene loading, the frames (Start, trigger stays, Update, then due Invokes and coroutines),
// scaled time, asynchronous loads and trigger and collision messages. Frames run in simulated time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Each frame advances simulated time by this many seconds, times Time.timeScale, rather
        /// than the real time between frames that Unity measures.
        /// </summary>
        public const float frame = 0.02f;
        // The scenes in build order, each a builder that makes its objects as the scene file would.
        public static List<(string name, Action build)> scenes = new List<(string, Action)>();
        public static List<GameObject> objects = new List<GameObject>();
        public static bool quit;
        public static KeyCode keyUp;
        internal static bool building;
        internal static int loaded = -1, frameCount;
        internal static double now;
        internal static int? pending;
        internal static List<Job> jobs = new List<Job>();
        static List<AsyncOperation> loads = new List<AsyncOperation>();
        static List<(Collider other, GameObject trigger)> inside = new List<(Collider, GameObject)>();

        internal class Job
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public double due;
            public int frame;
            public AsyncOperation load;
        }

        internal static int Index(string name)
        {
            int i = scenes.FindIndex(s => string.Equals(s.name, name, StringComparison.OrdinalIgnoreCase));
            if (i < 0) Debug.LogError("Scene '" + name + "' is not in the build");
            return i;
        }

        internal static void Load(int index)
        {
            if (index >= 0 && index < scenes.Count) pending = index;
        }

        internal static AsyncOperation LoadAsync(string name)
        {
            var op = new AsyncOperation { scene = Index(name) };
            if (op.scene >= 0) loads.Add(op);
            return op;
        }

        static void Apply()
        {
            loaded = pending.Value;
            pending = null;
            foreach (var g in objects.Where(g => g.transform.parent is null && !g.kept).ToList()) g.Remove();
            Console.WriteLine("scene " + scenes[loaded].name);
            int first = objects.Count;
            building = true;
            scenes[loaded].build();
            building = false;
            foreach (var g in objects.Skip(first).ToList())
                if (g.activeInHierarchy) Wake(g, true);
        }

        // Awake the first time, then OnEnable. A freshly loaded scene wakes object by object, in the
        // order they were made; an object activated later wakes with its active children.
        internal static void Wake(GameObject g, bool loading)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (!g.activeInHierarchy) return;
                if (!b.awoken) { b.awoken = true; b.Send("Awake"); }
                else if (loading) continue;
                if (b.enabled && b) b.Send("OnEnable");
            }
            if (!loading)
                foreach (var t in g.transform.children.ToList())
                    if (t.gameObject.activeInHierarchy) Wake(t.gameObject, false);
        }

        static List<MonoBehaviour> Live() => objects.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        public static void Step()
        {
            if (pending != null) Apply();
            frameCount++;
            Time.deltaTime = frame * Time.timeScale;
            foreach (var b in Live())
                if (b && !b.started && b.gameObject.activeInHierarchy) { b.started = true; b.Send("Start"); }
            inside.RemoveAll(p => !p.trigger || !p.other);
            foreach (var (other, trigger) in inside.ToList())
                if (trigger.activeInHierarchy) Message(trigger, "OnTriggerStay", other);
            foreach (var b in Live())
                if (b && b.started && b.gameObject.activeInHierarchy) b.Send("Update");
            now += (double)frame * Time.timeScale;
            foreach (var op in loads)
            {
                // Loading progress rises by 0.01 a frame and stops at 0.9, so a load takes at
                // least 90 frames to activate. In Unity, the pace depends on the real load.
                op.progress = Math.Min(0.9f, op.progress + 0.01f);
                if (op.progress >= 0.9f && op.allowSceneActivation) { op.isDone = true; op.progress = 1; pending = op.scene; }
            }
            loads.RemoveAll(op => op.isDone);
            foreach (var j in jobs.ToList())
            {
                if (!j.owner) jobs.Remove(j);
                else if (j.frame == frameCount || now < j.due - 1e-4 || (j.load != null && !j.load.isDone)) continue;
                else if (j.method == null) Resume(j);
                else { jobs.Remove(j); j.owner.Send(j.method); }
            }
            keyUp = KeyCode.None;
        }

        // Runs that many frames; a scene load they leave waiting is done with one frame more.
        public static void Run(int frames)
        {
            for (int i = 0; i < frames && !quit; i++) Step();
            if (pending != null && !quit) Step();
        }

        internal static void Later(MonoBehaviour owner, string method, float delay) =>
            jobs.Add(new Job { owner = owner, method = method, due = now + delay, frame = frameCount });

        internal static void Resume(Job j)
        {
            jobs.Remove(j);
            try
            {
                if (!j.routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return;
            }
            j.frame = frameCount;
            j.due = now + ((j.routine.Current as WaitForSeconds)?.seconds ?? 0);
            j.load = j.routine.Current as AsyncOperation;
            jobs.Add(j);
        }

        static void Message(GameObject g, string message, object argument)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) b.Send(message, argument);
        }

        /// <summary>
        /// Here only the trigger object's scripts get OnTriggerEnter, OnTriggerStay and
        /// OnTriggerExit. Unity also sends these messages to the scripts on the other collider's
        /// object.
        /// </summary>
        public static bool Enter(Collider other, GameObject trigger)
        {
            if (inside.Contains((other, trigger))) return false;
            inside.Add((other, trigger));
            Message(trigger, "OnTriggerEnter", other);
            return true;
        }

        public static bool Exit(Collider other, GameObject trigger)
        {
            if (!inside.Remove((other, trigger))) return false;
            Message(trigger, "OnTriggerExit", other);
            return true;
        }

        /// <summary>
        /// OnCollisionEnter reaches only the target's scripts here; Unity sends it to both
        /// colliding objects.
        /// </summary>
        public static void Hit(GameObject other, GameObject target) =>
            Message(target, "OnCollisionEnter", new Collision { gameObject = other });
    }
}
