using System;

namespace UnityEngine.EventSystems
{
	/// <summary>
	/// 界面逻辑的基类 (改过的 UGUI): 通过 UIEventListener 绑定到一个 GameObject,
	/// 由它的 OnEnable/OnDisable/OnDestroy/Update 驱动生命周期, 控件的事件 (Click, Change ...) 也从它转来.
	/// 生命周期: OnInit/PostInit (绑定后首次激活时一次) -> OnShow/PostShow (激活) -> OnUpdate/PostUpdate (每帧, 可见时)
	///          -> OnHide/PostHide (失活) -> OnTerm/PostTerm (解除绑定或销毁)
	/// </summary>
	public abstract class UIEventHandler
	{
		UIEventListener _bind_listener;
		bool _inited;
		bool _visible;
		int _init_or_show;

		/// <summary>
		/// 是否可见 (已绑定, 且 GameObject 在层级中激活). 设置时激活/隐藏绑定的 GameObject
		/// </summary>
		public bool Visible
		{
			get { return _visible; }
			set
			{
				if (_bind_listener != null)
					_bind_listener.gameObject.SetActive(value);
			}
		}

		/// <summary>
		/// 正在执行 OnInit 或 OnShow
		/// </summary>
		public bool IsInitOrShow { get { return _init_or_show > 0; } }

		public bool IsInited { get { return _inited; } }

		internal UIEventListener BindListener { get { return _bind_listener; } }

		protected virtual void OnInit() { }
		protected virtual void OnShow() { }
		protected virtual void OnHide() { }
		protected virtual void OnTerm() { }
		protected virtual void OnUpdate() { }

		protected virtual void PostInit() { }
		protected virtual void PostShow() { }
		protected virtual void PostHide() { }
		protected virtual void PostTerm() { }
		protected virtual void PostUpdate() { }

		protected virtual void OnHandleEvent(UIBehaviour sender, string type, UIEventData eventData) { }

		/// <summary>
		/// 界面逻辑中销毁动态创建的对象
		/// </summary>
		protected static void Destroy(Object obj)
		{
			Object.Destroy(obj);
		}

		/// <summary>
		/// 界面逻辑中复制一个对象 (如模板子项)
		/// </summary>
		protected static Object Instantiate(Object original)
		{
			return Object.Instantiate(original);
		}

		/// <summary>
		/// 控件事件的入口 (UIEventListener, 背景点击等都从这里进来)
		/// </summary>
		public void HandleEvent(UIBehaviour sender, string type, UIEventData eventData)
		{
			OnHandleEvent(sender, type, eventData);
		}

		// ---- 由 UIEventListener 调用 ----

		internal void Bind(UIEventListener listener)
		{
			if (_bind_listener == listener)
				return;
			if (_bind_listener != null)
				Unbind(_bind_listener);

			_bind_listener = listener;
			if (listener.isActiveAndEnabled)
				OnListenerEnable();
		}

		internal void Unbind(UIEventListener listener)
		{
			if (_bind_listener != listener)
				return;
			DoHide();
			DoTerm();
			_bind_listener = null;
		}

		internal void OnListenerEnable()
		{
			DoInit();
			DoShow();
		}

		internal void OnListenerDisable()
		{
			DoHide();
		}

		internal void OnListenerUpdate()
		{
			if (!_visible)
				return;
			OnUpdate();
			PostUpdate();
		}

		void DoInit()
		{
			if (_inited)
				return;
			_inited = true;
			_init_or_show++;
			try
			{
				OnInit();
				PostInit();
			}
			finally
			{
				_init_or_show--;
			}
		}

		void DoShow()
		{
			if (_visible || !_inited)
				return;
			_visible = true;
			_init_or_show++;
			try
			{
				OnShow();
				PostShow();
			}
			finally
			{
				_init_or_show--;
			}
		}

		void DoHide()
		{
			if (!_visible)
				return;
			_visible = false;
			OnHide();
			PostHide();
		}

		void DoTerm()
		{
			if (!_inited)
				return;
			_inited = false;
			OnTerm();
			PostTerm();
		}
	}
}
