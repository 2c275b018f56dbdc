// Stand-in for the Unity engine (UI): LayoutGroup, which sizes and places its children, with this game's hooks
// (OnPrepCalculateLayout / PrepLayout / PostLayout around each pass, child placement by index, the UIState child list).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [DisallowMultipleComponent, ExecuteInEditMode, RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour, ILayoutElement, ILayoutGroup
    {
        [SerializeField] protected RectOffset m_Padding = new RectOffset();
        [SerializeField] protected TextAnchor m_ChildAlignment = TextAnchor.UpperLeft;

        public RectOffset padding { get { return m_Padding; } set { m_Padding = value; SetDirty(); } }
        public TextAnchor childAlignment { get { return m_ChildAlignment; } set { if (m_ChildAlignment == value) return; m_ChildAlignment = value; SetDirty(); } }

        private RectTransform m_Rect;
        protected RectTransform rectTransform
        {
            get
            {
                if (m_Rect == null) m_Rect = GetComponent<RectTransform>();
                return m_Rect;
            }
        }

        private readonly List<RectTransform> m_RectChildren = new List<RectTransform>();
        protected List<RectTransform> rectChildren { get { return m_RectChildren; } }

        private Vector2 m_TotalMinSize = Vector2.zero;
        private Vector2 m_TotalPreferredSize = Vector2.zero;
        private Vector2 m_TotalFlexibleSize = Vector2.zero;

        protected LayoutGroup()
        {
            if (m_Padding == null) m_Padding = new RectOffset();
        }

        // collects the children to lay out (active, not ignoring layout) into state.GetChildrenLayout() and rectChildren
        public virtual void CalculateLayoutInputHorizontal()
        {
            state.CollectChildrenLayout();
            OnPrepCalculateLayout(0);
            m_RectChildren.Clear();
            foreach (var st in state.GetChildrenLayout())
                m_RectChildren.Add(st.rectTransform);
        }

        public abstract void CalculateLayoutInputVertical();

        public virtual float minWidth { get { return GetTotalMinSize(0); } }
        public virtual float preferredWidth { get { return GetTotalPreferredSize(0); } }
        public virtual float flexibleWidth { get { return GetTotalFlexibleSize(0); } }
        public virtual float minHeight { get { return GetTotalMinSize(1); } }
        public virtual float preferredHeight { get { return GetTotalPreferredSize(1); } }
        public virtual float flexibleHeight { get { return GetTotalFlexibleSize(1); } }
        public virtual int layoutPriority { get { return 0; } }

        public abstract void SetLayoutHorizontal();
        public abstract void SetLayoutVertical();

        // ---- game hooks ----
        // called before the sizes along axis are computed (the child list may be edited here)
        protected virtual void OnPrepCalculateLayout(int axis) { }
        // called before children are placed
        protected virtual void PrepLayout() { }
        // called after children are placed on both axes
        protected virtual void PostLayout() { }

        protected float GetTotalMinSize(int axis) { return m_TotalMinSize[axis]; }
        protected float GetTotalPreferredSize(int axis) { return m_TotalPreferredSize[axis]; }
        protected float GetTotalFlexibleSize(int axis) { return m_TotalFlexibleSize[axis]; }

        protected float GetStartOffset(int axis, float requiredSpaceWithoutPadding)
        {
            float requiredSpace = requiredSpaceWithoutPadding + (axis == 0 ? padding.horizontal : padding.vertical);
            float availableSpace = rectTransform.rect.size[axis];
            float surplusSpace = availableSpace - requiredSpace;
            float alignmentOnAxis = GetAlignmentOnAxis(axis);
            return (axis == 0 ? padding.left : padding.top) + surplusSpace * alignmentOnAxis;
        }

        protected float GetAlignmentOnAxis(int axis)
        {
            if (axis == 0)
                return ((int)childAlignment % 3) * 0.5f;
            else
                return ((int)childAlignment / 3) * 0.5f;
        }

        protected void SetLayoutInputForAxis(float totalMin, float totalPreferred, float totalFlexible, int axis)
        {
            m_TotalMinSize[axis] = totalMin;
            m_TotalPreferredSize[axis] = totalPreferred;
            m_TotalFlexibleSize[axis] = totalFlexible;
        }

        // places child number index (in rectChildren) at inset pos from the left (axis 0) or top (axis 1) with the given size
        protected virtual void SetChildAlongAxis(int index, RectTransform rect, int axis, float pos, float size)
        {
            SetInsetAndSize(rect, axis, pos, size);
        }

        // sets only the size of child number index along axis
        protected virtual void SetChildAlongAxis_SizeOnly(int index, RectTransform rect, int axis, float size)
        {
            if (rect == null) return;
            rect.SetSizeWithCurrentAnchors(axis == 0 ? RectTransform.Axis.Horizontal : RectTransform.Axis.Vertical, size);
        }

        // anchors rect to the left (axis 0) or top (axis 1) edge of its parent, pos away from it, with the given size
        protected static void SetInsetAndSize(RectTransform rect, int axis, float pos, float size)
        {
            if (rect == null) return;
            Vector2 amin = rect.anchorMin, amax = rect.anchorMax, sd = rect.sizeDelta, ap = rect.anchoredPosition;
            Vector2 pivot = rect.pivot;
            if (axis == 0)
            {
                amin.x = amax.x = 0;
                sd.x = size;
                ap.x = pos + size * pivot.x;
            }
            else
            {
                amin.y = amax.y = 1;
                sd.y = size;
                ap.y = -(pos + size * (1 - pivot.y));
            }
            rect.anchorMin = amin;
            rect.anchorMax = amax;
            rect.sizeDelta = sd;
            rect.anchoredPosition = ap;
        }

        private bool isRootLayoutGroup
        {
            get
            {
                var parent = transform.parent;
                return parent == null || parent.GetComponent(typeof(ILayoutGroup)) == null;
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            SetDirty();
        }

        protected override void OnDisable()
        {
            LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
            base.OnDisable();
        }

        protected override void OnDidApplyAnimationProperties() { SetDirty(); }

        protected override void OnRectTransformDimensionsChange()
        {
            base.OnRectTransformDimensionsChange();
            if (isRootLayoutGroup) SetDirty();
        }

        protected virtual void OnTransformChildrenChanged() { SetDirty(); }

        private int m_Signature;

        // the stand-in sends no children-changed or size-changed messages: a change of the group's size or of its
        // active children is noticed here once a frame
        private int Signature()
        {
            unchecked
            {
                var r = rectTransform.rect;
                int h = r.width.GetHashCode() * 31 + r.height.GetHashCode();
                var t = transform;
                for (int i = 0; i < t.childCount; i++)
                {
                    var c = t.GetChild(i);
                    h = h * 31 + c.GetHashCode();
                    h = h * 31 + (c.gameObject.activeSelf ? 1 : 0);
                }
                return h;
            }
        }

        protected override void Update()
        {
            base.Update();
            int sig = Signature();
            if (sig != m_Signature)
            {
                m_Signature = sig;
                SetDirty();
            }
        }

        protected void SetProperty<T>(ref T currentValue, T newValue)
        {
            if ((currentValue == null && newValue == null) || (currentValue != null && currentValue.Equals(newValue)))
                return;
            currentValue = newValue;
            SetDirty();
        }

        // marks the layout to be computed again at the next canvas update
        public void SetDirty()
        {
            if (!IsActive()) return;
            state.IsLayoutDirty = true;
            LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
        }

        internal void LayoutDone() { state.IsLayoutDirty = false; }
    }
}
