using System;

namespace UnityEngine.EventSystems
{
	/// <summary>
	/// 挂在界面 GameObject 上, 把控件的事件和自身的激活/失活/销毁/每帧更新转给绑定的 UIEventHandler
	/// (控件的事件沿父节点找到最近的 IUIEventListener)
	/// </summary>
	[DisallowMultipleComponent]
	public class UIEventListener : UIBehaviour, IUIEventListener
	{
		UIEventHandler _handler;

		public void SetHandler(UIEventHandler handler)
		{
			if (_handler == handler)
				return;
			var old = _handler;
			_handler = null;
			if (old != null)
				old.Unbind(this);

			_handler = handler;
			if (handler != null)
				handler.Bind(this);
		}

		public UIEventHandler GetHandler()
		{
			return _handler;
		}

		public void HandleEvent(UIBehaviour sender, string type, UIEventData eventData)
		{
			if (_handler != null)
				_handler.HandleEvent(sender, type, eventData);
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			if (_handler != null)
			{
				_handler.OnListenerEnable();
				if (_handler != null) // a panel that hides itself in its show is unbound by then
					_handler.HandleEvent(this, "OnEnable", null);
			}
		}

		protected override void OnDisable()
		{
			if (_handler != null)
			{
				_handler.OnListenerDisable();
				_handler.HandleEvent(this, "OnDisable", null);
			}
			base.OnDisable();
		}

		protected override void OnDestroy()
		{
			var handler = _handler;
			if (handler != null)
			{
				handler.HandleEvent(this, "OnDestroy", null);
				_handler = null;
				handler.Unbind(this);
			}
			base.OnDestroy();
		}

		protected override void Update()
		{
			base.Update();
			if (_handler != null)
				_handler.OnListenerUpdate();
		}
	}
}
