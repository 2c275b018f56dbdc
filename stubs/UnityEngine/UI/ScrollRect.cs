// Stand-in for the Unity engine (UI): ScrollRect (drag/scroll of a content rect inside a view, clamped or elastic),
// with this game's additions: move to a target item, extra range, bounds and view in content space.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Scroll Rect", 33), ExecuteInEditMode, DisallowMultipleComponent, RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, IDragHandler, IScrollHandler, ICanvasElement
    {
        public enum MovementType { Unrestricted, Elastic, Clamped }

        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] private RectTransform m_Content;
        [SerializeField] private bool m_Horizontal = true;
        [SerializeField] private bool m_Vertical = true;
        [SerializeField] private MovementType m_MovementType = MovementType.Elastic;
        [SerializeField] private float m_Elasticity = 0.1f;
        [SerializeField] private bool m_Inertia = true;
        [SerializeField] private float m_DecelerationRate = 0.135f;
        [SerializeField] private float m_ScrollSensitivity = 1.0f;
        [SerializeField] private RectTransform m_Viewport;
        [SerializeField] private Scrollbar m_HorizontalScrollbar;
        [SerializeField] private Scrollbar m_VerticalScrollbar;
        [SerializeField] private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
        public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
        public MovementType movementType { get { return m_MovementType; } set { m_MovementType = value; } }
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        private Vector2 m_PointerStartLocalCursor = Vector2.zero;
        private Vector2 m_ContentStartPosition = Vector2.zero;
        private Bounds m_ContentBounds;
        private Bounds m_ViewBounds;
        private Vector2 m_Velocity;
        private bool m_Dragging;
        private Vector2 m_PrevPosition = Vector2.zero;
        private RectOffset m_ExtraRange;
        private bool m_ContentDirty = true;

        // move-to-target state
        private Func<Bounds> m_MoveTarget;
        private bool m_MoveAlignCenter;
        private bool m_MoveAnim;

        private RectTransform m_Rect;
        private RectTransform rectTransform
        {
            get
            {
                if (m_Rect == null) m_Rect = GetComponent<RectTransform>();
                return m_Rect;
            }
        }

        // the view: the viewport if set, else the scroll rect itself
        public RectTransform viewRect
        {
            get { return m_Viewport != null ? m_Viewport : rectTransform; }
        }

        // true while the content shows its top edge
        public bool IsAtTop
        {
            get
            {
                UpdateBounds();
                return m_ContentBounds.max.y <= m_ViewBounds.max.y + 0.5f;
            }
        }

        protected ScrollRect() { }

        public virtual void Rebuild(CanvasUpdate executing)
        {
            // Unity's ScrollRect also caches data in the prelayout pass and refreshes its
            // scrollbars here, whereas this stub only measures bounds and records the position.
            if (executing == CanvasUpdate.PostLayout)
            {
                UpdateBounds();
                UpdatePrevData();
            }
        }

        public virtual void LayoutComplete() { }
        public virtual void GraphicUpdateComplete() { }

        protected override void OnEnable()
        {
            base.OnEnable();
            // Unity also subscribes to both scrollbars' onValueChanged here, but this stub adds no
            // listeners. Moving a scrollbar therefore does not move the content, and the
            // scrollbars only follow it.
            CanvasUpdateRegistry.RegisterCanvasElementForLayoutRebuild(this);
        }

        protected override void OnDisable()
        {
            CanvasUpdateRegistry.UnRegisterCanvasElementForRebuild(this);
            m_Dragging = false;
            m_Velocity = Vector2.zero;
            base.OnDisable();
        }

        public override bool IsActive() { return base.IsActive() && m_Content != null; }

        public virtual void OnScroll(PointerEventData data)
        {
            if (!IsActive()) return;
            EnsureLayoutHasRebuilt();
            UpdateBounds();
            Vector2 delta = data.scrollDelta;
            delta.y *= -1;
            if (vertical && !horizontal)
            {
                if (Mathf.Abs(delta.x) > Mathf.Abs(delta.y)) delta.y = delta.x;
                delta.x = 0;
            }
            if (horizontal && !vertical)
            {
                if (Mathf.Abs(delta.y) > Mathf.Abs(delta.x)) delta.x = delta.y;
                delta.y = 0;
            }
            Vector2 position = m_Content.anchoredPosition;
            position += delta * m_ScrollSensitivity;
            if (m_MovementType == MovementType.Clamped)
                position += CalculateOffset(position - m_Content.anchoredPosition);
            SetContentAnchoredPosition(position);
            UpdateBounds();
        }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData)
        {
            // Unity returns here for any button but the left one, whereas this stub clears the
            // velocity for every button, so a right or middle press also stops inertia.
            m_Velocity = Vector2.zero;
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive()) return;
            StopMoveTo();
            UpdateBounds();
            m_PointerStartLocalCursor = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out m_PointerStartLocalCursor);
            m_ContentStartPosition = m_Content.anchoredPosition;
            m_Dragging = true;
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            // Unity's OnEndDrag only clears the dragging flag. The bounds measuring and edge event
            // below are extra here, and the flag is cleared even while the component is inactive.
            if (eventData.button != PointerEventData.InputButton.Left) return;
            m_Dragging = false;
            if (!IsActive()) return;
            // pulled past an edge: this game's "ScrollReachEdge" event, with the edge's direction as data
            UpdateBounds();
            Vector2 offset = CalculateOffset(Vector2.zero);
            MoveDirection dir = MoveDirection.None;
            if (m_Vertical && offset.y > 0.5f) dir = MoveDirection.Up;
            else if (m_Vertical && offset.y < -0.5f) dir = MoveDirection.Down;
            else if (m_Horizontal && offset.x < -0.5f) dir = MoveDirection.Left;
            else if (m_Horizontal && offset.x > 0.5f) dir = MoveDirection.Right;
            if (dir != MoveDirection.None)
                FireBroadcastEvent("ScrollReachEdge", new UIEventData(this, eventData) { data = dir });
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive()) return;
            Vector2 localCursor;
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out localCursor))
                return;
            UpdateBounds();
            var pointerDelta = localCursor - m_PointerStartLocalCursor;
            Vector2 position = m_ContentStartPosition + pointerDelta;
            Vector2 offset = CalculateOffset(position - m_Content.anchoredPosition);
            position += offset;
            if (m_MovementType == MovementType.Elastic)
            {
                if (offset.x != 0) position.x = position.x - RubberDelta(offset.x, m_ViewBounds.size.x);
                if (offset.y != 0) position.y = position.y - RubberDelta(offset.y, m_ViewBounds.size.y);
            }
            SetContentAnchoredPosition(position);
        }

        protected virtual void SetContentAnchoredPosition(Vector2 position)
        {
            if (!m_Horizontal) position.x = m_Content.anchoredPosition.x;
            if (!m_Vertical) position.y = m_Content.anchoredPosition.y;
            if (position != m_Content.anchoredPosition)
            {
                m_Content.anchoredPosition = position;
                UpdateBounds();
            }
        }

        protected virtual void LateUpdate()
        {
            if (!m_Content) return;
            EnsureLayoutHasRebuilt();
            UpdateBounds();
            float deltaTime = Time.unscaledDeltaTime;

            if (m_MoveTarget != null)
                StepMoveTo(deltaTime);

            Vector2 offset = CalculateOffset(Vector2.zero);
            // Unity's ScrollRect has no move target. Here, while one is set, the elastic pull-back
            // and inertia step is skipped entirely, so StepMoveTo alone moves the content.
            if (!m_Dragging && (offset != Vector2.zero || m_Velocity != Vector2.zero) && m_MoveTarget == null)
            {
                Vector2 position = m_Content.anchoredPosition;
                for (int axis = 0; axis < 2; axis++)
                {
                    if (m_MovementType == MovementType.Elastic && offset[axis] != 0)
                    {
                        float speed = m_Velocity[axis];
                        position[axis] = Mathf.SmoothDamp(m_Content.anchoredPosition[axis], m_Content.anchoredPosition[axis] + offset[axis], ref speed, m_Elasticity, Mathf.Infinity, deltaTime);
                        m_Velocity[axis] = speed;
                    }
                    else if (m_Inertia)
                    {
                        m_Velocity[axis] *= Mathf.Pow(m_DecelerationRate, deltaTime);
                        if (Mathf.Abs(m_Velocity[axis]) < 1) m_Velocity[axis] = 0;
                        position[axis] += m_Velocity[axis] * deltaTime;
                    }
                    else
                        m_Velocity[axis] = 0;
                }
                if (m_Velocity == Vector2.zero && offset != Vector2.zero && m_MovementType != MovementType.Elastic)
                    position += offset;
                if (m_MovementType == MovementType.Clamped)
                {
                    offset = CalculateOffset(position - m_Content.anchoredPosition);
                    position += offset;
                }
                SetContentAnchoredPosition(position);
            }

            if (m_Dragging && m_Inertia && deltaTime > 0)
            {
                Vector3 newVelocity = (m_Content.anchoredPosition - m_PrevPosition) / deltaTime;
                m_Velocity = Vector3.Lerp(m_Velocity, newVelocity, deltaTime * 10);
            }

            // Unity also raises onValueChanged when the view or content bounds change while the
            // position stays the same. Here only a change of anchoredPosition refreshes the
            // scrollbars and fires the event.
            bool moving = m_Content.anchoredPosition != m_PrevPosition;
            if (moving)
            {
                UpdateScrollbars();
                m_OnValueChanged.Invoke(normalizedPosition);
                UpdatePrevData();
            }
            // the content came to rest after being moved: this game's "ScrollStop" event
            if (m_WasMoving && !moving && !m_Dragging)
                FireBroadcastEvent("ScrollStop", new UIEventData(this, null));
            m_WasMoving = moving || m_Dragging;
        }

        private bool m_WasMoving;

        private void UpdatePrevData()
        {
            if (m_Content == null) m_PrevPosition = Vector2.zero;
            else m_PrevPosition = m_Content.anchoredPosition;
        }

        /// <summary>
        /// Unity's UpdateScrollbars also sets each scrollbar's size to the visible share of the
        /// content, whereas this stub sets only the value, so handle sizes keep whatever they were
        /// given.
        /// </summary>
        private void UpdateScrollbars()
        {
            if (m_HorizontalScrollbar) m_HorizontalScrollbar.value = horizontalNormalizedPosition;
            if (m_VerticalScrollbar) m_VerticalScrollbar.value = verticalNormalizedPosition;
        }

        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set { SetNormalizedPosition(value.x, 0); SetNormalizedPosition(value.y, 1); }
        }

        public float horizontalNormalizedPosition
        {
            get
            {
                UpdateBounds();
                if (m_ContentBounds.size.x <= m_ViewBounds.size.x)
                    return (m_ViewBounds.min.x > m_ContentBounds.min.x) ? 1 : 0;
                return (m_ViewBounds.min.x - m_ContentBounds.min.x) / (m_ContentBounds.size.x - m_ViewBounds.size.x);
            }
            set { SetNormalizedPosition(value, 0); }
        }

        public float verticalNormalizedPosition
        {
            get
            {
                UpdateBounds();
                if (m_ContentBounds.size.y <= m_ViewBounds.size.y)
                    return (m_ViewBounds.min.y > m_ContentBounds.min.y) ? 1 : 0;
                return (m_ViewBounds.min.y - m_ContentBounds.min.y) / (m_ContentBounds.size.y - m_ViewBounds.size.y);
            }
            set { SetNormalizedPosition(value, 1); }
        }

        private void SetNormalizedPosition(float value, int axis)
        {
            if (m_Content == null) return;
            EnsureLayoutHasRebuilt();
            UpdateBounds();
            float hiddenLength = m_ContentBounds.size[axis] - m_ViewBounds.size[axis];
            float contentBoundsMinPosition = m_ViewBounds.min[axis] - value * hiddenLength;
            float newLocalPosition = m_Content.localPosition[axis] + contentBoundsMinPosition - m_ContentBounds.min[axis];
            Vector3 localPosition = m_Content.localPosition;
            // Unity writes the new localPosition directly, whereas this stub adds the same
            // difference to anchoredPosition instead.
            if (Mathf.Abs(localPosition[axis] - newLocalPosition) > 0.01f)
            {
                Vector2 ap = m_Content.anchoredPosition;
                ap[axis] += newLocalPosition - localPosition[axis];
                m_Content.anchoredPosition = ap;
                m_Velocity[axis] = 0;
                UpdateBounds();
            }
        }

        private static float RubberDelta(float overStretching, float viewSize)
        {
            return (1 - (1 / ((Mathf.Abs(overStretching) * 0.55f / viewSize) + 1))) * viewSize * Mathf.Sign(overStretching);
        }

        /// <summary>
        /// Unity forces a canvas update once per layout rebuild instead. This stub rebuilds only
        /// the content's layout, and only while the flag is set; the flag starts set, and
        /// SetContentDirty or a size change sets it again.
        /// </summary>
        private void EnsureLayoutHasRebuilt()
        {
            if (m_ContentDirty && m_Content != null)
            {
                m_ContentDirty = false;
                LayoutRebuilder.ForceRebuildLayoutImmediate(m_Content);
            }
        }

        // the content's size changed (items added): its layout is computed again before the next scroll step
        public void SetContentDirty()
        {
            m_ContentDirty = true;
        }

        // lets the content scroll beyond its bounds by the given margins (null: none)
        public void SetExtraRange(RectOffset range)
        {
            m_ExtraRange = range;
            UpdateBounds();
        }

        // the view rect and the content's bounds, both in the view's local space
        private void UpdateBounds()
        {
            var vr = viewRect.rect;
            m_ViewBounds = new Bounds(vr.center, vr.size);
            m_ContentBounds = m_Content != null ? ugui_GetBounds(viewRect, m_Content) : new Bounds();
            // Unity has no extra range. Here the margins widen the content bounds before the
            // smaller-than-view padding, so CalculateOffset lets the content travel further; for
            // example, a top of 50 lets it scroll 50 units past its top edge.
            if (m_ExtraRange != null)
            {
                Vector3 min = m_ContentBounds.min, max = m_ContentBounds.max;
                min.x -= m_ExtraRange.left;
                max.x += m_ExtraRange.right;
                max.y += m_ExtraRange.top;
                min.y -= m_ExtraRange.bottom;
                m_ContentBounds.SetMinMax(min, max);
            }
            if (m_Content == null) return;
            // content smaller than the view: pad it out on the side its pivot says
            Vector3 contentSize = m_ContentBounds.size;
            Vector3 contentPos = m_ContentBounds.center;
            Vector3 excess = m_ViewBounds.size - contentSize;
            if (excess.x > 0)
            {
                contentPos.x -= excess.x * (m_Content.pivot.x - 0.5f);
                contentSize.x = m_ViewBounds.size.x;
            }
            if (excess.y > 0)
            {
                contentPos.y -= excess.y * (m_Content.pivot.y - 0.5f);
                contentSize.y = m_ViewBounds.size.y;
            }
            m_ContentBounds.size = contentSize;
            m_ContentBounds.center = contentPos;
        }

        private static readonly Vector3[] s_Corners = new Vector3[4];

        private static Bounds ugui_GetBounds(Transform root, RectTransform rt)
        {
            Vector3 vmin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            Vector3 vmax = new Vector3(float.MinValue, float.MinValue, float.MinValue);
            Matrix4x4 m = root.worldToLocalMatrix;
            rt.GetWorldCorners(s_Corners);
            for (int j = 0; j < 4; j++)
            {
                Vector3 v = m.MultiplyPoint3x4(s_Corners[j]);
                vmin = Vector3.Min(v, vmin);
                vmax = Vector3.Max(v, vmax);
            }
            var b = new Bounds(vmin, Vector3.zero);
            b.Encapsulate(vmax);
            return b;
        }

        private Vector2 CalculateOffset(Vector2 delta)
        {
            Vector2 offset = Vector2.zero;
            if (m_MovementType == MovementType.Unrestricted) return offset;
            Vector2 min = m_ContentBounds.min;
            Vector2 max = m_ContentBounds.max;
            if (m_Horizontal)
            {
                min.x += delta.x;
                max.x += delta.x;
                if (min.x > m_ViewBounds.min.x) offset.x = m_ViewBounds.min.x - min.x;
                else if (max.x < m_ViewBounds.max.x) offset.x = m_ViewBounds.max.x - max.x;
            }
            if (m_Vertical)
            {
                min.y += delta.y;
                max.y += delta.y;
                if (max.y < m_ViewBounds.max.y) offset.y = m_ViewBounds.max.y - max.y;
                else if (min.y > m_ViewBounds.min.y) offset.y = m_ViewBounds.min.y - min.y;
            }
            return offset;
        }

        // ---- game additions: targets in content space ----

        // bounds of rt in the content's local space
        public Bounds GetBounds(RectTransform rt)
        {
            return ugui_GetBounds(m_Content, rt);
        }

        // the view's and the content's bounds in the view's space (update: measure them again first)
        public void GetBounds(out Bounds view_bounds, out Bounds content_bounds, bool update)
        {
            if (update) UpdateBounds();
            view_bounds = m_ViewBounds;
            content_bounds = m_ContentBounds;
        }

        // the part of the content that the view shows, in the content's local space
        public Rect GetViewRectInContent()
        {
            var b = ugui_GetBounds(m_Content, viewRect);
            return new Rect(b.min.x, b.min.y, b.size.x, b.size.y);
        }

        // shifts the content by off without animation (after items were moved inside it)
        public void CorrectScrollPos(Vector2 off)
        {
            if (m_Content == null) return;
            m_Content.anchoredPosition = m_Content.anchoredPosition + off;
            m_ContentStartPosition += off;
            UpdateBounds();
            UpdatePrevData();
        }

        // is go inside the view (error_rate: allowed overhang as a share of its size)?
        public bool IsTargetVisible(GameObject go, float error_rate)
        {
            var rt = go != null ? go.transform as RectTransform : null;
            if (rt == null || m_Content == null) return false;
            var view = GetViewRectInContent();
            var b = GetBounds(rt);
            var err = b.size * error_rate;
            return b.min.x >= view.xMin - err.x && b.max.x <= view.xMax + err.x
                && b.min.y >= view.yMin - err.y && b.max.y <= view.yMax + err.y;
        }

        public void MoveToTarget(GameObject go, bool align_center = false, bool play_anim = true)
        {
            var rt = go != null ? go.transform as RectTransform : null;
            if (rt == null) return;
            MoveToTarget(() => GetBounds(rt), align_center, play_anim);
        }

        // scrolls until the bounds the function gives (content space) are in view (centred when align_center)
        public void MoveToTarget(Func<Bounds> get_bounds, bool align_center = false, bool play_anim = true)
        {
            if (m_Content == null || get_bounds == null) return;
            m_Velocity = Vector2.zero;
            m_MoveTarget = get_bounds;
            m_MoveAlignCenter = align_center;
            m_MoveAnim = play_anim && Application.isPlaying;
            if (!m_MoveAnim)
            {
                EnsureLayoutHasRebuilt();
                StepMoveTo(float.PositiveInfinity);
            }
        }

        public void MoveToTargetNow(GameObject go, bool align_center = false, bool play_anim = false)
        {
            EnsureLayoutHasRebuilt();
            MoveToTarget(go, align_center, play_anim);
        }

        public void StopMoveTo()
        {
            m_MoveTarget = null;
        }

        // offset (content space) that brings b into the view, clamped to the scroll range
        private Vector2 MoveOffset(Bounds b)
        {
            var view = GetViewRectInContent();
            Vector2 d = Vector2.zero;
            for (int axis = 0; axis < 2; axis++)
            {
                if (axis == 0 ? !m_Horizontal : !m_Vertical) continue;
                float vmin = axis == 0 ? view.xMin : view.yMin;
                float vmax = axis == 0 ? view.xMax : view.yMax;
                float bmin = b.min[axis], bmax = b.max[axis];
                if (m_MoveAlignCenter)
                    d[axis] = (bmin + bmax) * 0.5f - (vmin + vmax) * 0.5f;
                else if (bmax - bmin > vmax - vmin)
                    d[axis] = axis == 0 ? bmin - vmin : bmax - vmax; // too big: show its start (left / top)
                else if (bmin < vmin)
                    d[axis] = bmin - vmin;
                else if (bmax > vmax)
                    d[axis] = bmax - vmax;
            }
            // the content moves the other way; keep it inside its range
            Vector2 pos = m_Content.anchoredPosition - d;
            if (m_MovementType != MovementType.Unrestricted)
                pos += CalculateOffset(pos - m_Content.anchoredPosition);
            return pos - m_Content.anchoredPosition;
        }

        private void StepMoveTo(float deltaTime)
        {
            UpdateBounds();
            Vector2 move = MoveOffset(m_MoveTarget());
            if (!float.IsInfinity(deltaTime))
            {
                float k = Mathf.Clamp01(deltaTime * 10f);
                if (move.sqrMagnitude > 1f)
                    move *= k;
            }
            if (move.sqrMagnitude <= 0.25f || float.IsInfinity(deltaTime))
            {
                SetContentAnchoredPosition(m_Content.anchoredPosition + move);
                m_MoveTarget = null;
            }
            else
                SetContentAnchoredPosition(m_Content.anchoredPosition + move);
            if (m_Content.anchoredPosition != m_PrevPosition)
            {
                UpdateScrollbars();
                m_OnValueChanged.Invoke(normalizedPosition);
                UpdatePrevData();
            }
        }

        /// <summary>
        /// Unity marks the scroll rect's own layout for rebuild here, whereas this stub only sets
        /// the content-dirty flag, so the next scroll step rebuilds the content's layout.
        /// </summary>
        protected override void OnRectTransformDimensionsChange() { SetContentDirty(); }
    }
}
