// Stand-in for the Unity engine: UnityEngine.Events.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
