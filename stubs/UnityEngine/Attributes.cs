// Plain stand-in for the Unity engine (not Unity itself): the editor attributes the scripts carry.
using System;

namespace UnityEngine
{
    public class HideInInspector : Attribute { }
    public class SerializeField : Attribute { }
    public class Header : Attribute { public Header(string header) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class Space : Attribute { public Space(float height) { } }
    public class Range : Attribute { public Range(float min, float max) { } }
}
