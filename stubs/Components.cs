// Stand-in for Unity's built-in components and services (not Unity's code): time, input, logging,
// cursor, audio, animator, particles, renderers and materials, colliders and raycasts, cameras. There
// is no drawing, no sound and no physics simulation: they keep the state that the scripts set.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time => (float)Engine.time;
        public static float timeScale { get; set; } = 1;
        public static float fixedDeltaTime { get; set; } = 0.02f;
    }

    public enum KeyCode { A, D, R, S, W, Escape, LeftShift, Keypad0, Keypad6, KeypadMinus, KeypadPlus }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => Engine.up.Contains(key);
        /// <summary>
        /// Every axis but the mouse wheel reads 0 here, whereas Unity also reports its configured
        /// axes such as Horizontal and Vertical.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? Engine.scroll : 0;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// Warnings and errors print just as Log does, with none of the log type that Unity
        /// attaches.
        /// </summary>
        public static void LogWarning(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine(message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    /// <summary>Editor drawing: nothing here.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
    }

    public static class Application
    {
        public static void Quit()
        {
            // Engine.Frames never checks HasQuit, so frames keep running after this, whereas a
            // built Unity player shuts down.
            foreach (var b in Engine.Behaviours()) b.Call("OnApplicationQuit");
            Engine.HasQuit = true;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080 here, whereas Unity reports the real screen or window size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    public static class AudioListener
    {
        public static bool pause { get; set; }
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class Gradient { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1;
        public float pitch { get; set; } = 1;
        public Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop, whereas Unity turns it false when a clip that does not
        /// loop ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public struct AnimatorStateInfo
    {
        internal string state;

        public bool IsName(string name) => state == name;
    }

    /// <summary>Parameters (a trigger stays set) and the state last played; no state machine, no clips.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly HashSet<string> triggers = new HashSet<string>();
        string state;

        public float speed { get; set; } = 1;

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => triggers.Contains(name) || bools.TryGetValue(name, out bool v) && v;
        public void SetTrigger(string name) => triggers.Add(name);
        public void Play(string stateName) => state = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }
        internal bool looping;

        public MainModule main => new MainModule { system = this };

        public void Play() { isPlaying = true; isPaused = false; }
        public void Pause() { isPlaying = false; isPaused = true; }
        public void Stop() { isPlaying = false; isPaused = false; }

        public struct MainModule
        {
            internal ParticleSystem system;

            public bool loop { get => system.looping; set => system.looping = value; }
        }
    }

    public class Texture : Object { }

    public class RenderTexture : Texture
    {
        bool created = true;

        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }

        public int width { get; }
        public int height { get; }
        public int depth { get; }

        public bool IsCreated() => created;
        public void Release() => created = false;
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Material() { }

        public Material(Material source)
        {
            name = source.name;
            mainTexture = source.mainTexture;
            floats = new Dictionary<string, float>(source.floats);
            colors = new Dictionary<string, Color>(source.colors);
        }

        public Texture mainTexture { get; set; }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0;
        public void SetColor(string name, Color value) => colors[name] = value;
        public Color GetColor(string name) => colors.TryGetValue(name, out Color c) ? c : new Color(0, 0, 0, 0);
    }

    public class Renderer : Component
    {
        Material instance;

        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get; set; }

        /// <summary>The first read gives this renderer its own copy of the shared material.</summary>
        public Material material
        {
            get => instance ??= sharedMaterial = new Material(sharedMaterial ?? new Material());
            set => instance = sharedMaterial = value;
        }
    }

    public class MeshRenderer : Renderer { }

    public class Camera : Behaviour
    {
        public RenderTexture targetTexture { get; set; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>An axis-aligned box around the object's position: the shape that Physics.Raycast tests.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = new Vector3(1, 1, 1);
    }

    public class Collision
    {
        public Collider collider { get; set; }
        public GameObject gameObject => collider?.gameObject;
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) =>
            Raycast(origin, direction, out hitInfo, float.PositiveInfinity);

        /// <summary>The nearest enabled box collider on an active object that the ray enters.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float best = maxDistance;
            bool found = false;
            foreach (var box in Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider>()))
            {
                if (!box.enabled) continue;
                // The box keeps its size and world axes whatever the transform's rotation and
                // scale are, whereas Unity's BoxCollider follows both.
                Vector3 c = box.transform.position + box.center, h = box.size / 2;
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z };
                float[] lo = { c.x - h.x, c.y - h.y, c.z - h.z }, hi = { c.x + h.x, c.y + h.y, c.z + h.z };
                for (int i = 0; i < 3; i++)
                {
                    if (Math.Abs(dir[i]) < 1e-9f)
                    {
                        if (o[i] < lo[i] || o[i] > hi[i]) near = float.PositiveInfinity;
                        continue;
                    }
                    float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                // A ray that starts inside a collider does not hit it.
                if (near >= 0 && near <= far && near <= best)
                {
                    best = near;
                    found = true;
                    hitInfo = new RaycastHit { collider = box, point = origin + d * near, distance = near };
                }
            }
            return found;
        }
    }
}
