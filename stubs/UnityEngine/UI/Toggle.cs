// Stand-in for the Unity engine (UI): Toggle; a click flips isOn (unless a "PreChange" handler cancels), the group is told,
// onValueChanged runs and this game's "Change" UI event goes out from the group (or the toggle when it has none).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Toggle", 31), RequireComponent(typeof(RectTransform))]
    public class Toggle : Selectable, IPointerClickHandler, ISubmitHandler, ICanvasElement
    {
        public enum ToggleTransition { None, Fade }

        [Serializable]
        public class ToggleEvent : UnityEvent<bool> { }

        public ToggleTransition toggleTransition = ToggleTransition.Fade;
        public Graphic graphic;

        [SerializeField] private ToggleGroup m_Group;
        public ToggleEvent onValueChanged = new ToggleEvent();

        [SerializeField] private bool m_IsOn;

        protected Toggle() { }

        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                if (m_Group == value) return;
                if (m_Group != null) m_Group.UnregisterToggle(this);
                m_Group = value;
                if (m_Group != null)
                {
                    m_Group.RegisterToggle(this);
                    if (m_IsOn && IsActive()) m_Group.NotifyToggleOn(this);
                }
            }
        }

        public bool isOn
        {
            get { return m_IsOn; }
            set { Set(value, true); }
        }

        public virtual void Rebuild(CanvasUpdate executing) { }
        public virtual void LayoutComplete() { }
        public virtual void GraphicUpdateComplete() { }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (m_Group != null) m_Group.RegisterToggle(this);
            PlayEffect(true);
        }

        protected override void OnDisable()
        {
            base.OnDisable();
        }

        protected override void OnDestroy()
        {
            if (m_Group != null) m_Group.UnregisterToggle(this);
            base.OnDestroy();
        }

        // turns the toggle off without telling anyone (a prototype item before it is cloned)
        public void ClearSelection()
        {
            m_IsOn = false;
            PlayEffect(true);
        }

        // sets the state; with sendCallback the group, onValueChanged and the UI event listeners hear of it
        public void Set(bool value, bool sendCallback)
        {
            if (m_IsOn == value) return;
            m_IsOn = value;
            if (m_Group != null)
            {
                // the group's other items go off even while this one is hidden (panels select before showing); one
                // never enabled yet is not in the group's list (a page's show selects before its children wake)
                if (m_IsOn && m_Group.GetAllToggles().Contains(this))
                    m_Group.NotifyToggleOn(this);
                else if (IsActive() && !m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff && !m_Group.allowMultiSelect)
                {
                    m_IsOn = true;   // the group must keep a selection: nothing changes
                    return;
                }
            }
            PlayEffect(toggleTransition == ToggleTransition.None);
            if (!sendCallback) return;
            onValueChanged.Invoke(m_IsOn);
            CheckedChange();
        }

        // this game's "Change" event: from the group when the toggle is in one (only for a newly selected item
        // unless the group allows several), else from the toggle itself
        protected void CheckedChange()
        {
            if (m_Group != null)
            {
                if (m_IsOn || m_Group.allowMultiSelect)
                    m_Group.FireBroadcastEvent("Change", new UIEventData(this, null));
            }
            else
                FireBroadcastEvent("Change", new UIEventData(this, null));
        }

        private void PlayEffect(bool instant)
        {
            if (graphic == null) return;
            graphic.CrossFadeAlpha(m_IsOn ? 1f : 0f, instant ? 0f : 0.1f, true);
        }

        protected override void Start()
        {
            PlayEffect(true);
        }

        // a tap: asks "PreChange" listeners first (they may cancel), then flips
        private void InternalToggle(PointerEventData ped)
        {
            if (!IsActive() || !IsInteractable()) return;
            bool target = !m_IsOn;
            if (m_Group != null)
            {
                if (!m_Group.canChange) return;
                if (!target && !m_Group.allowSwitchOff && !m_Group.allowMultiSelect) return; // the selected item stays selected
            }
            var pre = new UIEventData(this, ped);
            if (m_Group != null)
                m_Group.FireBroadcastEvent("PreChange", pre);
            else
                FireBroadcastEvent("PreChange", pre);
            if (pre.canceled) return;
            isOn = target;
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            InternalToggle(eventData);
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            InternalToggle(eventData as PointerEventData);
        }
    }
}
