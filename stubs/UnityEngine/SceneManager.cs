// Plain stand-in for the Unity engine: scene loading through the builders the host registers.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        // The scenes in the build, by build index.
        internal static Dictionary<int, System.Action> build = new Dictionary<int, System.Action>();

        public static void LoadScene(int sceneBuildIndex)
        {
            if (!build.ContainsKey(sceneBuildIndex))
            {
                System.Console.Error.WriteLine("Scene " + sceneBuildIndex + " is not in the build and cannot be loaded.");
                return;
            }
            GameObject.scene = new List<GameObject>();
            Engine.invokes.Clear();
            Engine.touching.Clear();
            MonoBehaviour.loading = true;
            build[sceneBuildIndex]();
            MonoBehaviour.loading = false;
            MonoBehaviour.Refresh();
        }
    }
}
