// Stand-in for AsyncOperation and UnityEngine.SceneManagement: a scene load happens at the start of
// the next frame, when the host builds the registered scene.
namespace UnityEngine
{
    public abstract class AsyncOperation : YieldInstruction
    {
        public abstract bool isDone { get; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Engine.LoadedScene, name = Engine.SceneName(Engine.LoadedScene) };
        }

        public static void LoadScene(int _sceneBuildIndex)
        {
            Engine.LoadScene(_sceneBuildIndex);
        }
    }
}
