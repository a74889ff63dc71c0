// Stand-in for Unity's player loop, not Unity itself: holds the current scene's objects, builds
// scenes from the builders the host registers, and runs one frame at a time as Unity does:
// Start once before the first Update, Update on enabled scripts of shown objects, coroutines,
// then the end of the frame (WaitForEndOfFrame, Destroy, scene loads).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static string scene;
        public static bool quit;
        internal static string nextScene;
        internal static List<GameObject> destroyed = new List<GameObject>();
        internal static List<AsyncOperation> loads = new List<AsyncOperation>();
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static List<(MonoBehaviour owner, IEnumerator routine)> nextFrame = new List<(MonoBehaviour, IEnumerator)>();
        static List<(MonoBehaviour owner, IEnumerator routine)> endOfFrame = new List<(MonoBehaviour, IEnumerator)>();

        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>
        /// Loads the first scene; its Start runs in the first frame.
        /// </summary>
        public static void Start(string name)
        {
            quit = false;
            loads.Clear();
            nextScene = null;
            Load(name);
        }

        static void Load(string name)
        {
            objects = new List<GameObject>();
            destroyed.Clear();
            nextFrame.Clear();
            endOfFrame.Clear();
            scene = name;
            scenes[name]();
        }

        /// <summary>
        /// Runs one frame with the mouse at the position, its button held or not.
        /// </summary>
        public static void Frame(Vector3 mouse, bool held)
        {
            Input.up = Input.held && !held;
            Input.held = held;
            Input.mousePosition = mouse;
            // The host's frames stand for 60 a second, scaled as Unity scales them.
            Time.deltaTime = Time.timeScale / 60f;
            foreach (AsyncOperation op in loads.ToArray())
            {
                op.Step();
            }
            List<(MonoBehaviour owner, IEnumerator routine)> due = nextFrame;
            nextFrame = new List<(MonoBehaviour, IEnumerator)>();
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component component in go.components)
                {
                    if (component is MonoBehaviour behaviour)
                    {
                        behaviours.Add(behaviour);
                    }
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.started && Runs(behaviour))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.started && Runs(behaviour))
                {
                    Call(behaviour, "Update");
                }
            }
            ResumeAll(due);
            List<(MonoBehaviour owner, IEnumerator routine)> ends = endOfFrame;
            endOfFrame = new List<(MonoBehaviour, IEnumerator)>();
            ResumeAll(ends);
            foreach (GameObject go in destroyed)
            {
                objects.RemoveAll(o => Within(o, go));
            }
            destroyed.Clear();
            if (nextScene != null)
            {
                string name = nextScene;
                nextScene = null;
                Load(name);
            }
        }

        static bool Runs(MonoBehaviour behaviour)
        {
            return behaviour.enabled && behaviour.gameObject.activeInHierarchy && objects.Contains(behaviour.gameObject);
        }

        static bool Within(GameObject go, GameObject root)
        {
            return go == root || (go.transform.parent != null && Within(go.transform.parent.gameObject, root));
        }

        // An exception is printed and the frame goes on.
        static void Call(MonoBehaviour behaviour, string method)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                info?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Print(e.InnerException);
            }
        }

        /// <summary>
        /// Runs the coroutine to its next yield: null waits for the next frame, WaitForEndOfFrame
        /// for the end of this one.
        /// </summary>
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (!routine.MoveNext())
                {
                    return;
                }
            }
            catch (Exception e)
            {
                Print(e);
                return;
            }
            if (routine.Current is WaitForEndOfFrame)
            {
                endOfFrame.Add((owner, routine));
            }
            else
            {
                nextFrame.Add((owner, routine));
            }
        }

        // Coroutines of destroyed objects have stopped.
        static void ResumeAll(List<(MonoBehaviour owner, IEnumerator routine)> routines)
        {
            foreach ((MonoBehaviour owner, IEnumerator routine) in routines)
            {
                if (objects.Contains(owner.gameObject))
                {
                    Resume(owner, routine);
                }
            }
        }

        static void Print(Exception e)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
        }
    }
}
