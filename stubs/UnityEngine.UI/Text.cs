// Stand-in for Unity's UI Text (UnityEngine.UI): the string shown; drawn nowhere.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        public string text = string.Empty;
    }
}
