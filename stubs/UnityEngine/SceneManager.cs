// Stand-in for Unity's SceneManager: the host reads the scene asked for from Engine.loadedScene.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static void LoadScene(string sceneName) => Engine.loadedScene = sceneName;
}
