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
        public int int1;

        public UIEventData() { }

        public UIEventData(UIBehaviour item, PointerEventData ped)
        {
            this.item = item;
            this.pointerEventData = ped;
        }
    }

    public interface IUIEventListener
    {
        void HandleEvent(UIBehaviour sender, string type, UIEventData eventData);
    }
}
