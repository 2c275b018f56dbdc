// Stand-in for the Unity engine (UI): UIBehaviour, the base of every UI component, with this game's UI additions
// (per-object UIState, broadcast of UI events to the nearest IUIEventListener and to BordcastEvent).
namespace UnityEngine.EventSystems
{
    public delegate void BordcastEventHandler(UIBehaviour sender, string type, UIEventData eventData);

    public abstract class UIBehaviour : MonoBehaviour
    {
        // every UI event fired by any UI element passes here (e.g. the launcher plays the button sound)
        public static event BordcastEventHandler BordcastEvent;

        private bool m_Destroyed;

        protected UIBehaviour() { }

        // every UI object carries a UIState (this game's UI relies on finding one)
        protected virtual void Awake()
        {
            if (!(this is UIState) && gameObject != null && GetComponent<UIState>() == null)
                gameObject.AddComponent<UIState>();
        }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void Update() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { m_Destroyed = true; }

        public virtual bool IsActive() { return isActiveAndEnabled; }
        public bool IsDestroyed() { return m_Destroyed; }

        protected virtual void OnValidate() { }
        protected virtual void Reset() { }
        protected virtual void OnRectTransformDimensionsChange() { }
        protected virtual void OnBeforeTransformParentChanged() { }
        protected virtual void OnTransformParentChanged() { }
        protected virtual void OnDidApplyAnimationProperties() { }
        protected virtual void OnCanvasGroupChanged() { }

        // ---- game additions ----

        private UIState m_State;

        // the UIState of this object, created on first use
        public UIState state
        {
            get
            {
                if (m_State == null)
                {
                    m_State = GetComponent<UIState>();
                    if (m_State == null)
                        m_State = gameObject.AddComponent<UIState>();
                }
                return m_State;
            }
        }

        public object data
        {
            get { return state.data; }
            set { state.data = value; }
        }

        // relayout this object's own layout (and its parents' layout groups) now
        public void RebuildSelfLayout(bool immediate = true)
        {
            state.RebuildSelfLayout(immediate);
        }

        // sends a UI event ("Click", "Change", ...) to the nearest IUIEventListener above this object, then to BordcastEvent
        public void FireBroadcastEvent(string type, UIEventData eventData)
        {
            if (eventData == null)
                eventData = new UIEventData();
            if (eventData.item == null)
                eventData.item = this;
            for (Transform t = transform; t != null; t = t.parent)
            {
                var comps = t.GetComponents<Component>();
                bool found = false;
                foreach (var c in comps)
                {
                    var l = c as IUIEventListener;
                    if (l != null && (!(c is Behaviour) || ((Behaviour)c).enabled))
                    {
                        l.HandleEvent(this, type, eventData);
                        found = true;
                    }
                }
                if (found)
                    break;
            }
            var h = BordcastEvent;
            if (h != null)
                h(this, type, eventData);
        }

        public void FireBroadcastEvent(string type)
        {
            FireBroadcastEvent(type, null);
        }
    }
}
