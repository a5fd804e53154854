// Stand-in for the Unity player's loop (the host's part): runs frames by Unity's rules (Awake and
// OnEnable on activation, Start before the first Update, coroutines on scaled time, destroys and
// scene loads at the end of the frame), delivers keys, and resets all engine state for tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The build list: scene names by build index.</summary>
        public static string[] scenes = new string[0];

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static int pendingScene = -1;
        static double time;
        static int frame;

        /// <summary>Runs one frame: Starts, FixedUpdate, Update, due coroutines, then the end of frame.</summary>
        public static void Step(float seconds)
        {
            frame++;
            time += seconds * Time.timeScale;
            keysDown.UnionWith(keysPressed);
            keysPressed.Clear();
            foreach (MonoBehaviour m in Running())
            {
                if (!m.started && m.enableCalled)
                {
                    m.started = true;
                    Call(m, "Start");
                }
            }
            // FixedUpdate runs exactly once per frame here, whatever the frame's length. Unity
            // runs it on a fixed timestep, zero or several times per frame.
            foreach (string message in new[] { "FixedUpdate", "Update" })
            {
                foreach (MonoBehaviour m in Running())
                {
                    if (m.started && m.enableCalled)
                    {
                        Call(m, message);
                    }
                }
            }
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.done && frame > co.frame && time >= co.resumeAt - 1e-6)
                {
                    Advance(co);
                }
            }
            coroutines.RemoveAll(co => co.done);
            foreach (Object o in destroyQueue.ToArray())
            {
                DestroyNow(o);
            }
            destroyQueue.Clear();
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                foreach (GameObject go in objects.ToArray())
                {
                    if (go.transform.parent == null && !go.keep)
                    {
                        DestroyNow(go);
                    }
                }
                SceneManager.Loaded(new Scene(scenes[index], index));
            }
            keysDown.Clear();
        }

        /// <summary>Runs frames of 1/60 s for that many seconds.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60); i > 0; i--)
            {
                Step(1f / 60);
            }
        }

        /// <summary>Makes Input.GetKeyDown(key) true during the next frame.</summary>
        public static void Press(KeyCode key)
        {
            keysPressed.Add(key);
        }

        /// <summary>Drops every object, PlayerPrefs, time, time scale, scene and the plug-ins' state.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            keysDown.Clear();
            keysPressed.Clear();
            PlayerPrefs.values.Clear();
            pendingScene = -1;
            time = 0;
            frame = 0;
            Time.timeScale = 1f;
            AudioListener.volume = 1f;
            Application.Reset();
            SceneManager.Reset();
            ConsoliAds.Reset();
            PELDERIXInAppPurchases.Reset();
            GooglePlayGames.PlayGamesPlatform.Reset();
        }

        static List<MonoBehaviour> Running()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour m)
                    {
                        list.Add(m);
                    }
                }
            }
            return list;
        }

        internal static void Log(string message, LogType type)
        {
            Console.WriteLine(type == LogType.Log ? message : type + ": " + message);
            Application.Raise(message, "", type);
        }

        /// <summary>Brings a component's Awake/OnEnable/OnDisable in line with its object's state.</summary>
        internal static void Sync(Component c)
        {
            if (c.gameObject.activeInHierarchy && !c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            if (c is Behaviour b)
            {
                bool on = b.awoken && b.enabled && b.gameObject.activeInHierarchy;
                if (on != b.enableCalled)
                {
                    b.enableCalled = on;
                    Call(b, on ? "OnEnable" : "OnDisable");
                }
            }
        }

        /// <summary>Syncs an object and its children after its active state changed; inactive ones lose their coroutines.</summary>
        internal static void Refresh(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                Sync(c);
            }
            if (!go.activeInHierarchy)
            {
                coroutines.ForEach(co => co.done |= co.owner.gameObject == go);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Refresh(child.gameObject);
            }
        }

        static void DestroyNow(Object o)
        {
            if (!o)
            {
                return;
            }
            if (o is Component c)
            {
                // A component destroyed on its own is dropped without OnDisable or OnDestroy,
                // unlike Unity, which calls both.
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            GameObject go = (GameObject)o;
            go.dying = true;
            Refresh(go);
            Gone(go);
            if (go.transform.parent != null)
            {
                go.transform.parent.children.Remove(go.transform);
            }
        }

        static void Gone(GameObject go)
        {
            foreach (Component c in go.components)
            {
                if (c.awoken)
                {
                    Call(c, "OnDestroy");
                }
                c.destroyed = true;
            }
            go.destroyed = true;
            objects.Remove(go);
            go.transform.children.ForEach(child => Gone(child.gameObject));
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!", LogType.Error);
                return null;
            }
            Coroutine co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext())
                {
                    co.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                co.done = true;
                Log(e.ToString(), LogType.Exception);
                return;
            }
            co.frame = frame;
            // Only WaitForSeconds delays a coroutine here. Any other yielded value, including
            // WaitForEndOfFrame or a nested Coroutine, resumes it on the next frame, whereas Unity
            // makes a coroutine that yields another coroutine wait until that one finishes.
            co.resumeAt = co.routine.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }

        /// <summary>
        /// Calls a message (any visibility) with arg where the method takes one and hasArg is set,
        /// else without; an exception is logged and the frame goes on.
        /// </summary>
        internal static void Call(Component target, string method, object arg = null, bool hasArg = false)
        {
            Type type = target.GetType();
            MethodInfo found = null;
            if (hasArg || !messages.TryGetValue((type, method), out found))
            {
                for (Type t = type; t != typeof(Object) && found == null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        ParameterInfo[] ps = m.GetParameters();
                        if (m.Name == method && (ps.Length == 0 || hasArg && ps.Length == 1 && (arg == null || ps[0].ParameterType.IsInstanceOfType(arg))))
                        {
                            found = ps.Length == 1 || found == null ? m : found;
                        }
                    }
                }
                if (!hasArg)
                {
                    messages[(type, method)] = found;
                }
            }
            if (found == null)
            {
                return;
            }
            try
            {
                // The return value is dropped, so an IEnumerator Start or other coroutine-shaped
                // message never runs its body here, while Unity runs such a Start as a coroutine.
                found.Invoke(target, found.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Log(e.InnerException.ToString(), LogType.Exception);
            }
        }
    }
}
