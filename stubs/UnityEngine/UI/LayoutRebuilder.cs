// Stand-in for the Unity engine (UI): LayoutRebuilder, which computes the layout of a subtree
// (sizes bottom-up, then placement top-down, first horizontally then vertically).
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class LayoutRebuilder : ICanvasElement
    {
        private RectTransform m_ToRebuild;
        private static readonly List<LayoutRebuilder> s_Pending = new List<LayoutRebuilder>();

        public Transform transform { get { return m_ToRebuild; } }

        public bool IsDestroyed() { return m_ToRebuild == null; }

        public void Rebuild(CanvasUpdate executing)
        {
            if (executing == CanvasUpdate.Layout && m_ToRebuild != null)
                ForceRebuildLayoutImmediate(m_ToRebuild);
        }

        public void LayoutComplete() { s_Pending.Remove(this); }
        public void GraphicUpdateComplete() { }

        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
            if (layoutRoot == null) return;
            PerformLayoutCalculation(layoutRoot, e => e.CalculateLayoutInputHorizontal());
            PerformLayoutControl(layoutRoot, c => c.SetLayoutHorizontal());
            PerformLayoutCalculation(layoutRoot, e => e.CalculateLayoutInputVertical());
            PerformLayoutControl(layoutRoot, c => c.SetLayoutVertical());
        }

        private static bool Enabled(Component c)
        {
            var b = c as Behaviour;
            return b == null || b.isActiveAndEnabled;
        }

        // layout controllers of rect place rect's children, then each child does the same
        private static void PerformLayoutControl(RectTransform rect, System.Action<ILayoutController> action)
        {
            if (rect == null || !rect.gameObject.activeInHierarchy) return;
            var components = new List<Component>();
            UIComponents.Get(rect, typeof(ILayoutController), components);
            components.RemoveAll(c => !Enabled(c));
            if (components.Count > 0)
            {
                // self controllers (size of this object) before groups (its children)
                foreach (var c in components)
                    if (c is ILayoutSelfController) action((ILayoutController)c);
                foreach (var c in components)
                    if (!(c is ILayoutSelfController)) action((ILayoutController)c);
            }
            // Unity descends into the children only when this object has an enabled layout
            // controller; this stub visits every active descendant.
            for (int i = 0; i < rect.childCount; i++)
                PerformLayoutControl(rect.GetChild(i) as RectTransform, action);
        }

        // layout elements compute their sizes children first
        private static void PerformLayoutCalculation(RectTransform rect, System.Action<ILayoutElement> action)
        {
            if (rect == null || !rect.gameObject.activeInHierarchy) return;
            for (int i = 0; i < rect.childCount; i++)
                PerformLayoutCalculation(rect.GetChild(i) as RectTransform, action);
            var components = new List<Component>();
            UIComponents.Get(rect, typeof(ILayoutElement), components);
            foreach (var c in components)
                if (Enabled(c)) action((ILayoutElement)c);
        }

        private static bool ValidController(Transform t)
        {
            if (t == null) return false;
            var components = new List<Component>();
            UIComponents.Get(t, typeof(ILayoutController), components);
            foreach (var c in components)
                if (Enabled(c)) return true;
            return false;
        }

        // queues the layout above rect for the next canvas update: from the highest layout group that contains it
        public static void MarkLayoutForRebuild(RectTransform rect)
        {
            if (rect == null) return;
            RectTransform layoutRoot = rect;
            for (var parent = rect.parent as RectTransform; parent != null; parent = parent.parent as RectTransform)
            {
                var components = new List<Component>();
                UIComponents.Get(parent, typeof(ILayoutGroup), components);
                bool valid = false;
                foreach (var c in components)
                    if (Enabled(c)) valid = true;
                if (!valid) break;
                layoutRoot = parent;
            }
            if (layoutRoot == rect && !ValidController(rect))
                return;
            foreach (var p in s_Pending)
                if (p.m_ToRebuild == layoutRoot) return;
            var rebuilder = new LayoutRebuilder { m_ToRebuild = layoutRoot };
            if (CanvasUpdateRegistry.TryRegisterCanvasElementForLayoutRebuild(rebuilder))
                s_Pending.Add(rebuilder);
        }

        public override string ToString() { return "(Layout Rebuilder for) " + m_ToRebuild; }
    }
}
