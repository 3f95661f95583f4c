// Part of the engine stand-in: the objects of the loaded scenes and the frame loop that the host runs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Scene
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();

        /// <summary>Runs after the scripts' updates and coroutines in each frame (the tween library hooks in here).</summary>
        public static event Action LateFrame;

        /// <summary>Every active object, depth first, roots in the order they came.</summary>
        public static IEnumerable<GameObject> Active()
        {
            foreach (var root in roots.ToArray())
                foreach (var go in Walk(root))
                    yield return go;
        }

        static IEnumerable<GameObject> Walk(GameObject go)
        {
            if (!go.active || go.destroyed) yield break;
            yield return go;
            foreach (var child in go.transform.children.ToArray())
                foreach (var c in Walk(child.gameObject))
                    yield return c;
        }

        /// <summary>Ends every object, load and routine, and sets game time back to 0.</summary>
        public static void Reset()
        {
            foreach (var root in roots.ToArray()) Remove(root);
            doomed.Clear();
            coroutines.Clear();
            loads.Clear();
            Time.time = 0;
            Application.quitRequested = false;
        }

        /// <summary>Adds an object built by the host to the current scene.</summary>
        public static void Add(GameObject go) => roots.Add(go);

        /// <summary>One frame of seconds of game time.</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            Time.time += seconds;
            var behaviours = Active().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in behaviours)
                if (!b.started && b.enabled && b.gameObject.activeInHierarchy && b.Alive)
                {
                    b.started = true;
                    b.Call("Start");
                }
            foreach (var b in behaviours)
                if (b.started && b.enabled && b.gameObject.activeInHierarchy && b.Alive)
                    b.Call("Update");
            foreach (var co in coroutines.ToArray())
                if (!co.done && co.owner && co.resumeAt <= Time.time + 1e-4f) co.Step();
            coroutines.RemoveAll(co => co.done || !co.owner);
            LateFrame?.Invoke();
            Input.Clear();
            foreach (var o in doomed.ToArray()) Remove(o);
            doomed.Clear();
            foreach (var load in loads.ToArray())
            {
                if (load.allowSceneActivation) { loads.Remove(load); LoadNow(load.scene); load.progress = 1; load.isDone = true; }
                else load.progress = Math.Min(0.9f, load.progress + 0.1f);
            }
        }

        static void Remove(GameObject go)
        {
            roots.Remove(go);
            go.transform.parent?.children.Remove(go.transform);
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (var child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        internal static void LoadNow(string name)
        {
            foreach (var root in roots.ToArray())
                if (!root.kept) Remove(root);
            SceneManagement.SceneManager.builders[name]();
        }
    }

    public static class Time
    {
        public static float deltaTime;
        /// <summary>
        /// Game time and the frame's step are plain writable fields in this stub, set by its frame
        /// loop, unlike Unity, where Time.time and Time.deltaTime are read-only.
        /// </summary>
        public static float time;
    }

    public static class Application
    {
        /// <summary>Set once the game asks to end; the host watches it.</summary>
        public static bool quitRequested;

        public static void Quit() => quitRequested = true;

        public static AsyncOperation LoadLevelAsync(string name)
        {
            var op = new AsyncOperation { scene = name };
            Scene.loads.Add(op);
            return op;
        }
    }

    public class AsyncOperation
    {
        internal string scene;
        public bool allowSceneActivation = true;
        public float progress;
        public bool isDone;
    }

    /// <summary>
    /// Only the two landscape orientations exist here, unlike Unity, which also has the portrait
    /// ones.
    /// </summary>
    public enum ScreenOrientation { LandscapeLeft, LandscapeRight }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;

        /// <summary>
        /// The fullscreen argument is ignored in this stub, unlike Unity, which applies it.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    /// <summary>
    /// Only Began exists here, unlike Unity, which also has Moved, Stationary, Ended and Canceled.
    /// </summary>
    public enum TouchPhase { Began }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly List<Touch> touches = new List<Touch>();
        static bool mouseDown;

        public static int touchCount => touches.Count;
        public static Vector3 mousePosition;
        public static Touch GetTouch(int index) => touches[index];
        /// <summary>
        /// Only button 0 can ever report a press in this stub, unlike Unity, which also reports
        /// buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        /// <summary>A touch that begins, and a left mouse press, at a screen point, for the next frame.</summary>
        public static void Tap(Vector2 point)
        {
            touches.Add(new Touch { position = point, phase = TouchPhase.Began });
            mousePosition = point;
            mouseDown = true;
        }

        internal static void Clear()
        {
            touches.Clear();
            mouseDown = false;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

        /// <summary>The host's builder of a scene, run when the scene loads.</summary>
        public static void Register(string name, Action builder) => builders[name] = builder;

        public static void LoadScene(string name) => Scene.LoadNow(name);
    }
}
