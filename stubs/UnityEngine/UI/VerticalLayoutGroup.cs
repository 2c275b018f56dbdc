// Stand-in for the Unity engine (UI): VerticalLayoutGroup, children in a column.
namespace UnityEngine.UI
{
    [AddComponentMenu("Layout/Vertical Layout Group", 151)]
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        public override bool IsHorz { get { return false; } }
    }
}
