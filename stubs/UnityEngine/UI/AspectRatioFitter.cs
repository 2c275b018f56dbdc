// Stand-in for the Unity engine (UI): AspectRatioFitter, which sizes its own RectTransform to an aspect ratio.
namespace UnityEngine.UI
{

    [AddComponentMenu("Layout/Aspect Ratio Fitter", 142), ExecuteInEditMode, RequireComponent(typeof(RectTransform))]
    public class AspectRatioFitter : UnityEngine.EventSystems.UIBehaviour, ILayoutSelfController
    {
        public enum AspectMode { None, WidthControlsHeight, HeightControlsWidth, FitInParent, EnvelopeParent }

        [SerializeField] private AspectMode m_AspectMode = AspectMode.None;
        [SerializeField] private float m_AspectRatio = 1;

        public AspectMode aspectMode { get { return m_AspectMode; } set { m_AspectMode = value; SetDirty(); } }
        public float aspectRatio { get { return m_AspectRatio; } set { m_AspectRatio = value; SetDirty(); } }

        private RectTransform rectTransform { get { return transform as RectTransform; } }

        protected override void OnEnable() { base.OnEnable(); SetDirty(); }
        protected override void OnRectTransformDimensionsChange() { UpdateRect(); }

        private void UpdateRect()
        {
            if (!IsActive() || m_AspectRatio <= 0) return;
            var r = rectTransform.rect;
            switch (m_AspectMode)
            {
                case AspectMode.HeightControlsWidth:
                    rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, r.height * m_AspectRatio);
                    break;
                case AspectMode.WidthControlsHeight:
                    rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, r.width / m_AspectRatio);
                    break;
                case AspectMode.FitInParent:
                case AspectMode.EnvelopeParent:
                    var p = rectTransform.parent as RectTransform;
                    if (p == null) break;
                    Vector2 ps = p.rect.size;
                    bool byHeight = (ps.y * m_AspectRatio < ps.x) ^ (m_AspectMode == AspectMode.FitInParent);
                    Vector2 size = byHeight ? new Vector2(ps.x, ps.x / m_AspectRatio) : new Vector2(ps.y * m_AspectRatio, ps.y);
                    rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, size.x);
                    rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, size.y);
                    break;
            }
        }

        public virtual void SetLayoutHorizontal() { }
        public virtual void SetLayoutVertical() { }

        protected void SetDirty() { UpdateRect(); }
    }
}
