// Stand-in for the Unity engine: RectTransform, a Transform with a rectangle laid out against its parent's.
using System;

namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }

        Vector2 m_anchor_min = new Vector2(0.5f, 0.5f);
        Vector2 m_anchor_max = new Vector2(0.5f, 0.5f);
        Vector2 m_anchored_position;
        Vector2 m_size_delta = new Vector2(100f, 100f);
        Vector2 m_pivot = new Vector2(0.5f, 0.5f);
        float m_z;

        internal RectTransform() { }

        public Vector2 anchorMin { get { return m_anchor_min; } set { m_anchor_min = value; hasChanged = true; } }
        public Vector2 anchorMax { get { return m_anchor_max; } set { m_anchor_max = value; hasChanged = true; } }
        public Vector2 anchoredPosition { get { return m_anchored_position; } set { m_anchored_position = value; hasChanged = true; } }
        public Vector3 anchoredPosition3D
        {
            get { return new Vector3(m_anchored_position.x, m_anchored_position.y, m_z); }
            set { m_anchored_position = new Vector2(value.x, value.y); m_z = value.z; hasChanged = true; }
        }
        public Vector2 sizeDelta { get { return m_size_delta; } set { m_size_delta = value; hasChanged = true; } }
        public Vector2 pivot { get { return m_pivot; } set { m_pivot = value; hasChanged = true; } }

        public Vector2 offsetMin
        {
            get { return m_anchored_position - Vector2.Scale(m_size_delta, m_pivot); }
            set
            {
                Vector2 d = value - offsetMin;
                m_size_delta -= d;
                m_anchored_position += Vector2.Scale(d, Vector2.one - m_pivot);
            }
        }
        public Vector2 offsetMax
        {
            get { return m_anchored_position + Vector2.Scale(m_size_delta, Vector2.one - m_pivot); }
            set
            {
                Vector2 d = value - offsetMax;
                m_size_delta += d;
                m_anchored_position += Vector2.Scale(d, m_pivot);
            }
        }

        // size of the rectangle this one is anchored in
        Vector2 ParentSize()
        {
            RectTransform p = m_parent as RectTransform;
            if (p != null) return p.rect.size;
            return Vector2.zero;
        }

        // A root canvas drawn on the screen has its rectangle set by the canvas, as Unity does: the screen's size
        // divided by the scale factor, centred on the screen (overlay), or on the camera's plane (camera mode).
        internal void DriveRootCanvas()
        {
            // The canvas values are written only when this runs, which happens when rect is read,
            // so anchoredPosition, sizeDelta or localScale read before that still hold their
            // earlier values, while Unity keeps a root canvas's RectTransform driven by the
            // canvas.
            if (m_parent != null || gameObject == null) return;
            Canvas c = gameObject.GetComponent<Canvas>();
            if (c == null || c.renderMode == RenderMode.WorldSpace) return;
            float s = c.scaleFactor <= 0f ? 1f : c.scaleFactor;
            float w = Screen.width, h = Screen.height;
            m_anchor_min = Vector2.zero;
            m_anchor_max = Vector2.zero;
            m_pivot = new Vector2(0.5f, 0.5f);
            m_size_delta = new Vector2(w / s, h / s);
            Camera cam = c.renderMode == RenderMode.ScreenSpaceCamera ? c.worldCamera : null;
            if (cam == null)
            {
                m_anchored_position = new Vector2(w * 0.5f, h * 0.5f);
                m_z = 0f;
                m_local_rotation = Quaternion.identity;
                m_local_scale = new Vector3(s, s, s);
                return;
            }
            float d = c.planeDistance;
            Vector3 centre = cam.ScreenToWorldPoint(new Vector3(w * 0.5f, h * 0.5f, d));
            float world_h = cam.orthographic ? cam.orthographicSize * 2f : 2f * d * Mathf.Tan(cam.fieldOfView * 0.5f * Mathf.Deg2Rad);
            float k = h > 0f ? world_h / h * s : s;
            m_anchored_position = new Vector2(centre.x, centre.y);
            m_z = centre.z;
            m_local_rotation = cam.transform.rotation;
            m_local_scale = new Vector3(k, k, k);
        }

        public Rect rect
        {
            get
            {
                DriveRootCanvas();
                Vector2 ps = ParentSize();
                Vector2 size = Vector2.Scale(ps, m_anchor_max - m_anchor_min) + m_size_delta;
                return new Rect(-m_pivot.x * size.x, -m_pivot.y * size.y, size.x, size.y);
            }
        }

        // position of the pivot in the parent's local space
        public override Vector3 localPosition
        {
            get
            {
                RectTransform p = m_parent as RectTransform;
                Vector2 anchor = Vector2.zero;
                if (p != null)
                {
                    Rect pr = p.rect;
                    Vector2 a = new Vector2(Mathf.LerpUnclamped(m_anchor_min.x, m_anchor_max.x, m_pivot.x), Mathf.LerpUnclamped(m_anchor_min.y, m_anchor_max.y, m_pivot.y));
                    anchor = new Vector2(pr.x + pr.width * a.x, pr.y + pr.height * a.y);
                }
                return new Vector3(anchor.x + m_anchored_position.x, anchor.y + m_anchored_position.y, m_z);
            }
            set
            {
                Vector3 cur = localPosition;
                m_anchored_position += new Vector2(value.x - cur.x, value.y - cur.y);
                m_z = value.z;
                hasChanged = true;
            }
        }

        internal override void CopyRectFrom(Transform other)
        {
            RectTransform o = other as RectTransform;
            if (o == null) return;
            m_anchor_min = o.m_anchor_min;
            m_anchor_max = o.m_anchor_max;
            m_anchored_position = o.m_anchored_position;
            m_size_delta = o.m_size_delta;
            m_pivot = o.m_pivot;
            m_z = o.m_z;
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            int i = (int)axis;
            Vector2 ps = ParentSize();
            Vector2 sd = m_size_delta;
            sd[i] = size - ps[i] * (m_anchor_max[i] - m_anchor_min[i]);
            sizeDelta = sd;
        }

        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            if (fourCornersArray == null || fourCornersArray.Length < 4) { Debug.LogError("Calling GetLocalCorners with an array that is null or has less than 4 elements."); return; }
            Rect r = rect;
            fourCornersArray[0] = new Vector3(r.x, r.y, 0f);
            fourCornersArray[1] = new Vector3(r.x, r.yMax, 0f);
            fourCornersArray[2] = new Vector3(r.xMax, r.yMax, 0f);
            fourCornersArray[3] = new Vector3(r.xMax, r.y, 0f);
        }
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            if (fourCornersArray == null || fourCornersArray.Length < 4) { Debug.LogError("Calling GetWorldCorners with an array that is null or has less than 4 elements."); return; }
            GetLocalCorners(fourCornersArray);
            for (int i = 0; i < 4; i++) fourCornersArray[i] = TransformPoint(fourCornersArray[i]);
        }
    }
}
