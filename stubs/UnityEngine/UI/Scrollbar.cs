// Stand-in for the Unity engine (UI): Scrollbar, a value in [0, 1] with a handle size, raising onValueChanged.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Scrollbar", 35), RequireComponent(typeof(RectTransform))]
    public class Scrollbar : Selectable
    {
        public enum Direction { LeftToRight, RightToLeft, BottomToTop, TopToBottom }

        [Serializable] public class ScrollEvent : UnityEvent<float> { }
        [SerializeField] private Direction m_Direction = Direction.LeftToRight;
        [SerializeField] private float m_Value;
        [SerializeField] private float m_Size = 0.2f;
        [SerializeField] private int m_NumberOfSteps = 0;
        [SerializeField] private ScrollEvent m_OnValueChanged = new ScrollEvent();

        protected Scrollbar() { }
        public Direction direction { get { return m_Direction; } set { m_Direction = value; } }
        public float size { get { return m_Size; } set { m_Size = Mathf.Clamp01(value); } }
        public ScrollEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        public float value
        {
            get
            {
                float val = m_Value;
                if (m_NumberOfSteps > 1) val = Mathf.Round(val * (m_NumberOfSteps - 1)) / (m_NumberOfSteps - 1);
                return val;
            }
            // Unity also repositions the handle here, whereas this stub only stores the clamped
            // value and raises onValueChanged, so no visuals follow.
            set
            {
                float v = Mathf.Clamp01(value);
                if (m_Value == v) return;
                m_Value = v;
                m_OnValueChanged.Invoke(this.value);
            }
        }
    }
}
