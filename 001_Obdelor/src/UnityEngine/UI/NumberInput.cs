using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>
	/// 数字输入: 值限制在 [MinValue, MaxValue], 显示在子节点的 InputField (或 Text) 上, 改变时发 "Change" 事件
	/// </summary>
	[AddComponentMenu("UI/Number Input")]
	public class NumberInput : UIBehaviour
	{
		[SerializeField]
		private int m_Value = 0;
		[SerializeField]
		private int m_MinValue = 0;
		[SerializeField]
		private int m_MaxValue = int.MaxValue;

		private InputField _input;
		private bool _updating;

		public int MinValue
		{
			get { return m_MinValue; }
			set
			{
				m_MinValue = value;
				if (m_MaxValue < m_MinValue)
					m_MaxValue = m_MinValue;
				SetValue(m_Value, true);
			}
		}

		public int MaxValue
		{
			get { return m_MaxValue; }
			set
			{
				m_MaxValue = value;
				if (m_MinValue > m_MaxValue)
					m_MinValue = m_MaxValue;
				SetValue(m_Value, true);
			}
		}

		public int Value
		{
			get { return m_Value; }
			set { SetValue(value, true); }
		}

		InputField input
		{
			get
			{
				if (_input == null)
				{
					_input = GetComponentInChildren<InputField>(true);
					if (_input != null)
					{
						_input.contentType = InputField.ContentType.IntegerNumber;
						_input.onEndEdit.AddListener(OnEndEdit);
					}
				}
				return _input;
			}
		}

		void SetValue(int value, bool send)
		{
			value = Mathf.Clamp(value, m_MinValue, m_MaxValue);
			bool changed = value != m_Value;
			m_Value = value;
			UpdateLabel();
			if (changed && send)
				FireBroadcastEvent("Change", new UIEventData(this, null));
		}

		void UpdateLabel()
		{
			_updating = true;
			string str = m_Value.ToString();
			if (input != null)
				input.text = str;
			else
			{
				var text = GetComponentInChildren<Text>(true);
				if (text != null)
					text.text = str;
			}
			_updating = false;
		}

		// 玩家输入结束: 解析并限制范围
		void OnEndEdit(string str)
		{
			if (_updating)
				return;
			int v;
			if (!int.TryParse(str, out v))
				v = m_MinValue;
			SetValue(v, true);
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			UpdateLabel();
		}
	}
}
