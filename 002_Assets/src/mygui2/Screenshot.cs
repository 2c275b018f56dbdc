using UnityEngine;

namespace mygui2
{
	/// <summary>
	/// 界面背景用的屏幕截图: 把主摄像机 (ScreenshotType.Scene) 或主摄像机与界面摄像机渲染到一张贴图
	/// </summary>
	public class Screenshot
	{
		RenderTexture _rt;

		public Screenshot(ScreenshotType type)
		{
			int w = Mathf.Max(Screen.width / 2, 2);
			int h = Mathf.Max(Screen.height / 2, 2);
			_rt = new RenderTexture(w, h, 16);
			Render(CameraUtils.main);
			if (type == ScreenshotType.SceneAndUI)
				Render(UIChain.RootCamera);
		}

		void Render(Camera cam)
		{
			if (cam == null) return;
			var old = cam.targetTexture;
			cam.targetTexture = _rt;
			cam.Render();
			cam.targetTexture = old;
		}

		public Texture Texture { get { return _rt; } }

		public void Release()
		{
			if (_rt != null)
			{
				_rt.Release();
				_rt = null;
			}
		}
	}
}
