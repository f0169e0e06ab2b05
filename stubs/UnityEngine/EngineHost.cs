// Stand-in for the game engine's player loop and scene loading (UnityEngine). The host side, not
// engine API: the program that plays the engine's part runs frames, registers scene builders and
// delivers touches through EngineHost.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Coroutine> invokes = new List<Coroutine>();
        internal static readonly List<string> sceneNames = new List<string>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static int frame;
        internal static string pendingScene;
        internal static string activeScene;

        /// <summary>
        /// The root objects of the running scene, in the order they were made.
        /// </summary>
        public static IList<GameObject> Roots
        {
            get { return roots.AsReadOnly(); }
        }

        /// <summary>
        /// How many scenes have loaded.
        /// </summary>
        public static int Loads { get; private set; }

        /// <summary>
        /// Set when the game asks to quit.
        /// </summary>
        public static bool QuitRequested { get; set; }

        /// <summary>
        /// Scenes load by name or by their build index, the order they are registered in.
        /// </summary>
        public static void RegisterScene(string name, Action build)
        {
            sceneNames.Add(name);
            builders[name] = build;
        }

        /// <summary>
        /// Takes an object out of the scene, as a prefab that scripts copy with Instantiate.
        /// </summary>
        public static void MakeAsset(GameObject go)
        {
            roots.Remove(go);
        }

        /// <summary>
        /// One frame: Start for new scripts, Update, then coroutines and Invoke, then a requested
        /// scene load.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            List<MonoBehaviour> scripts = Scripts();
            foreach (MonoBehaviour mb in scripts)
            {
                if (!mb.started && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    mb.Call("Start");
                }
            }
            foreach (MonoBehaviour mb in scripts)
            {
                if (mb.isActiveAndEnabled)
                    mb.Call("Update");
            }
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!coroutines.Contains(co) || co.steppedFrame == frame)
                    continue;
                if (!co.owner.isActiveAndEnabled || (Wait(co) && !Step(co)))
                    coroutines.Remove(co);
            }
            foreach (Coroutine inv in invokes.ToArray())
            {
                if (inv.owner.destroyed || inv.owner.gameObject.destroyed)
                    invokes.Remove(inv);
                else if (inv.steppedFrame != frame && Wait(inv))
                {
                    invokes.Remove(inv);
                    inv.owner.Call(inv.methodName);
                }
            }
            if (pendingScene != null)
                Load();
        }

        static bool Wait(Coroutine co)
        {
            co.wait -= Time.deltaTime;
            return co.wait <= 0;
        }

        /// <summary>
        /// Resumes a coroutine; false when it has ended.
        /// </summary>
        internal static bool Step(Coroutine co)
        {
            co.steppedFrame = frame;
            if (!co.routine.MoveNext())
                return false;
            var w = co.routine.Current as WaitForSeconds;
            co.wait = w == null ? 0 : w.seconds;
            return true;
        }

        static List<MonoBehaviour> Scripts()
        {
            var all = new List<MonoBehaviour>();
            foreach (GameObject root in roots.ToArray())
                all.AddRange(root.transform.GetComponentsInChildren<MonoBehaviour>(false));
            return all;
        }

        /// <summary>
        /// Destroys every object of the scene, then builds the requested one.
        /// </summary>
        static void Load()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject root in roots.ToArray())
                Object.Destroy(root);
            coroutines.Clear();
            invokes.Clear();
            activeScene = name;
            Loads++;
            builders[name]();
        }

        /// <summary>
        /// A tap on a button: its listeners run when it is active and interactable.
        /// </summary>
        public static void Click(GameObject go)
        {
            var btn = go.GetComponent<Button>();
            if (btn != null && btn.interactable && go.activeInHierarchy)
                btn.onClick.Invoke();
        }

        public static void PointerDown(GameObject go)
        {
            foreach (IPointerDownHandler h in Handlers<IPointerDownHandler>(go))
                h.OnPointerDown(new PointerEventData());
        }

        public static void PointerUp(GameObject go)
        {
            foreach (IPointerUpHandler h in Handlers<IPointerUpHandler>(go))
                h.OnPointerUp(new PointerEventData());
        }

        static List<T> Handlers<T>(GameObject go) where T : class
        {
            var found = new List<T>();
            if (go.activeInHierarchy)
                found.AddRange(go.components.OfType<T>());
            return found;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>
    /// A load happens at the end of the frame, through the builder the host registered.
    /// </summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            EngineHost.pendingScene = sceneName;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            LoadScene(EngineHost.sceneNames[sceneBuildIndex]);
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = EngineHost.activeScene };
        }
    }
}
