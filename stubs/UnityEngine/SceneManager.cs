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
    public static class SceneManager
    {
        public static void LoadScene(int _sceneBuildIndex)
        {
            Engine.LoadScene(_sceneBuildIndex);
        }
    }
}
