// Stand-in for Unity's SceneManager (not Unity): a load is due at the end of the frame; it destroys
// the scene's objects but those kept by DontDestroyOnLoad, then raises sceneLoaded, where the host
// builds the scene.
using UnityEngine.AI;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static int pending = -1;

        public static event System.Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return new Scene { buildIndex = active }; }

        static int active = -1;

        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        internal static void Reset()
        {
            pending = active = -1;
            sceneLoaded = null;
        }

        internal static void LoadPending()
        {
            if (pending < 0) return;
            active = pending;
            pending = -1;
            foreach (GameObject go in Engine.live.ToArray())
                if (go.transform.parent is null && !go.dontDestroy) Engine.DestroyTree(go);
            Engine.ProcessDestroys();
            NavMeshSurface.baked = false;
            Engine.loading++;
            try
            {
                sceneLoaded?.Invoke(new Scene { buildIndex = active }, LoadSceneMode.Single);
            }
            finally
            {
                Engine.loading--;
            }
            foreach (GameObject go in Engine.live.ToArray())
                if (go.transform.parent is null) Engine.WakeTree(go);
        }
    }
}
