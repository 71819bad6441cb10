// Stand-in for Unity's AsyncOperation (UnityEngine): a scene load in progress; done once the engine loop has loaded the scene.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }
}
