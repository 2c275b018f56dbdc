// Stand-in for the Unity engine: UnityEngine.UI.
namespace UnityEngine.UI
{
    public class Graphic : UnityEngine.EventSystems.UIBehaviour { }
}
