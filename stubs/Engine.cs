// Stand-in for the Unity player's loop (not Unity's code). These are the host's calls, not Unity API:
// Reset sets up the build's scenes, Frames runs frames, Press, Release and Scroll give input. The
// order of one frame is the one that ../shared/unity-stand-in.md gives.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> toDestroy = new List<GameObject>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static List<string> scenesInBuild = new List<string>();
        internal static int activeScene, pendingScene = -1;
        internal static double time, fixedTime;
        internal static long frame;
        internal static float scroll;

        /// <summary>Set once Application.Quit has been called.</summary>
        public static bool HasQuit { get; internal set; }

        /// <summary>Every object gone, time, input, audio and cursor back; the build's scenes, the first one active.</summary>
        public static void Reset(params string[] scenesInBuild)
        {
            objects.Clear();
            toDestroy.Clear();
            loads.Clear();
            held.Clear();
            down.Clear();
            up.Clear();
            Engine.scenesInBuild = scenesInBuild.ToList();
            activeScene = 0;
            pendingScene = -1;
            time = fixedTime = 0;
            frame = 0;
            scroll = 0;
            HasQuit = false;
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f;
            Time.deltaTime = 0;
            AudioListener.pause = false;
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
        }

        public static void Press(KeyCode key)
        {
            if (held.Add(key)) down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            if (held.Remove(key)) up.Add(key);
        }

        /// <summary>The mouse wheel for the next frame.</summary>
        public static void Scroll(float amount) => scroll = amount;

        public static void Frames(int n = 1)
        {
            for (int i = 0; i < n; i++) Frame();
        }

        internal static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static void Frame()
        {
            frame++;
            // Every frame lasts exactly a sixtieth of a second times timeScale, so 60 frames make
            // one second of Time.time at scale 1. Unity uses the measured frame time instead.
            float dt = Time.timeScale / 60f;
            time += dt;
            Time.deltaTime = dt;
            foreach (var b in Behaviours().Where(b => b.enabled && !b.started && b.gameObject.activeInHierarchy))
            {
                b.started = true;
                b.Call("Start");
            }
            while (Time.fixedDeltaTime > 0 && fixedTime + Time.fixedDeltaTime <= time + 1e-6)
            {
                fixedTime += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Send("FixedUpdate");
            }
            Time.deltaTime = dt;
            Send("Update");
            foreach (var agent in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<AI.NavMeshAgent>()).ToList())
                agent.Move(dt);
            foreach (var c in objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).SelectMany(b => b.coroutines).ToList())
                if (!c.done && c.Ready) c.Step();
            EndOfFrame();
            down.Clear();
            up.Clear();
            scroll = 0;
        }

        static void Send(string message)
        {
            foreach (var b in Behaviours())
                if (b.enabled && b.started && b.gameObject.activeInHierarchy) b.Call(message);
        }

        static void EndOfFrame()
        {
            foreach (var g in toDestroy.ToList()) DestroyNow(g);
            toDestroy.Clear();
            foreach (var op in loads.ToList())
            {
                // Each frame adds 0.3, so progress reads 0.3, 0.6 and then 0.9, and the switch
                // comes at the end of the fourth frame whatever the scene holds.
                if (op.progress < 0.9f) { op.progress = System.Math.Min(op.progress + 0.3f, 0.9f); continue; }
                loads.Remove(op);
                SwitchScene(op.scene);
                op.isDone = true;
            }
            if (pendingScene >= 0)
            {
                int next = pendingScene;
                pendingScene = -1;
                SwitchScene(next);
            }
        }

        static void SwitchScene(int index)
        {
            // A switch only destroys the objects that are not kept and changes the index. Unlike a
            // Unity scene load, the new scene brings no objects of its own.
            foreach (var g in objects.Where(g => !Root(g).kept).ToList()) DestroyNow(g);
            activeScene = index;
        }

        static GameObject Root(GameObject g) => g.transform.parent == null ? g : Root(g.transform.parent.gameObject);

        static void DestroyNow(GameObject g)
        {
            if (g.destroyed) return;
            foreach (var child in g.transform.children.ToList()) DestroyNow(child.gameObject);
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (g.activeInHierarchy) b.Deactivate();
                if (b.awoken) b.Call("OnDestroy");
                b.StopAllCoroutines();
            }
            g.destroyed = true;
            objects.Remove(g);
        }
    }
}
