// Stand-in for the Unity engine (UI): LayoutUtility, the min/preferred/flexible sizes of a RectTransform from its layout elements.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public static class LayoutUtility
    {
        public static float GetMinSize(RectTransform rect, int axis) { return axis == 0 ? GetMinWidth(rect) : GetMinHeight(rect); }
        public static float GetPreferredSize(RectTransform rect, int axis) { return axis == 0 ? GetPreferredWidth(rect) : GetPreferredHeight(rect); }
        public static float GetFlexibleSize(RectTransform rect, int axis) { return axis == 0 ? GetFlexibleWidth(rect) : GetFlexibleHeight(rect); }

        // the preferred size its layout elements state (a UIState sized to its content uses this)
        public static float GetContentPreferredSize(RectTransform rect, int axis)
        {
            return axis == 0
                ? Mathf.Max(GetLayoutProperty(rect, e => e.minWidth, 0), GetLayoutProperty(rect, e => e.preferredWidth, 0))
                : Mathf.Max(GetLayoutProperty(rect, e => e.minHeight, 0), GetLayoutProperty(rect, e => e.preferredHeight, 0));
        }

        public static float GetMinWidth(RectTransform rect) { return GetLayoutProperty(rect, e => e.minWidth, 0); }
        public static float GetMinHeight(RectTransform rect) { return GetLayoutProperty(rect, e => e.minHeight, 0); }
        public static float GetFlexibleWidth(RectTransform rect) { return GetLayoutProperty(rect, e => e.flexibleWidth, 0); }
        public static float GetFlexibleHeight(RectTransform rect) { return GetLayoutProperty(rect, e => e.flexibleHeight, 0); }

        public static float GetPreferredWidth(RectTransform rect)
        {
            return Mathf.Max(GetLayoutProperty(rect, e => e.minWidth, 0), GetPreferredOwn(rect, 0));
        }

        public static float GetPreferredHeight(RectTransform rect)
        {
            return Mathf.Max(GetLayoutProperty(rect, e => e.minHeight, 0), GetPreferredOwn(rect, 1));
        }

        // the preferred size; an object with no layout element that states one keeps the size it has,
        // unless its UIState asks for its content's size along that axis
        private static float GetPreferredOwn(RectTransform rect, int axis)
        {
            ILayoutElement source;
            float v = GetLayoutProperty(rect, axis == 0 ? (System.Func<ILayoutElement, float>)(e => e.preferredWidth) : (e => e.preferredHeight), -1, out source);
            var st = rect.GetComponent<UIState>();
            var flag = axis == 0 ? UseContentSize.Width : UseContentSize.Height;
            bool explicitElement = source is LayoutElement || source is LayoutGroup;
            bool useContent = st != null && (st.useContentSize & flag) != 0;
            if (useContent)
                return st.GetContentSize(axis);
            if (source != null && explicitElement)
                return v;
            return axis == 0 ? rect.rect.width : rect.rect.height;
        }

        public static float GetLayoutProperty(RectTransform rect, System.Func<ILayoutElement, float> property, float defaultValue)
        {
            ILayoutElement dummy;
            return GetLayoutProperty(rect, property, defaultValue, out dummy);
        }

        // the value of the highest-priority enabled layout element that states one (>= 0)
        public static float GetLayoutProperty(RectTransform rect, System.Func<ILayoutElement, float> property, float defaultValue, out ILayoutElement source)
        {
            source = null;
            if (rect == null) return 0;
            float min = defaultValue;
            int maxPriority = System.Int32.MinValue;
            var components = ComponentListPool.Get();
            UIComponents.Get(rect, typeof(ILayoutElement), components);
            for (int i = 0; i < components.Count; i++)
            {
                var layoutComp = components[i] as ILayoutElement;
                var b = components[i] as Behaviour;
                if (b != null && !b.isActiveAndEnabled) continue;
                int priority = layoutComp.layoutPriority;
                if (priority < maxPriority) continue;
                float prop = property(layoutComp);
                if (prop < 0) continue;
                if (priority > maxPriority)
                {
                    min = prop;
                    maxPriority = priority;
                    source = layoutComp;
                }
                else if (prop > min)
                {
                    min = prop;
                    source = layoutComp;
                }
            }
            ComponentListPool.Release(components);
            return min;
        }
    }
}
