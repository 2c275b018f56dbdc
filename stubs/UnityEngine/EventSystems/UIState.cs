// Stand-in for the Unity engine (UI): this game's per-object UI state (user data, cache origin, layout participation).
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    // which sizes of the content decide this object's size in a layout
    [Flags]
    public enum UseContentSize
    {
        NoContentSize = 0,
        Width = 1,
        Height = 2,
        WidthAndHeight = Width | Height,
        x = Width,
        y = Height,
        Both = WidthAndHeight,
    }

    // which side a laid-out item sticks to (chat bubbles: own on the right, others on the left)
    public enum KeepSide
    {
        None,
        Left,
        Right,
        FreePos,   // keeps the position it has: layout groups leave it where it is
    }

    // also sizes its own object to its content along the axes useContentSize names
    [DisallowMultipleComponent]
    public class UIState : UIBehaviour, ILayoutSelfController
    {
        public object data;
        public object tips;
        public string creator;    // who made this object (list id or item cache)
        public string proto_id;   // prototype it was cloned from
        public bool ignoreLayout; // layout groups skip this object
        public UseContentSize useContentSize = UseContentSize.NoContentSize;
        public KeepSide keepSide = KeepSide.None;

        private bool m_HasInit;
        private bool m_LayoutDirty = true;
        private List<GameObject> m_TmpGos;
        private readonly List<UIState> m_ChildrenLayout = new List<UIState>();

        public bool HasInit { get { return m_HasInit; } }

        public RectTransform rectTransform { get { return transform as RectTransform; } }

        // the nearest Canvas at or above this object
        public Canvas firstCanvas { get { return Canvas.FindParentCanvas(transform); } }

        // true from a SetDirty of this object's layout until the layout has been computed
        public bool IsLayoutDirty
        {
            get { return m_LayoutDirty; }
            set { m_LayoutDirty = value; }
        }

        // the first use of an object made from a prototype: its components get their InitComp event once
        // (objects not made from a prototype: at their Start), sent once by the object's UI component (its toggle group first)
        public void CheckInit()
        {
            if (m_HasInit) return;
            m_HasInit = true;
            UIBehaviour sender = GetComponent<UnityEngine.UI.ToggleGroup>();
            if (sender == null)
                foreach (var c in GetComponents<UIBehaviour>())
                    if (c != this) { sender = c; break; }
            (sender ?? this).FireBroadcastEvent("InitComp");
        }

        protected override void Start()
        {
            CheckInit();
        }

        // a temporary object (flag, effect) hung on this one, destroyed by ClearTmpGo
        public void AddTmpGo(GameObject go)
        {
            if (go == null) return;
            if (m_TmpGos == null) m_TmpGos = new List<GameObject>();
            m_TmpGos.Add(go);
        }

        public void ClearTmpGo()
        {
            if (m_TmpGos == null) return;
            foreach (var go in m_TmpGos)
                if (go != null) Object.Destroy(go);
            m_TmpGos.Clear();
        }

        // destroys the temporary objects of go and of everything below it
        public static void ClearTmpGo(GameObject go)
        {
            if (go == null) return;
            var states = go.GetComponentsInChildren<UIState>(true);
            foreach (var s in states)
                s.ClearTmpGo();
        }

        // the children that take part in this object's layout, in sibling order (filled by the layout group)
        public List<UIState> GetChildrenLayout()
        {
            return m_ChildrenLayout;
        }

        // collects the active, not ignored children into GetChildrenLayout()
        public List<UIState> CollectChildrenLayout()
        {
            m_ChildrenLayout.Clear();
            var t = transform;
            for (int i = 0; i < t.childCount; i++)
            {
                var c = t.GetChild(i) as RectTransform;
                if (c == null || !c.gameObject.activeInHierarchy) continue;
                var st = c.GetComponent<UIState>();
                if (st == null) st = c.gameObject.AddComponent<UIState>();
                if (st.ignoreLayout || st.keepSide == KeepSide.FreePos) continue;
                var le = c.GetComponent<ILayoutIgnorer>();
                if (le != null && le.ignoreLayout) continue;
                m_ChildrenLayout.Add(st);
            }
            return m_ChildrenLayout;
        }

        // size of the content along axis: the graphic's best size, else what its layout elements prefer
        public float GetContentSize(int axis)
        {
            var g = GetComponent<Graphic>();
            if (g != null)
            {
                float b = g.GetBestSize(axis);
                if (b >= 0) return b;
            }
            return LayoutUtility.GetContentPreferredSize(rectTransform, axis);
        }

        private void FitAxis(int axis)
        {
            var flag = axis == 0 ? UseContentSize.Width : UseContentSize.Height;
            if ((useContentSize & flag) == 0 || rectTransform == null) return;
            rectTransform.SetSizeWithCurrentAnchors(axis == 0 ? RectTransform.Axis.Horizontal : RectTransform.Axis.Vertical, GetContentSize(axis));
        }

        public void SetLayoutHorizontal() { FitAxis(0); }
        public void SetLayoutVertical() { FitAxis(1); }

        public void RebuildSelfLayout(bool immediate)
        {
            var rt = rectTransform;
            if (rt == null) return;
            m_LayoutDirty = true;
            if (immediate)
            {
                LayoutRebuilder.ForceRebuildLayoutImmediate(rt);
                var p = rt.parent as RectTransform;
                if (p != null && p.GetComponent<ILayoutController>() != null)
                    LayoutRebuilder.ForceRebuildLayoutImmediate(p);
            }
            else
                LayoutRebuilder.MarkLayoutForRebuild(rt);
        }

        public override string ToString()
        {
            return string.Format("UIState(name:{0}, creator:{1}, proto_id:{2}, data:{3})", name, creator, proto_id, data);
        }
    }
}
