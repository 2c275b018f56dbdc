// Stand-in for the Unity engine (UI): input modules; PointerInputModule turns pointer presses/releases into UI events.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    [RequireComponent(typeof(EventSystem))]
    public abstract class BaseInputModule : UIBehaviour
    {
        protected List<RaycastResult> m_RaycastResultCache = new List<RaycastResult>();
        private EventSystem m_EventSystem;

        protected EventSystem eventSystem
        {
            get
            {
                if (m_EventSystem == null) m_EventSystem = GetComponent<EventSystem>();
                return m_EventSystem;
            }
        }

        public abstract void Process();
        public virtual bool IsModuleSupported() { return true; }
        public virtual bool ShouldActivateModule() { return enabled && gameObject.activeInHierarchy; }
        public virtual void UpdateModule() { }
        public virtual bool IsPointerOverGameObject(int pointerId) { return false; }

        protected static RaycastResult FindFirstRaycast(List<RaycastResult> candidates)
        {
            foreach (var r in candidates)
                if (r.gameObject != null) return r;
            return new RaycastResult();
        }
    }

    public abstract class PointerInputModule : BaseInputModule
    {
        public const int kMouseLeftId = -1;

        // raised for every pointer press with the object under the pointer, before it gets the press (this game's addition)
        public static event Action<GameObject> OnPointerDownEvent;

        protected Dictionary<int, PointerEventData> m_PointerData = new Dictionary<int, PointerEventData>();

        public override bool IsPointerOverGameObject(int pointerId)
        {
            PointerEventData d;
            return m_PointerData.TryGetValue(pointerId, out d) && d.pointerEnter != null;
        }

        // a press at screen position pos: raycast, then PointerDown on the hit object
        public void ProcessPress(PointerEventData pointerEvent, Vector2 pos)
        {
            pointerEvent.position = pos;
            pointerEvent.delta = Vector2.zero;
            if (!EventSystem.IsCanInput(pos)) return;
            eventSystem.RaycastAll(pointerEvent, m_RaycastResultCache);
            var raycast = FindFirstRaycast(m_RaycastResultCache);
            pointerEvent.pointerCurrentRaycast = raycast;
            m_RaycastResultCache.Clear();

            var current = raycast.gameObject;
            pointerEvent.eligibleForClick = true;
            pointerEvent.pressPosition = pos;
            pointerEvent.pointerPressRaycast = raycast;
            // Unlike Unity, pointerEnter is only assigned here; no enter or exit events reach the
            // objects.
            pointerEvent.pointerEnter = current;

            var h = OnPointerDownEvent;
            if (h != null) h(current);

            // Unity clears the current selection when a press lands outside the selected object;
            // this stub leaves the selection unchanged.
            var pressed = ExecuteEvents.ExecuteHierarchy(current, pointerEvent, ExecuteEvents.pointerDownHandler);
            if (pressed == null) pressed = ExecuteEvents.GetEventHandler<IPointerClickHandler>(current);
            // Unity raises clickCount when the same object is pressed again within 0.3 seconds of
            // clickTime; here it is always 1.
            pointerEvent.clickCount = 1;
            pointerEvent.clickTime = Time.unscaledTime;
            pointerEvent.pointerPress = pressed;
            pointerEvent.rawPointerPress = current;
            pointerEvent.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(current);
            if (pointerEvent.pointerDrag != null)
                ExecuteEvents.Execute(pointerEvent.pointerDrag, pointerEvent, ExecuteEvents.initializePotentialDrag);
        }

        // the release: PointerUp, then Click when released over the pressed object
        public void ProcessRelease(PointerEventData pointerEvent, Vector2 pos)
        {
            pointerEvent.position = pos;
            var pressed = pointerEvent.pointerPress;
            ExecuteEvents.Execute(pressed, pointerEvent, ExecuteEvents.pointerUpHandler);
            eventSystem.RaycastAll(pointerEvent, m_RaycastResultCache);
            var raycast = FindFirstRaycast(m_RaycastResultCache);
            m_RaycastResultCache.Clear();
            var up = ExecuteEvents.GetEventHandler<IPointerClickHandler>(raycast.gameObject);
            if (pressed != null && pressed == up && pointerEvent.eligibleForClick)
                ExecuteEvents.Execute(pressed, pointerEvent, ExecuteEvents.pointerClickHandler);
            if (pointerEvent.pointerDrag != null && pointerEvent.dragging)
                ExecuteEvents.Execute(pointerEvent.pointerDrag, pointerEvent, ExecuteEvents.endDragHandler);
            pointerEvent.eligibleForClick = false;
            pointerEvent.pointerPress = null;
            pointerEvent.rawPointerPress = null;
            pointerEvent.dragging = false;
            pointerEvent.pointerDrag = null;
        }

        public override string ToString() { return GetType().Name; }
    }

    /// <summary>
    /// Unlike Unity's module, which reads mouse, touch and keys in Process, this one does nothing
    /// there, so events arise only through ProcessPress and ProcessRelease.
    /// </summary>
    public class StandaloneInputModule : PointerInputModule
    {

        // input comes from the player's command line through ProcessPress/ProcessRelease
        public override void Process() { }
    }

    public class TouchInputModule : PointerInputModule
    {
        public override void Process() { }
    }
}
