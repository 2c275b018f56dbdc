// Stand-in for the Unity engine (UI): Button; a click while interactable invokes onClick and sends this game's "Click" UI event.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Button", 30)]
    public class Button : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        protected Button() { }

        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

        private void Press(PointerEventData ped)
        {
            if (!IsActive() || !IsInteractable()) return;
            m_OnClick.Invoke();
            FireBroadcastEvent("Click", new UIEventData(this, ped));
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            Press(eventData);
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            // Unity's Button also shows its pressed state briefly on submit, while here submit
            // only runs the click.
            Press(eventData as PointerEventData);
        }
    }
}
