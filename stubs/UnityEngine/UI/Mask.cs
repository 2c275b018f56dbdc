// Stand-in for the Unity engine (UI): Mask and RectMask2D, which clip their children to their rect.
namespace UnityEngine.UI
{
    [ExecuteInEditMode, AddComponentMenu("UI/Mask", 13), RequireComponent(typeof(RectTransform)), DisallowMultipleComponent]
    public class Mask : UnityEngine.EventSystems.UIBehaviour
    {
        [SerializeField] private bool m_ShowMaskGraphic = true;

        public bool showMaskGraphic { get { return m_ShowMaskGraphic; } set { m_ShowMaskGraphic = value; } }

        public RectTransform rectTransform { get { return transform as RectTransform; } }

        public Graphic graphic { get { return GetComponent<Graphic>(); } }

        public virtual bool MaskEnabled() { return IsActive() && graphic != null; }

        public virtual bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
        {
            if (!isActiveAndEnabled) return true;
            return RectTransformUtility.RectangleContainsScreenPoint(rectTransform, sp, eventCamera);
        }
    }

    [ExecuteInEditMode, AddComponentMenu("UI/Rect Mask 2D", 13), DisallowMultipleComponent]
    public class RectMask2D : UnityEngine.EventSystems.UIBehaviour
    {
        public RectTransform rectTransform { get { return transform as RectTransform; } }

        public Rect canvasRect { get { return rectTransform.rect; } }

        public virtual bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
        {
            if (!isActiveAndEnabled) return true;
            return RectTransformUtility.RectangleContainsScreenPoint(rectTransform, sp, eventCamera);
        }
    }
}
