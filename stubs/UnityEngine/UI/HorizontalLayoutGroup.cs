// Stand-in for the Unity engine (UI): HorizontalLayoutGroup, children in a row.
namespace UnityEngine.UI
{
    [AddComponentMenu("Layout/Horizontal Layout Group", 150)]
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        public override bool IsHorz { get { return true; } }
    }
}
