// Stand-in for the Unity engine (UI): the canvas rebuild queue (layout first, then graphics), run by Canvas.ForceUpdateCanvases.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public enum CanvasUpdate
    {
        Prelayout = 0,
        Layout = 1,
        PostLayout = 2,
        PreRender = 3,
        LatePreRender = 4,
        MaxUpdateValue = 5,
    }

    public interface ICanvasElement
    {
        void Rebuild(CanvasUpdate executing);
        Transform transform { get; }
        void LayoutComplete();
        void GraphicUpdateComplete();
        bool IsDestroyed();
    }

    public class CanvasUpdateRegistry
    {
        // this game's switch: log each layout pass
        public static bool TraceUpdate;

        private static CanvasUpdateRegistry s_Instance;
        private readonly List<ICanvasElement> m_LayoutQueue = new List<ICanvasElement>();
        private readonly List<ICanvasElement> m_GraphicQueue = new List<ICanvasElement>();
        private bool m_PerformingLayout;
        private bool m_PerformingGraphic;

        public static CanvasUpdateRegistry instance
        {
            get
            {
                if (s_Instance == null) s_Instance = new CanvasUpdateRegistry();
                return s_Instance;
            }
        }

        public static void RegisterCanvasElementForLayoutRebuild(ICanvasElement element)
        {
            TryRegisterCanvasElementForLayoutRebuild(element);
        }

        public static bool TryRegisterCanvasElementForLayoutRebuild(ICanvasElement element)
        {
            var q = instance.m_LayoutQueue;
            if (element == null || q.Contains(element)) return false;
            q.Add(element);
            return true;
        }

        public static void RegisterCanvasElementForGraphicRebuild(ICanvasElement element)
        {
            TryRegisterCanvasElementForGraphicRebuild(element);
        }

        public static bool TryRegisterCanvasElementForGraphicRebuild(ICanvasElement element)
        {
            // Refuses silently during the graphic stage, unlike Unity, which also logs an error.
            if (instance.m_PerformingGraphic) return false;
            var q = instance.m_GraphicQueue;
            if (element == null || q.Contains(element)) return false;
            q.Add(element);
            return true;
        }

        public static void UnRegisterCanvasElementForRebuild(ICanvasElement element)
        {
            if (instance.m_PerformingLayout || instance.m_PerformingGraphic) return;
            instance.m_LayoutQueue.Remove(element);
            instance.m_GraphicQueue.Remove(element);
        }

        private static bool Dead(ICanvasElement e)
        {
            var o = e as Object;
            return e == null || e.IsDestroyed() || (!ReferenceEquals(o, null) && !o);
        }

        private static int ParentCount(Transform t)
        {
            int n = 0;
            for (var p = t != null ? t.parent : null; p != null; p = p.parent) n++;
            return n;
        }

        // layout rebuilds (parents before children per pass), then graphic rebuilds
        public void PerformUpdate()
        {
            m_PerformingLayout = true;
            // Repeats up to 8 passes while rebuilds queue more layout work, unlike Unity, which
            // runs one layout pass per update.
            for (int guard = 0; guard < 8 && m_LayoutQueue.Count > 0; guard++)
            {
                var list = new List<ICanvasElement>(m_LayoutQueue);
                m_LayoutQueue.Clear();
                list.RemoveAll(Dead);
                list.Sort((a, b) => ParentCount(a.transform).CompareTo(ParentCount(b.transform)));
                if (TraceUpdate)
                    Debug.Log("CanvasUpdateRegistry: layout rebuild of " + list.Count + " elements");
                for (int u = (int)CanvasUpdate.Prelayout; u <= (int)CanvasUpdate.PostLayout; u++)
                    foreach (var e in list)
                        e.Rebuild((CanvasUpdate)u);
                foreach (var e in list)
                    e.LayoutComplete();
            }
            m_PerformingLayout = false;

            // No clipping cull runs between the layout and graphic stages, unlike Unity, which
            // calls ClipperRegistry culling there.
            m_PerformingGraphic = true;
            var g = new List<ICanvasElement>(m_GraphicQueue);
            m_GraphicQueue.Clear();
            g.RemoveAll(Dead);
            for (int u = (int)CanvasUpdate.PreRender; u < (int)CanvasUpdate.MaxUpdateValue; u++)
                foreach (var e in g)
                    e.Rebuild((CanvasUpdate)u);
            foreach (var e in g)
                e.GraphicUpdateComplete();
            m_PerformingGraphic = false;
        }
    }

    public class GraphicRegistry
    {
        private static readonly Dictionary<Canvas, List<Graphic>> s_Graphics = new Dictionary<Canvas, List<Graphic>>();

        public static void RegisterGraphicForCanvas(Canvas c, Graphic graphic)
        {
            if (c == null) return;
            List<Graphic> list;
            if (!s_Graphics.TryGetValue(c, out list))
                s_Graphics[c] = list = new List<Graphic>();
            if (!list.Contains(graphic)) list.Add(graphic);
        }

        public static void UnregisterGraphicForCanvas(Canvas c, Graphic graphic)
        {
            List<Graphic> list;
            if (c != null && s_Graphics.TryGetValue(c, out list))
                list.Remove(graphic);
        }
    }
}
