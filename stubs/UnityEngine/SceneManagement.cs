// Stand-in for UnityEngine.SceneManagement: scenes are named in Engine.ScenesInBuild; the objects a scene holds are made by its host.
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        internal static Scene active;

        public static Scene GetActiveScene() => active;

        /// <summary>Every object not kept by DontDestroyOnLoad goes at the end of the frame.</summary>
        public static void LoadScene(string sceneName)
        {
            foreach (var go in Engine.Objects.Where(g => g.transform.parent == null && !g.persistent)) Object.Destroy(go);
            active = new Scene { name = sceneName, buildIndex = Engine.ScenesInBuild.IndexOf(sceneName) };
        }
    }
}
