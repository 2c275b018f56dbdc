// Stand-in for the Unity engine (UI): conversions between screen points and RectTransforms.
namespace UnityEngine
{
    public sealed class RectTransformUtility
    {
        private static readonly Vector3[] s_Corners = new Vector3[4];

        // screen point -> world point on the plane of rect (no camera: screen space is world space)
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            // the stand-in draws nothing: screen space is taken as world space, with or without a camera
            worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect != null ? rect.position.z : 0f);
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            Vector3 world;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out world))
                return false;
            Vector3 local = rect.InverseTransformPoint(world);
            localPoint = new Vector2(local.x, local.y);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint)
        {
            return RectangleContainsScreenPoint(rect, screenPoint, null);
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            if (rect == null) return false;
            Vector2 local;
            if (!ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out local))
                return false;
            return rect.rect.Contains(local);
        }

        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return new Vector2(worldPoint.x, worldPoint.y);
        }

        public static Vector2 PixelAdjustPoint(Vector2 point, Transform elementTransform, Canvas canvas)
        {
            return point;
        }

        public static Rect PixelAdjustRect(RectTransform rectTransform, Canvas canvas)
        {
            return rectTransform.rect;
        }

        public static Bounds CalculateRelativeRectTransformBounds(Transform trans)
        {
            return CalculateRelativeRectTransformBounds(trans, trans);
        }

        // bounds of child and every RectTransform below it, in the local space of root
        public static Bounds CalculateRelativeRectTransformBounds(Transform root, Transform child)
        {
            var list = child.GetComponentsInChildren<RectTransform>(false);
            if (list.Length == 0)
                return new Bounds(Vector3.zero, Vector3.zero);
            Vector3 vmin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            Vector3 vmax = new Vector3(float.MinValue, float.MinValue, float.MinValue);
            Matrix4x4 m = root.worldToLocalMatrix;
            foreach (var rt in list)
            {
                rt.GetWorldCorners(s_Corners);
                for (int j = 0; j < 4; j++)
                {
                    Vector3 v = m.MultiplyPoint3x4(s_Corners[j]);
                    vmin = Vector3.Min(v, vmin);
                    vmax = Vector3.Max(v, vmax);
                }
            }
            var b = new Bounds(vmin, Vector3.zero);
            b.Encapsulate(vmax);
            return b;
        }

        public static void FlipLayoutOnAxis(RectTransform rect, int axis, bool keepPositioning, bool recursive) { }
        public static void FlipLayoutAxes(RectTransform rect, bool keepPositioning, bool recursive) { }
    }
}
