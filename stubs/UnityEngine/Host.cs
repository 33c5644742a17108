// Stand-in for Unity: the player loop that the example drives (scenes, frames, lifecycle, coroutines).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        // Scene builders by name, as the example registers them.
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        // Set by Application.Quit.
        public static bool quit;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static string sceneName = "";
        internal static string pending;
        internal static bool building;
        internal static double time;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double resumeAt;
        }

        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Starts a fresh run at a scene, as pressing Play in the editor.
        public static void Play(string name)
        {
            foreach (GameObject go in objects.ToArray())
            {
                Object.Destroy(go);
            }
            routines.Clear();
            pending = null;
            quit = false;
            Load(name);
        }

        // Runs one frame with the mouse button (-1 for none) and key held for that frame only.
        public static void Frame(int mouseButton = -1, KeyCode key = KeyCode.None)
        {
            Input.mouse = mouseButton;
            Input.key = key;
            // Each frame advances the clock by a fixed 0.02 seconds in this stub, while Unity's
            // frame time follows the real frame rate.
            time += 0.02;
            Each(b => !b.started, b => { b.started = true; b.Call("Start"); });
            Each(b => b.started, b => b.Call("Update"));
            // FixedUpdate runs exactly once a frame, after Update, in this stub; Unity runs it on
            // its own fixed step before Update, zero or more times a frame.
            Each(b => b.started, b => b.Call("FixedUpdate"));
            foreach (Routine r in routines.ToArray())
            {
                if (routines.Contains(r) && time >= r.resumeAt - 1e-6 && !Step(r))
                {
                    routines.Remove(r);
                }
            }
            foreach (GameObject go in Live())
            {
                go.GetComponent<Animator>()?.Advance();
            }
            Each(b => b.started, b => b.Call("LateUpdate"));
            Input.mouse = -1;
            Input.key = KeyCode.None;
            if (pending != null)
            {
                string name = pending;
                pending = null;
                Load(name);
            }
        }

        // Runs a call as Unity runs a script's: an exception is logged and the game goes on.
        public static void Safe(Action call)
        {
            try
            {
                call?.Invoke();
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null)
                {
                    e = e.InnerException;
                }
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
        }

        // An object kept out of the scene, for Instantiate to copy.
        public static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name);
            objects.Remove(go);
            go.prefab = true;
            return go;
        }

        internal static IEnumerable<GameObject> Live()
        {
            return objects.Where(go => go.activeInHierarchy).ToArray();
        }

        internal static void Load(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Console.WriteLine("Scene '" + name + "' couldn't be loaded because it is not in the build");
                return;
            }
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null && !go.kept)
                {
                    Object.Destroy(go);
                }
            }
            sceneName = name;
            Console.WriteLine("loaded scene " + name);
            building = true;
            try
            {
                build();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in objects.ToArray())
            {
                if (go.activeInHierarchy)
                {
                    Wake(go, false);
                }
            }
        }

        // Awake then OnEnable for each script that has not woken yet; OnEnable alone for the others when enabling.
        internal static void Wake(GameObject go, bool enabling)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy)
                {
                    return;
                }
                if (!b.awoken)
                {
                    b.awoken = true;
                    b.Call("Awake");
                }
                else if (!enabling)
                {
                    continue;
                }
                if (!go.destroyed)
                {
                    b.Call("OnEnable");
                }
            }
        }

        internal static void Enable(GameObject go)
        {
            Wake(go, true);
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    Enable(child.gameObject);
                }
            }
        }

        internal static void Call(MonoBehaviour b, string name)
        {
            MethodInfo m;
            (Type, string) key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out m))
            {
                m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                methods[key] = m;
            }
            if (m != null)
            {
                Safe(() => m.Invoke(b, null));
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, steps = steps };
            if (Step(r))
            {
                routines.Add(r);
            }
        }

        // Hidden or destroyed objects' routines stop.
        internal static void StopRoutines()
        {
            routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
        }

        // Runs a routine up to its next yield; false once it has ended.
        static bool Step(Routine r)
        {
            bool more = false;
            Safe(() => more = r.steps.MoveNext());
            WaitForSeconds wait = more ? r.steps.Current as WaitForSeconds : null;
            r.resumeAt = time + (wait != null ? wait.seconds : 0.001);
            return more;
        }

        static void Each(Func<MonoBehaviour, bool> due, Action<MonoBehaviour> call)
        {
            foreach (GameObject go in Live())
            {
                foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (b.awoken && go.activeInHierarchy && due(b))
                    {
                        call(b);
                    }
                }
            }
        }
    }
}
