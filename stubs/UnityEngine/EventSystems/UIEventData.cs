// Stand-in for the Unity engine (UI): this game's UI event payload and listener interface.
namespace UnityEngine.EventSystems
{
    // what a UI event carries to IUIEventListener.HandleEvent
    public class UIEventData
    {
        public UIBehaviour item;              // the element the event is about (e.g. the toggle of a group)
        public PointerEventData pointerEventData;
        public bool canceled;                 // a "PreChange" handler sets this to refuse the change
        public object data;
        public string str1;
        public GameObject go1;
        public DragEventData drag_data;       // set for "BeginDrag" / "Drag" / "EndDrag"

        public UIEventData() { }

        public UIEventData(UIBehaviour item, PointerEventData ped)
        {
            this.item = item;
            this.pointerEventData = ped;
        }
    }

    // a drag in progress, as a share of the screen size (so handlers work the same on every resolution)
    public class DragEventData
    {
        public Vector2 start_pos;    // screen position where the drag began
        public Vector2 last_pos;     // screen position at the previous drag event
        public Vector2 cur_pos;      // screen position now

        public DragEventData(Vector2 pos)
        {
            start_pos = last_pos = cur_pos = pos;
        }

        public void MoveTo(Vector2 pos)
        {
            last_pos = cur_pos;
            cur_pos = pos;
        }

        private static Vector2 Rate(Vector2 d)
        {
            float w = Mathf.Max(1, Screen.width), h = Mathf.Max(1, Screen.height);
            return new Vector2(d.x / w, d.y / h);
        }

        // movement since the previous drag event, as a share of the screen width / height
        public Vector2 GetDeltaDragRate() { return Rate(cur_pos - last_pos); }
    }

    public interface IUIEventListener
    {
        void HandleEvent(UIBehaviour sender, string type, UIEventData eventData);
    }
}
