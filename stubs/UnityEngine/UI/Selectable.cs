// Stand-in for the Unity engine (UI): Selectable, the base of interactive controls (interactable state, pointer state,
// and this game's MakeClick).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public struct ColorBlock
    {
        public Color normalColor;
        public Color highlightedColor;
        public Color pressedColor;
        public Color disabledColor;
        public float colorMultiplier;
        public float fadeDuration;

        public static ColorBlock defaultColorBlock
        {
            get
            {
                return new ColorBlock
                {
                    normalColor = new Color32(255, 255, 255, 255),
                    highlightedColor = new Color32(245, 245, 245, 255),
                    pressedColor = new Color32(200, 200, 200, 255),
                    disabledColor = new Color32(200, 200, 200, 128),
                    colorMultiplier = 1f,
                    fadeDuration = 0.1f,
                };
            }
        }
    }

    public struct SpriteState
    {
        public Sprite highlightedSprite;
        public Sprite pressedSprite;
        public Sprite disabledSprite;
    }

    /// <summary>
    /// Holds only the navigation mode. Unity's Navigation also carries the explicit neighbours
    /// (selectOnUp, selectOnDown, selectOnLeft, selectOnRight).
    /// </summary>
    public struct Navigation
    {
        public enum Mode { None = 0, Horizontal = 1, Vertical = 2, Automatic = 3, Explicit = 4 }
        public Mode mode;
        public static Navigation defaultNavigation { get { return new Navigation { mode = Mode.Automatic }; } }
    }

    [ExecuteInEditMode, DisallowMultipleComponent]
    public class Selectable : UIBehaviour, IMoveHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }
        protected enum SelectionState { Normal, Highlighted, Pressed, Disabled }

        private static readonly List<Selectable> s_List = new List<Selectable>();

        [SerializeField] private Navigation m_Navigation = Navigation.defaultNavigation;
        [SerializeField] private Transition m_Transition = Transition.ColorTint;
        [SerializeField] private ColorBlock m_Colors = ColorBlock.defaultColorBlock;
        [SerializeField] private SpriteState m_SpriteState;
        [SerializeField] private bool m_Interactable = true;
        [SerializeField] private Graphic m_TargetGraphic;

        private bool m_GroupsAllowInteraction = true;
        private SelectionState m_CurrentSelectionState;

        public Navigation navigation { get { return m_Navigation; } set { m_Navigation = value; } }
        public Transition transition { get { return m_Transition; } set { m_Transition = value; OnSetProperty(); } }
        public Graphic targetGraphic
        {
            get
            {
                // Fills the target from the control's own Graphic the first time it is read. In
                // Unity this getter only returns the field.
                if (m_TargetGraphic == null) m_TargetGraphic = GetComponent<Graphic>();
                return m_TargetGraphic;
            }
            set { m_TargetGraphic = value; OnSetProperty(); }
        }

        public bool interactable
        {
            get { return m_Interactable; }
            set
            {
                if (m_Interactable == value) return;
                m_Interactable = value;
                if (!m_Interactable && EventSystem.current != null && EventSystem.current.currentSelectedGameObject == gameObject)
                    EventSystem.current.SetSelectedGameObject(null);
                OnSetProperty();
            }
        }

        public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }

        private bool isPointerInside { get; set; }
        private bool isPointerDown { get; set; }
        private bool hasSelection { get; set; }

        protected Selectable() { }

        // interactable, and no CanvasGroup above forbids interaction
        public virtual bool IsInteractable()
        {
            return m_Interactable && CanvasGroupRules.AllowsInteraction(transform);
        }

        protected override void OnCanvasGroupChanged()
        {
            bool allow = CanvasGroupRules.AllowsInteraction(transform);
            if (allow != m_GroupsAllowInteraction)
            {
                m_GroupsAllowInteraction = allow;
                OnSetProperty();
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (!s_List.Contains(this)) s_List.Add(this);
            isPointerDown = false;
            DoStateTransition(IsInteractable() ? SelectionState.Normal : SelectionState.Disabled, true);
        }

        protected override void OnDisable()
        {
            s_List.Remove(this);
            InstantClearState();
            base.OnDisable();
        }

        /// <summary>
        /// Resets only the pointer and selection flags and the state. Unity's InstantClearState
        /// also puts the look straight back to normal: a white tint, no override sprite, or the
        /// normal animation trigger.
        /// </summary>
        protected virtual void InstantClearState()
        {
            m_PressData = null;
            isPointerInside = false;
            isPointerDown = false;
            hasSelection = false;
            m_CurrentSelectionState = SelectionState.Normal;
        }

        private void OnSetProperty()
        {
            // Picks only Disabled, Pressed or Normal, and applies it at once. Unity re-evaluates
            // the full state here, so a hovered or selected control keeps its Highlighted look
            // after a property change, and the change fades in.
            DoStateTransition(!IsInteractable() ? SelectionState.Disabled : isPointerDown ? SelectionState.Pressed : SelectionState.Normal, true);
        }

        // the look of the state: tint of the target graphic or its sprite
        protected virtual void DoStateTransition(SelectionState state, bool instant)
        {
            m_CurrentSelectionState = state;
            if (!gameObject.activeInHierarchy) return;
            var g = m_TargetGraphic != null ? m_TargetGraphic : GetComponent<Graphic>();
            // The Animation transition does nothing in this stub. Unity sets the state's trigger
            // on the Animator.
            switch (m_Transition)
            {
                case Transition.ColorTint:
                    if (g == null) break;
                    Color c = state == SelectionState.Disabled ? m_Colors.disabledColor
                        : state == SelectionState.Pressed ? m_Colors.pressedColor
                        : state == SelectionState.Highlighted ? m_Colors.highlightedColor : m_Colors.normalColor;
                    g.CrossFadeColor(c * m_Colors.colorMultiplier, instant ? 0f : m_Colors.fadeDuration, true, true);
                    break;
                case Transition.SpriteSwap:
                    var img = g as Image;
                    if (img == null) break;
                    img.overrideSprite = state == SelectionState.Disabled ? m_SpriteState.disabledSprite
                        : state == SelectionState.Pressed ? m_SpriteState.pressedSprite
                        : state == SelectionState.Highlighted ? m_SpriteState.highlightedSprite : null;
                    break;
            }
        }

        /// <summary>
        /// Empty in this stub, so arrow keys and gamepad moves never leave this control. Unity's
        /// OnMove moves the selection to the neighbouring Selectable in the move direction.
        /// </summary>
        public virtual void OnMove(AxisEventData eventData) { }
        protected bool IsPressed() { return IsActive() && isPointerInside && isPointerDown; }

        private void EvaluateAndTransitionToSelectionState()
        {
            if (!IsActive()) return;
            DoStateTransition(!IsInteractable() ? SelectionState.Disabled : IsPressed() ? SelectionState.Pressed
                : isPointerInside || hasSelection ? SelectionState.Highlighted : SelectionState.Normal, false);
        }

        // this game's press events: "Down" on press, "Repeat" while held, "Up" on release
        public const float REPEAT_DELAY = 0.5f;
        public const float REPEAT_INTERVAL = 0.1f;
        private float m_NextRepeat;
        private PointerEventData m_PressData;

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            if (IsInteractable() && navigation.mode != Navigation.Mode.None && EventSystem.current != null)
                EventSystem.current.SetSelectedGameObject(gameObject, eventData);
            isPointerDown = true;
            EvaluateAndTransitionToSelectionState();
            if (IsActive() && IsInteractable())
            {
                m_PressData = eventData;
                m_NextRepeat = Time.unscaledTime + REPEAT_DELAY;
                FireBroadcastEvent("Down", new UIEventData(this, eventData));
            }
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            isPointerDown = false;
            EvaluateAndTransitionToSelectionState();
            if (m_PressData != null)
            {
                m_PressData = null;
                FireBroadcastEvent("Up", new UIEventData(this, eventData));
            }
        }

        protected override void Update()
        {
            base.Update();
            if (m_PressData == null || !isPointerDown) return;
            if (!IsActive() || !IsInteractable()) { m_PressData = null; return; }
            if (Time.unscaledTime >= m_NextRepeat)
            {
                m_NextRepeat = Time.unscaledTime + REPEAT_INTERVAL;
                FireBroadcastEvent("Repeat", new UIEventData(this, m_PressData));
            }
        }

        public virtual void OnPointerEnter(PointerEventData eventData) { isPointerInside = true; EvaluateAndTransitionToSelectionState(); }
        public virtual void OnPointerExit(PointerEventData eventData) { isPointerInside = false; EvaluateAndTransitionToSelectionState(); }
        public virtual void OnSelect(BaseEventData eventData) { hasSelection = true; EvaluateAndTransitionToSelectionState(); }
        public virtual void OnDeselect(BaseEventData eventData) { hasSelection = false; EvaluateAndTransitionToSelectionState(); }

        public virtual void Select()
        {
            if (EventSystem.current == null || EventSystem.current.alreadySelecting) return;
            EventSystem.current.SetSelectedGameObject(gameObject);
        }

        // acts as if the user tapped this control: a pointer click goes through the event system to it
        public void MakeClick()
        {
            var es = EventSystem.current;
            var ped = new PointerEventData(es)
            {
                button = PointerEventData.InputButton.Left,
                eligibleForClick = true,
                clickCount = 1,
                clickTime = Time.unscaledTime,
            };
            var rt = transform as RectTransform;
            if (rt != null)
            {
                var c = rt.TransformPoint(rt.rect.center);
                ped.position = new Vector2(c.x, c.y);
                ped.pressPosition = ped.position;
            }
            ped.pointerPress = gameObject;
            ped.rawPointerPress = gameObject;
            ped.pointerEnter = gameObject;
            ExecuteEvents.Execute(gameObject, ped, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.Execute(gameObject, ped, ExecuteEvents.pointerUpHandler);
            ExecuteEvents.Execute(gameObject, ped, ExecuteEvents.pointerClickHandler);
        }
    }
}
