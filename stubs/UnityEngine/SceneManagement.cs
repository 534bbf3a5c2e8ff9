// Stand-in for Unity's engine (UnityEngine.SceneManagement): scene loads by name (AsyncOperation is in Component.cs); scenes are the builders in Host.Scenes. Not Unity's code; written from the game's calls.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static AsyncOperation LoadSceneAsync(string sceneName)
    {
        if (!Host.Scenes.ContainsKey(sceneName))
        {
            Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: no such scene in Host.Scenes");
            return null;
        }
        AsyncOperation op = new AsyncOperation(sceneName);
        Host.loads.Add(op);
        return op;
    }
}
