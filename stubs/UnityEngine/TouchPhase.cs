// Stand-in for Unity's TouchPhase (UnityEngine): the stage of a finger touch (the ones the scripts read, with Unity's numbers).
namespace UnityEngine
{
    public enum TouchPhase
    {
        Began = 0,
        Ended = 3
    }
}
