// Stand-in for the Unity engine (UI): how the CanvasGroups above an element decide its interactivity, raycasts and alpha.
namespace UnityEngine.UI
{
    internal static class CanvasGroupRules
    {
        // do the groups on t and above let the user interact?
        public static bool AllowsInteraction(Transform t)
        {
            for (; t != null; t = t.parent)
            {
                var g = t.GetComponent<CanvasGroup>();
                if (g != null && g.enabled)
                {
                    if (!g.interactable) return false;
                    if (g.ignoreParentGroups) return true;
                }
            }
            return true;
        }

        // do the groups on t and above let raycasts hit it?
        public static bool AllowsRaycasts(Transform t)
        {
            for (; t != null; t = t.parent)
            {
                var g = t.GetComponent<CanvasGroup>();
                if (g != null && g.enabled)
                {
                    if (!g.blocksRaycasts) return false;
                    if (g.ignoreParentGroups) return true;
                }
            }
            return true;
        }
    }
}
