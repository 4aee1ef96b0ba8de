// Plain stand-in for the Unity engine (not Unity itself): scenes by name. Loading one ends the
// current scene and raises sceneLoaded, which the host answers by laying the new scene out.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        static Scene active;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return active; }

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (mode == LoadSceneMode.Single)
                EngineLoop.EndScene();
            active = new Scene { name = sceneName };
            Debug.Log("Scene " + sceneName);
            EngineLoop.Load(() => sceneLoaded?.Invoke(active, mode));
        }
    }
}
