// Stand-in for Unity's HideInInspector attribute (UnityEngine): an editor hint; it changes nothing here.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}
