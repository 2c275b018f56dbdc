// Stand-in for the Unity engine (UI): EventSystem (current selection, raycasts over all raycasters) with this game's input gate.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    // asked before pointer input reaches the UI; a handler clears can_input to swallow it (this game's addition)
    public class CheckInputInfo
    {
        public Vector2 pos;
        public bool can_input = true;
    }

    public delegate void IsCanInputHandler(CheckInputInfo info);

    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> s_EventSystems = new List<EventSystem>();
        private static EventSystem s_Fallback;

        public static event IsCanInputHandler isCanInputHandler;

        private GameObject m_CurrentSelected;
        private bool m_SelectionGuard;
        private BaseEventData m_DummyData;
        [SerializeField] private int m_DragThreshold = 5;

        public static EventSystem current
        {
            get
            {
                if (s_EventSystems.Count > 0) return s_EventSystems[0];
                // no event system in the scene yet: one that lives outside the scene, so events can still be sent
                if (s_Fallback == null)
                {
                    var go = new GameObject("EventSystem");
                    s_Fallback = go.AddComponent<EventSystem>();
                }
                return s_Fallback;
            }
            set
            {
                // Unity only moves an event system that is already listed to the front; this
                // inserts value even if it never enabled.
                s_EventSystems.Remove(value);
                s_EventSystems.Insert(0, value);
            }
        }
        public int pixelDragThreshold { get { return m_DragThreshold; } set { m_DragThreshold = value; } }
        public BaseInputModule currentInputModule { get; private set; }
        public GameObject currentSelectedGameObject { get { return m_CurrentSelected; } }
        public GameObject lastSelectedGameObject { get; private set; }
        public bool alreadySelecting { get { return m_SelectionGuard; } }

        // asks every isCanInputHandler whether pointer input at pos may reach the UI
        public static bool IsCanInput(Vector2 pos)
        {
            var h = isCanInputHandler;
            if (h == null) return true;
            var info = new CheckInputInfo { pos = pos, can_input = true };
            h(info);
            return info.can_input;
        }

        public void UpdateModules()
        {
            var modules = GetComponents<BaseInputModule>();
            currentInputModule = modules.Length > 0 ? modules[0] : null;
        }

        private BaseEventData baseEventDataCache
        {
            get
            {
                if (m_DummyData == null) m_DummyData = new BaseEventData(this);
                return m_DummyData;
            }
        }

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            // Unity logs an error for a selection made during another one; this stub returns
            // silently.
            if (m_SelectionGuard) return;
            if (selected == m_CurrentSelected) return;
            m_SelectionGuard = true;
            ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.deselectHandler);
            lastSelectedGameObject = m_CurrentSelected;
            m_CurrentSelected = selected;
            ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.selectHandler);
            m_SelectionGuard = false;
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            SetSelectedGameObject(selected, baseEventDataCache);
        }

        // every enabled raycaster's hits, front-most first
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            var modules = RaycasterManager.GetRaycasters();
            for (int i = 0; i < modules.Count; ++i)
            {
                var module = modules[i];
                if (module == null || !module.IsActive()) continue;
                module.Raycast(eventData, raycastResults);
            }
            raycastResults.Sort(RaycastComparer);
        }

        private static int RaycastComparer(RaycastResult lhs, RaycastResult rhs)
        {
            // Unlike Unity, no camera depth, renderOrderPriority or sortingLayer is compared, and
            // the settable priority comes first: a hit from a priority-2 raycaster sorts before
            // one from priority 1, whatever their sortingOrder.
            if (lhs.module != rhs.module)
            {
                if (lhs.module.priority != rhs.module.priority)
                    return rhs.module.priority.CompareTo(lhs.module.priority);
                if (lhs.module.sortOrderPriority != rhs.module.sortOrderPriority)
                    return rhs.module.sortOrderPriority.CompareTo(lhs.module.sortOrderPriority);
            }
            if (lhs.sortingOrder != rhs.sortingOrder)
                return rhs.sortingOrder.CompareTo(lhs.sortingOrder);
            if (lhs.depth != rhs.depth)
                return rhs.depth.CompareTo(lhs.depth);
            if (lhs.distance != rhs.distance)
                return lhs.distance.CompareTo(rhs.distance);
            return lhs.index.CompareTo(rhs.index);
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (!s_EventSystems.Contains(this)) s_EventSystems.Add(this);
            if (s_Fallback != null && s_Fallback != this && s_EventSystems.Contains(s_Fallback))
                s_EventSystems.Remove(s_Fallback);
        }

        protected override void OnDisable()
        {
            s_EventSystems.Remove(this);
            base.OnDisable();
        }

        protected override void Update()
        {
            // Unity does this only on the current event system and activates modules in turn; here
            // any enabled event system processes its first module directly.
            UpdateModules();
            if (currentInputModule != null)
            {
                currentInputModule.UpdateModule();
                if (currentInputModule.IsModuleSupported() && currentInputModule.ShouldActivateModule())
                    currentInputModule.Process();
            }
        }

        public override string ToString()
        {
            return "<b>Selected:</b>" + currentSelectedGameObject;
        }
    }
}
