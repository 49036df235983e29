// Stand-in for Unity's UI, and for scene loading: it logs the scene and drops the current one.
namespace UnityEngine.UI
{
    public class Text : Component { public string text; }

    public class Image : Component { public Sprite sprite; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager {
        public static void LoadScene(int sceneBuildIndex)
        {
            LoadScene(sceneBuildIndex.ToString());
        }

        public static void LoadScene(string sceneName)
        {
            Debug.Log("LoadScene " + sceneName);
            Engine.Scene.Clear();
            Engine.Routines.Clear();
        }
    }
}
