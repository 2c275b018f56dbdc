// Stand-in for the Unity engine (UI): Mask and RectMask2D, which clip their children to their rect.
namespace UnityEngine.UI
{
    [ExecuteInEditMode, AddComponentMenu("UI/Mask", 13), RequireComponent(typeof(RectTransform)), DisallowMultipleComponent]
    public class Mask : UnityEngine.EventSystems.UIBehaviour
    {

        public RectTransform rectTransform { get { return transform as RectTransform; } }

        private static readonly Vector3[] s_Corners = new Vector3[4];

        // is rt inside the mask's rect? error_rate: how far (as a share of rt's size) it may stick out (this game's addition)
        public bool Contains(RectTransform rt, float error_rate)
        {
            if (rt == null) return false;
            var rc = rectTransform.rect;
            Matrix4x4 m = rectTransform.worldToLocalMatrix;
            rt.GetWorldCorners(s_Corners);
            Vector3 vmin = new Vector3(float.MaxValue, float.MaxValue, 0), vmax = new Vector3(float.MinValue, float.MinValue, 0);
            for (int i = 0; i < 4; i++)
            {
                Vector3 v = m.MultiplyPoint3x4(s_Corners[i]);
                vmin = Vector3.Min(vmin, v);
                vmax = Vector3.Max(vmax, v);
            }
            Vector3 err = (vmax - vmin) * error_rate;
            return vmin.x >= rc.xMin - err.x && vmax.x <= rc.xMax + err.x
                && vmin.y >= rc.yMin - err.y && vmax.y <= rc.yMax + err.y;
        }
    }

    [ExecuteInEditMode, AddComponentMenu("UI/Rect Mask 2D", 13), DisallowMultipleComponent]
    public class RectMask2D : UnityEngine.EventSystems.UIBehaviour
    {
    }
}
