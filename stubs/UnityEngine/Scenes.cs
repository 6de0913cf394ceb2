// Stand-in for the Unity engine (not the engine): scene loading (scenes are builders registered by the host with Engine.RegisterScene).
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public static class Application
    {
        public static AsyncOperation LoadLevelAsync(string name) => Engine.RequestLoadAsync(name);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.RequestLoad(sceneName);
    }
}
