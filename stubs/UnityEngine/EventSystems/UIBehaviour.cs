// Stand-in for the Unity engine: UnityEngine.EventSystems.
namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
}
