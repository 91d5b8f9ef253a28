// Stand-in for Unity's UI, navigation, audio mixer and scene modules, TextMeshPro and VRTK (not
// their code): only the types and members that src/ calls.

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour { }

    public class Image : Graphic
    {
        float fill = 1;

        public Sprite sprite { get; set; }
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }
}

namespace UnityEngine.AI
{
    public struct NavMeshHit
    {
        public Vector3 position { get; internal set; }
    }

    /// <summary>Moves straight toward its destination at speed: there is no navmesh.</summary>
    public class NavMeshAgent : Behaviour
    {
        internal Vector3? destination;

        public float speed { get; set; } = 3.5f;
        public bool isStopped { get; set; }
        public Vector3 velocity { get; private set; }

        public bool SetDestination(Vector3 target) { destination = target; return true; }
        public void ResetPath() => destination = null;

        /// <summary>This navmesh has no edges, so nothing blocks the line.</summary>
        public bool Raycast(Vector3 targetPosition, out NavMeshHit hit)
        {
            hit = new NavMeshHit { position = targetPosition };
            return false;
        }

        /// <summary>
        /// The agent moves at full speed from its first frame and faces along its path at once.
        /// Unity's agent speeds up by its acceleration and turns at its angular speed.
        /// </summary>
        internal void Move(float deltaTime)
        {
            velocity = Vector3.zero;
            if (destination == null || isStopped || !enabled || deltaTime <= 0) return;
            Vector3 to = destination.Value - transform.position;
            if (to.magnitude <= speed * deltaTime)
            {
                transform.position = destination.Value;
                destination = null;
                return;
            }
            velocity = to.normalized * speed;
            if (velocity.x != 0 || velocity.z != 0) transform.rotation = Quaternion.LookRotation(new Vector3(velocity.x, 0, velocity.z));
            transform.position += velocity * deltaTime;
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() =>
            new Scene { name = Engine.scenesInBuild[Engine.activeScene], buildIndex = Engine.activeScene };

        public static void LoadScene(string sceneName) => LoadScene(Engine.scenesInBuild.IndexOf(sceneName), sceneName);

        public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex, "build index " + sceneBuildIndex);

        static bool LoadScene(int index, string what)
        {
            if (index < 0 || index >= Engine.scenesInBuild.Count)
            {
                Debug.LogError("Scene '" + what + "' couldn't be loaded because it has not been added to the build settings");
                return false;
            }
            Engine.pendingScene = index;
            return true;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            int index = Engine.scenesInBuild.IndexOf(sceneName);
            if (!LoadScene(index, sceneName)) return null;
            Engine.pendingScene = -1;
            var op = new AsyncOperation { scene = index };
            Engine.loads.Add(op);
            return op;
        }
    }
}

namespace UnityEngine
{
    /// <summary>A scene loading over frames: progress rises to 0.9, then the scene switches and isDone turns true.</summary>
    public class AsyncOperation : YieldInstruction
    {
        internal int scene;

        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.UI.Graphic
    {
        public string text { get; set; } = "";
    }

    public class TextMeshProUGUI : TMP_Text { }
}

namespace VRTK
{
    /// <summary>The player's simulated movement: the scripts only turn it off.</summary>
    public class SDK_InputSimulator : UnityEngine.MonoBehaviour { }
}
