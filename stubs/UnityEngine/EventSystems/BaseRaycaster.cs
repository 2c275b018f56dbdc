// Stand-in for the Unity engine (UI): BaseRaycaster and the list of active raycasters.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Unlike Unity, this stub has no renderOrderPriority or rootRaycaster, and priority, a
    /// read-only zero in Unity, can be set here.
    /// </summary>
    public abstract class BaseRaycaster : UIBehaviour
    {
        public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);
        public abstract Camera eventCamera { get; }

        // raycasters with a higher priority are hit first (this game sets it per panel)
        public virtual int priority { get; set; }
        public virtual int sortOrderPriority { get { return int.MinValue; } }

        protected override void OnEnable()
        {
            base.OnEnable();
            RaycasterManager.AddRaycaster(this);
        }

        protected override void OnDisable()
        {
            RaycasterManager.RemoveRaycasters(this);
            base.OnDisable();
        }

        public override string ToString()
        {
            return "Name: " + gameObject + "\neventCamera: " + eventCamera + "\nsortOrderPriority: " + sortOrderPriority;
        }
    }

    internal static class RaycasterManager
    {
        private static readonly List<BaseRaycaster> s_Raycasters = new List<BaseRaycaster>();

        public static void AddRaycaster(BaseRaycaster baseRaycaster)
        {
            if (!s_Raycasters.Contains(baseRaycaster)) s_Raycasters.Add(baseRaycaster);
        }

        public static List<BaseRaycaster> GetRaycasters() { return s_Raycasters; }

        public static void RemoveRaycasters(BaseRaycaster baseRaycaster) { s_Raycasters.Remove(baseRaycaster); }
    }
}
