// Stand-in for Unity's ScriptableObject (UnityEngine): a data asset; Resources.Load fills its public fields from a JSON file.
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
    }
}
