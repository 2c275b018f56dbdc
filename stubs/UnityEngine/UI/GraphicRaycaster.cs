// Stand-in for the Unity engine (UI): GraphicRaycaster, which finds the graphics of its canvas under a screen point
// (with this game's settable priority and can_input switch).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(Canvas)), AddComponentMenu("Event/Graphic Raycaster")]
    public class GraphicRaycaster : BaseRaycaster
    {

        // false: the canvas is seen by raycasts but takes no input (its hits are dropped) -- this game's addition
        public bool can_input = true;

        private Canvas m_Canvas;
        private Canvas canvas
        {
            get
            {
                if (m_Canvas == null) m_Canvas = GetComponent<Canvas>();
                return m_Canvas;
            }
        }

        public override int sortOrderPriority
        {
            get { return canvas != null && canvas.renderMode == RenderMode.ScreenSpaceOverlay ? canvas.sortingOrder : base.sortOrderPriority; }
        }

        public override Camera eventCamera
        {
            get
            {
                if (canvas == null || canvas.renderMode == RenderMode.ScreenSpaceOverlay) return null;
                return canvas.worldCamera;
            }
        }

        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            if (canvas == null || !canvas.enabled || !can_input) return;
            var cam = eventCamera;
            var hits = new List<Graphic>();
            // the graphics drawn by this canvas (not by a canvas nested in it)
            foreach (var g in canvas.GetComponentsInChildren<Graphic>(false))
            {
                if (g == null || Canvas.FindParentCanvas(g.transform) != canvas) continue;
                if (g == null || !g.raycastTarget || !g.IsActive()) continue;
                if (!CanvasGroupRules.AllowsRaycasts(g.transform)) continue;
                if (g.Raycast(eventData.position, cam))
                    hits.Add(g);
            }
            m_Order = null;
            hits.Sort((a, b) => Depth(b).CompareTo(Depth(a)));
            int index = resultAppendList.Count;
            foreach (var g in hits)
            {
                resultAppendList.Add(new RaycastResult
                {
                    gameObject = g.gameObject,
                    module = this,
                    distance = 0,
                    screenPosition = eventData.position,
                    index = index++,
                    depth = Depth(g),
                    sortingLayer = canvas.sortingLayerID,
                    sortingOrder = canvas.sortingOrder,
                });
            }
        }

        // drawing order in the canvas: position in a depth-first walk (later is drawn on top)
        private Dictionary<Transform, int> m_Order;

        private int Depth(Graphic g)
        {
            if (m_Order == null)
            {
                m_Order = new Dictionary<Transform, int>();
                Walk(canvas.transform);
            }
            int d;
            return m_Order.TryGetValue(g.transform, out d) ? d : 0;
        }

        private void Walk(Transform t)
        {
            m_Order[t] = m_Order.Count;
            for (int i = 0; i < t.childCount; i++)
                Walk(t.GetChild(i));
        }
    }
}
