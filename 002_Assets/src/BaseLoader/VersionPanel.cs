using System;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using EventSystems = UnityEngine.EventSystems;

namespace BaseLoader
{
	public class VersionPanel : MyPanel2
	{
		public VersionPanel () : base (null, false, 3000) {
			_show_mode = ShowMode.Fullscreen;
			_depth = 2550;
			_hide_when_leave_scene = false;
		}

		protected override void OnInit() {
			App.DrawVersionEnabled = false;
			BaseApp.DrawVersionEnabled = false;

			_rt = cachedRectTransform;
			_rt.anchorMin = _rt.anchorMax = Vector2.zero;
			_rt.pivot = Vector2.zero;
			_text = gameObject.AddComponent<Text>();
			_text.font = UIResPool.instance.FontFromId(_text);
			_text.fontSize = 18;
#if UNITY_5_5_OR_NEWER
			 var state = _text.state;
			state.useContentSize = EventSystems.UseContentSize.Width | EventSystems.UseContentSize.Height;
#else
            var state = _text.state;
			state.useContentSize = EventSystems.UseContentSize.WidthAndHeight;
#endif 
			var outline = gameObject.AddComponent<Outline>();
		}

		protected override void OnUpdate() {
			UpdateUI();
		}

		void UpdateUI() {
			int mb = 1024 * 1024;
			if (BuilderConfig.is_shenhe == 1) {
				_text.text = "";
			} else {
				string _fps_prefix = "fps:{0}, mem:{1},{2}/{3}";
				_text.text = string.Format(_fps_prefix,
					BaseApp.fps.Fps,
					System.GC.GetTotalMemory(false) / mb,
					UnityEngine.Profiler.GetTotalAllocatedMemory() / mb,
					UnityEngine.Profiler.GetTotalReservedMemory() / mb
				);
			}
			_rt.anchoredPosition = new Vector2(4f, 4f + BaseApp.VersionBottomSpace);
		}

		Text _text;
		RectTransform _rt;
		static string _fps_prefix = null;
	}
}
