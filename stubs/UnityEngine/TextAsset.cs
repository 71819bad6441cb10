// Stand-in for Unity's TextAsset (UnityEngine): a text file under Resources/, read whole by Resources.Load.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }
}
