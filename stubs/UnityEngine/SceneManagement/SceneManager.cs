// Stand-in for the Unity engine: scenes. No scene file exists here: loading a scene by name gives an
// empty scene of that name, at the start of the next frame (as the engine does), unloading the
// objects of the scenes it replaces (but not those given to DontDestroyOnLoad), and raises
// sceneUnloaded, sceneLoaded and activeSceneChanged. At the start, and after EngineLoop.Reset, one
// empty scene named "Main" is loaded and active.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    public struct Scene : IEquatable<Scene>
    {
        internal int m_Handle;

        internal Scene(int handle) { m_Handle = handle; }

        SceneManager.SceneData Data { get { return SceneManager.Find(m_Handle); } }

        public int handle { get { return m_Handle; } }
        public string name { get { return Data?.name; } }
        /// <summary>
        /// Built from the scene's name under Assets/Scenes, unlike Unity, which gives the real
        /// asset path of the scene file.
        /// </summary>
        public string path { get { return Data == null ? null : "Assets/Scenes/" + Data.name + ".unity"; } }
        /// <summary>
        /// Scenes created by this manager keep -1, unlike Unity, which gives the scene's index in
        /// the build settings.
        /// </summary>
        public int buildIndex { get { return Data?.buildIndex ?? -1; } }
        public bool isLoaded { get { return Data != null && Data.loaded; } }
        public int rootCount { get { return GetRootGameObjects().Length; } }
        public bool IsValid() { return Data != null; }

        public GameObject[] GetRootGameObjects()
        {
            int h = m_Handle;
            return EngineLoop.gameObjects.Where(go => !go.destroyed && go.transform.parent == null && go.scene.m_Handle == h).ToArray();
        }
        public void GetRootGameObjects(List<GameObject> rootGameObjects)
        {
            rootGameObjects.Clear();
            rootGameObjects.AddRange(GetRootGameObjects());
        }

        public static bool operator ==(Scene lhs, Scene rhs) { return lhs.m_Handle == rhs.m_Handle; }
        public static bool operator !=(Scene lhs, Scene rhs) { return lhs.m_Handle != rhs.m_Handle; }
        public bool Equals(Scene other) { return m_Handle == other.m_Handle; }
        public override bool Equals(object other) { return other is Scene s && Equals(s); }
        public override int GetHashCode() { return m_Handle; }
    }

    public static class SceneManager
    {
        internal sealed class SceneData
        {
            public int handle;
            public string name;
            public int buildIndex = -1;
            public bool loaded;
        }

        sealed class PendingLoad
        {
            public string name;
            public LoadSceneMode mode;
            public AsyncOperation operation;
        }

        sealed class SceneOperation : AsyncOperation
        {
            public void Done() { Complete(); }
        }

        static int nextHandle;
        static readonly List<SceneData> scenes = new List<SceneData>();
        static readonly List<PendingLoad> pending = new List<PendingLoad>();
        static SceneData active;
        static readonly SceneData dontDestroyOnLoad = new SceneData { handle = -1, name = "DontDestroyOnLoad", loaded = true };
        internal static float levelLoadTime;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;

        static SceneManager() { Reset(); }

        internal static Scene DontDestroyOnLoadScene { get { return new Scene(dontDestroyOnLoad.handle); } }

        internal static SceneData Find(int handle)
        {
            if (handle == dontDestroyOnLoad.handle) return dontDestroyOnLoad;
            return scenes.FirstOrDefault(s => s.handle == handle);
        }

        internal static void Reset()
        {
            scenes.Clear();
            pending.Clear();
            active = new SceneData { handle = ++nextHandle, name = "Main", loaded = true };
            scenes.Add(active);
            levelLoadTime = 0f;
        }

        public static int sceneCount { get { return scenes.Count; } }
        public static Scene GetActiveScene() { return new Scene(active.handle); }
        public static Scene GetSceneAt(int index) { return new Scene(scenes[index].handle); }
        public static Scene GetSceneByName(string name)
        {
            var data = scenes.FirstOrDefault(s => s.name == name);
            return new Scene(data?.handle ?? 0);
        }
        public static bool SetActiveScene(Scene scene)
        {
            var data = scenes.FirstOrDefault(s => s.handle == scene.handle);
            if (data == null) return false;
            var previous = active;
            active = data;
            activeSceneChanged?.Invoke(new Scene(previous.handle), scene);
            return true;
        }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadSceneAsync(sceneName, mode); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var load = new PendingLoad { name = sceneName, mode = mode, operation = new SceneOperation() };
            pending.Add(load);
            return load.operation;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName) { return UnloadSceneAsync(GetSceneByName(sceneName)); }
        /// <summary>
        /// Unloads at once and finishes the operation before returning, unlike Unity, where the
        /// unload is carried out over later frames.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            var data = scenes.FirstOrDefault(s => s.handle == scene.handle);
            var operation = new SceneOperation();
            if (data != null && scenes.Count > 1)
            {
                Unload(data);
                if (active == data) SetActiveScene(new Scene(scenes[0].handle));
            }
            operation.Done();
            return operation;
        }

        static void Unload(SceneData data)
        {
            foreach (var root in new Scene(data.handle).GetRootGameObjects()) EngineLoop.DestroyNow(root);
            data.loaded = false;
            scenes.Remove(data);
            sceneUnloaded?.Invoke(new Scene(data.handle));
        }

        // Called by EngineLoop at the start of each frame.
        internal static void RunLoads()
        {
            foreach (var load in pending.ToArray())
            {
                // A load with allowSceneActivation false is skipped and tried again each frame;
                // Unity loads such a scene in the meantime, holds its progress at 0.9 and only
                // delays activation.
                if (!load.operation.allowSceneActivation) continue;
                pending.Remove(load);
                var data = new SceneData { handle = ++nextHandle, name = load.name, loaded = true };
                if (load.mode == LoadSceneMode.Single)
                {
                    foreach (var old in scenes.ToArray()) Unload(old);
                    levelLoadTime = Time.time;
                }
                scenes.Add(data);
                var previous = active;
                if (load.mode == LoadSceneMode.Single) active = data;
                sceneLoaded?.Invoke(new Scene(data.handle), load.mode);
                if (active != previous) activeSceneChanged?.Invoke(new Scene(previous.handle), new Scene(active.handle));
                ((SceneOperation)load.operation).Done();
            }
        }
    }
}
