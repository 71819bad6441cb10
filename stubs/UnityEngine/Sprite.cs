// Stand-in for Unity's Sprite (UnityEngine): an image asset reference with only its name.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }
}
