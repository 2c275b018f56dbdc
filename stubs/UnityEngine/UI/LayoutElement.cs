// Stand-in for the Unity engine (UI): LayoutElement, explicit layout sizes for one object.
namespace UnityEngine.UI
{
    [AddComponentMenu("Layout/Layout Element", 140), RequireComponent(typeof(RectTransform)), ExecuteInEditMode]
    public class LayoutElement : UnityEngine.EventSystems.UIBehaviour, ILayoutElement, ILayoutIgnorer
    {
        [SerializeField] private bool m_IgnoreLayout = false;
        [SerializeField] private float m_MinWidth = -1;
        [SerializeField] private float m_MinHeight = -1;
        [SerializeField] private float m_PreferredWidth = -1;
        [SerializeField] private float m_PreferredHeight = -1;
        [SerializeField] private float m_FlexibleWidth = -1;
        [SerializeField] private float m_FlexibleHeight = -1;

        /// <summary>
        /// These setters mark the layout dirty even when the value does not change; Unity's setters
        /// do so only on a change.
        /// </summary>
        public virtual bool ignoreLayout { get { return m_IgnoreLayout; } set { m_IgnoreLayout = value; SetDirty(); } }
        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        public virtual float minWidth { get { return m_MinWidth; } set { m_MinWidth = value; SetDirty(); } }
        public virtual float minHeight { get { return m_MinHeight; } set { m_MinHeight = value; SetDirty(); } }
        public virtual float preferredWidth { get { return m_PreferredWidth; } set { m_PreferredWidth = value; SetDirty(); } }
        public virtual float preferredHeight { get { return m_PreferredHeight; } set { m_PreferredHeight = value; SetDirty(); } }
        public virtual float flexibleWidth { get { return m_FlexibleWidth; } set { m_FlexibleWidth = value; SetDirty(); } }
        public virtual float flexibleHeight { get { return m_FlexibleHeight; } set { m_FlexibleHeight = value; SetDirty(); } }
        public virtual int layoutPriority { get { return 1; } }

        protected override void OnEnable() { base.OnEnable(); SetDirty(); }
        protected override void OnDisable() { SetDirty(); base.OnDisable(); }
        protected override void OnTransformParentChanged() { SetDirty(); }
        protected override void OnBeforeTransformParentChanged() { SetDirty(); }

        protected void SetDirty()
        {
            if (!IsActive()) return;
            LayoutRebuilder.MarkLayoutForRebuild(transform as RectTransform);
        }
    }
}
