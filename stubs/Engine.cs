// Stand-in for the Unity engine's player loop and scene loading (UnityEngine.SceneManagement): it lays
// out a scene through the builder that the start hands it, and runs frames of a given length.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float wait;
            public int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<AsyncOperation> loading = new List<AsyncOperation>();
        internal static int pendingScene = -1;
        static List<MonoBehaviour> placed;
        static Action<int> layOut;
        static int frameCount;

        /// <summary>True once the game has called Application.Quit.</summary>
        public static bool HasQuit { get; internal set; }

        /// <summary>The objects of the loaded scene and those kept by DontDestroyOnLoad.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>Ends what runs and loads scene 0; layOut places the objects of the scene given by build index.</summary>
        public static void Start(Action<int> sceneBuilder)
        {
            foreach (var o in objects.ToArray())
            {
                o.Destroy();
            }
            routines.Clear();
            pendingScene = -1;
            HasQuit = false;
            Time.timeScale = 1;
            layOut = sceneBuilder;
            Load(0);
        }

        /// <summary>
        /// One frame: Start where it is due, Update, the coroutines, then the scene loads asked for;
        /// true when it ended by loading a scene.
        /// </summary>
        public static bool Frame(float seconds)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            foreach (var b in Live().Where(b => !b.started))
            {
                b.started = true;
                Invoke(b, "Start");
            }
            foreach (var b in Live().Where(b => b.started))
            {
                Invoke(b, "Update");
            }
            foreach (var r in routines.ToArray())
            {
                if (!r.owner)
                {
                    routines.Remove(r);
                }
                else if (r.frame < frameCount && (r.wait -= Time.deltaTime) <= 0)
                {
                    Step(r);
                }
            }
            bool loaded = false;
            foreach (var op in loading.ToArray())
            {
                if (op.progress < 0.9f)
                {
                    op.progress = Math.Min(0.9f, op.progress + 0.3f);
                }
                else if (op.allowSceneActivation)
                {
                    op.progress = 1;
                    op.isDone = true;
                    Load(op.scene);
                    loaded = true;
                    break;
                }
            }
            if (pendingScene >= 0)
            {
                int scene = pendingScene;
                pendingScene = -1;
                Load(scene);
                loaded = true;
            }
            return loaded;
        }

        static IEnumerable<MonoBehaviour> Live() => objects.Where(o => o.activeSelf).SelectMany(o => o.Behaviours).ToArray();

        static void Invoke(MonoBehaviour b, string method)
        {
            if (b)
            {
                b.Call(method);
            }
        }

        internal static void Run(MonoBehaviour owner, IEnumerator steps)
        {
            var r = new Routine { owner = owner, steps = steps, frame = frameCount };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            if (r.steps.MoveNext())
            {
                r.wait = r.steps.Current is WaitForSeconds w ? w.seconds : 0;
            }
            else
            {
                routines.Remove(r);
            }
        }

        /// <summary>Awake and OnEnable run at once, or, while a scene is laid out, once all its objects are placed.</summary>
        internal static void Placed(MonoBehaviour b)
        {
            if (placed != null)
            {
                placed.Add(b);
            }
            else
            {
                Awaken(b);
            }
        }

        static void Awaken(MonoBehaviour b)
        {
            Invoke(b, "Awake");
            Invoke(b, "OnEnable");
        }

        static void Load(int index)
        {
            foreach (var o in objects.Where(o => !o.kept).ToArray())
            {
                o.Destroy();
            }
            loading.Clear();
            SceneManager.active = index;
            placed = new List<MonoBehaviour>();
            layOut(index);
            var awaking = placed;
            placed = null;
            awaking.ForEach(Awaken);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        static readonly string[] buildList = { "MenuAnimations", "GunSelection", "LevelSelection", "level1" };
        internal static int active;

        public static Scene GetActiveScene() => new Scene { name = buildList[active], buildIndex = active };

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;

        public static void LoadScene(string sceneName) => LoadScene(Array.IndexOf(buildList, sceneName));

        /// <summary>Progress rises over a few frames and holds at 0.9 until allowSceneActivation.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var op = new AsyncOperation { scene = sceneBuildIndex };
            Engine.loading.Add(op);
            return op;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(Array.IndexOf(buildList, sceneName));
    }
}
