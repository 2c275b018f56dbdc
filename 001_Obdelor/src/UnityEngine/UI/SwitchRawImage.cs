using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>
	/// 两张 RawImage 交替显示: 新贴图放到后面那张, 加载好后换到前面 (guilib_ext.SwitchRawImage)
	/// </summary>
	public class SwitchRawImage : UIBehaviour
	{
		private RawImage _front;
		private RawImage _back;
		private IDynTexture _pending;

		public RawImage front { get { return _front; } }

		T GetImage<T>(string name) where T : RawImage
		{
			var img = gameObject.GetOrCreateComponentInChild<T>(name);
			img.AlignFullSize();
			return img;
		}

		public void SwitchTexture<T>(IDynTexture tex) where T : RawImage
		{
			if (_front == null || !(_front is T))
				_front = GetImage<T>("img 0");
			if (_back == null || !(_back is T))
				_back = GetImage<T>("img 1");

			if (_pending != null)
				_pending.RemoveListener(OnLoaded);
			_pending = tex;
			_back.DynTexture = tex;
			if (tex == null || tex.IsDone)
				OnLoaded();
			else
				tex.AddListener(OnLoaded);
		}

		void OnLoaded()
		{
			if (_pending != null)
				_pending.RemoveListener(OnLoaded);
			_pending = null;

			var t = _front;
			_front = _back;
			_back = t;
			_front.transform.SetAsLastSibling();
			_front.canvasRenderer.SetAlpha(1);
			_back.canvasRenderer.SetAlpha(0);
		}
	}
}
