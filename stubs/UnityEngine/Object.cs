// Stand-in for the Unity engine: the base of every engine object.
namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public override string ToString() { return name; }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null); }
    }

    public class Component : Object { }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour { }
}
