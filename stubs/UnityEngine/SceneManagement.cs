// Stand-in for Unity's UnityEngine.SceneManagement (SceneManager, Scene, LoadSceneMode): called members only.
// A scene is a builder registered by the host (the Player registers scene 0): loading a scene destroys the root
// objects not kept by DontDestroyOnLoad, then runs the builder, at the start of the next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    public struct Scene
    {
        private readonly int mIndex;
        private readonly string mName;

        internal Scene(int index, string name)
        {
            mIndex = index;
            mName = name;
        }

        public int buildIndex { get { return mIndex; } }
        public string name { get { return mName; } }
        public bool isLoaded { get { return mName != null; } }
        public bool IsValid() { return mName != null; }
        public int rootCount { get { return GetRootGameObjects().Length; } }

        public GameObject[] GetRootGameObjects()
        {
            return SceneRoots.All();
        }
    }

    public static class SceneManager
    {
        private static readonly Dictionary<int, KeyValuePair<string, Action>> sBuilders = new Dictionary<int, KeyValuePair<string, Action>>();
        private static Scene sActive;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;

        // Registers the builder of a scene (what the engine reads from the built scene file).
        public static void SetSceneBuilder(int buildIndex, string name, Action build)
        {
            sBuilders[buildIndex] = new KeyValuePair<string, Action>(name, build);
        }

        // Marks a scene loaded without running its builder (the host built it itself).
        public static void SetActiveLoaded(int buildIndex)
        {
            KeyValuePair<string, Action> b;
            sActive = new Scene(buildIndex, sBuilders.TryGetValue(buildIndex, out b) ? b.Key : "Scene" + buildIndex);
            Time.LevelLoaded();
        }

        public static int sceneCount
        {
            // Always reports one loaded scene; Unity counts every loaded scene, so an additive
            // load raises it there but not here.
            get { return 1; }
        }

        public static int sceneCountInBuildSettings
        {
            get { return sBuilders.Count; }
        }

        public static Scene GetActiveScene()
        {
            return sActive;
        }

        public static bool SetActiveScene(Scene scene)
        {
            // Only reports whether the given scene is already the active one and never changes it;
            // Unity makes a loaded scene active.
            return scene.buildIndex == sActive.buildIndex;
        }

        public static Scene GetSceneAt(int index)
        {
            // The index is ignored and the active scene is returned; Unity returns the loaded
            // scene at that index.
            return sActive;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Single);
        }

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode)
        {
            LoadSceneAsync(sceneBuildIndex, mode);
        }

        public static void LoadScene(string sceneName)
        {
            LoadSceneAsync(sceneName, LoadSceneMode.Single);
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            LoadSceneAsync(sceneName, mode);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            return LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Single);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return LoadSceneAsync(sceneName, LoadSceneMode.Single);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            foreach (KeyValuePair<int, KeyValuePair<string, Action>> b in sBuilders)
            {
                if (b.Value.Key == sceneName)
                {
                    return LoadSceneAsync(b.Key, mode);
                }
            }
            Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
            return null;
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
        {
            KeyValuePair<string, Action> builder;
            if (!sBuilders.TryGetValue(sceneBuildIndex, out builder))
            {
                Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            AsyncOperation op = new AsyncOperation();
            Engine.AtFrameStart(delegate
            {
                Scene old = sActive;
                if (mode == LoadSceneMode.Single)
                {
                    foreach (GameObject root in SceneRoots.All())
                    {
                        if (!root.mKeepOnLoad)
                        {
                            Object.DestroyNow(root);
                        }
                    }
                    if (sceneUnloaded != null && old.IsValid())
                    {
                        sceneUnloaded(old);
                    }
                }
                // The loaded scene becomes active even in Additive mode, and activeSceneChanged
                // fires; Unity leaves the active scene unchanged on an additive load.
                sActive = new Scene(sceneBuildIndex, builder.Key);
                Time.LevelLoaded();
                builder.Value();
                op.Complete();
                if (activeSceneChanged != null)
                {
                    activeSceneChanged(old, sActive);
                }
                if (sceneLoaded != null)
                {
                    sceneLoaded(sActive, mode);
                }
            });
            return op;
        }

        /// <summary>
        /// Completes at once without removing any objects or raising sceneUnloaded; Unity unloads
        /// the scene.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex)
        {
            AsyncOperation op = new AsyncOperation();
            op.Complete();
            return op;
        }
    }
}
