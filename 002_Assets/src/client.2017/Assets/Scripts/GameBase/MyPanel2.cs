/*
 * Base for UI panels that load, show and tear down a prefab under a UIChain panel slot. Show
 * resets alpha and hide flags, registers the panel in a static list and starts the _Show
 * coroutine. That coroutine creates the PanelInfo and gets the prefab either from Resources or
 * from the "ui_" bundle plus collected dependencies. It then builds the background, binds and
 * parents the object, and may start a show effect. Hide undoes all of this, and PlayHide sends a
 * hide through the effect first, which ends by calling Hide. The static list feeds the
 * scene-leave, resource-use and dump helpers.
 */
using resource;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

namespace mygui2 {
	/// <summary>
	/// Subclasses set the protected option fields, usually in their constructor, before Show reads
	/// them.
	/// </summary>
	public abstract class MyPanel2 : UILogic, IPanelEx {
		private const float SHOW_EFFECT_DURATION = 0.2f;

		/// <summary>
		/// Raised once all effect subtasks have finished, for both show and hide effects.
		/// </summary>
		public static Action OnEffectEndEvent;

		public static Action<MyPanel2> OnStartShowEvent;
		public static Action<MyPanel2> OnStartPlayHideEvent;  //real hide will exectue after OnEffectEndEvent
		public static Action<MyPanel2> OnStartHideEvent;

		public event Action OnHideEvent;
		
		private string _res_name;
		private bool _use_local_res;

		protected int _depth;
		protected int _thickness;
		protected bool _mouse_enabled;
		protected bool _hide_when_leave_scene;
		protected bool _hide_when_click_outside;
		protected bool _hide_when_click_below;
		protected bool _ignore_hide_ui;
		protected string _hide_when_click_below_ignore_btn_id;
		protected BackgroundMode _background_mode;
		protected Color? _background_color;  //BackgroundMode.SolidColor
		protected string _background_res_id;  //BackgroundMode.Texture
		protected ShowMode _show_mode;
		protected HideFlag _hide_flag;
		protected ShowEffect _show_effect;
		protected bool _effect_use_real_time;

		protected bool _is_fastest;
		protected bool _is_debug;

		protected ScreenshotType _ss_type;

		/// <summary>
		/// Alpha pushed to UIChain for layers under the hide flag, and the panel's own alpha; Show
		/// resets both.
		/// </summary>
		private float _hide_alpha;
		private float _self_alpha;
		private bool _show;
		/// <summary>
		/// Time.time before which a bundle-loaded panel waits to build; only DelayShow sets it.
		/// </summary>
		private float _time_can_show;
		private static Color DEF_SOLID_COLOR = new Color(0, 0, 0, 0.68f);
		private static Color DEF_SCREEN_SHOT_COLOR = Color.gray;

		private Task _task;
		private UIBundle2 _bundle;
		private UIResPack _res_pack;
		
		private Screenshot _back_screen;
		private Graphic _back_img;
		private PanelInfo _info;
		private GameObject _go;

		/// <summary>
		/// Panels between Show and Hide, in the order Show was called.
		/// </summary>
		private static List<MyPanel2> _show_panel_list = new List<MyPanel2>();
		
		/// <summary>
		/// 资源名默认为类名 (加载 "ui_" + 小写类名)
		/// </summary>
		protected MyPanel2() : this(null) {
			_res_name = GetType().Name;
			_use_local_res = false;
		}

		protected MyPanel2(string res_name, bool use_local_res = false, int depth = 3000) {
			_res_name = res_name;
			// A null name forces local mode, where _Show builds an empty RectTransform object
			// instead of loading anything.
			_use_local_res = use_local_res || res_name == null;
			_depth = depth;
			_thickness = 1;
			_mouse_enabled = true;
			_hide_when_leave_scene = true;
			_hide_when_click_outside = false;
			_hide_when_click_below = false;
			_ignore_hide_ui = false;
			_background_mode = BackgroundMode.None;
			_background_color = null;
			_background_res_id = "bg_normal";
			_show_mode = ShowMode.Normal;
			_show_effect = ShowEffect.None;
			_ss_type = ScreenshotType.Scene;
		}

		public PanelInfo info { get { return _info; } }

		public int depth { 
			get { return _depth; } 
			set { _depth = value; }
		}

		public int thickness { get { return _thickness; } }

		public ShowMode showMode { get { return _show_mode; } }

		public ShowEffect showEffect { get { return _show_effect; } }

		public HideFlag hideFlag {
			get { return _hide_flag; }
			set {
				if (_hide_flag != value) {
					_hide_flag = value;
					UIChain.UpdateAlpha(_info);
				}
			}
		}
		public float hideAlpha {
			get { return _hide_alpha; }
			set {
				// Ignored while no hide flag is set, so the value stays as Show left it.
				if (_hide_flag == HideFlag.None)
					return;

				if (_hide_alpha != value) {
					_hide_alpha = value;
					UIChain.UpdateAlpha(_info);
				}
			}
		}

		public float selfAlpha {
			get { return _self_alpha; }
			set {
				if (_self_alpha != value) {
					_self_alpha = value;
					UIChain.UpdateAlpha(_info);
					// A screenshot background's tint tracks self alpha through GetBackScreenColor.
					if (_background_mode == BackgroundMode.Screenshot && _back_img != null) {
						_back_img.color = GetBackScreenColor();
					}
				}
			}
		}
		
		public void SetBackColor(Color c) {
			if (_back_img != null) {
				_back_img.color = c;
			}
		}
		
		public bool mouseEnabled { 
			get { return _mouse_enabled; } 
			set {
				if (_mouse_enabled != value) {
					_mouse_enabled = value;
					// Before _Show creates the info, the value is only stored; _Show applies it to
					// the ray.
					if (_info != null)
						_info.ray.enabled = value;
				}
			}
		}

		public bool ignore_hide_ui {
			get { return _ignore_hide_ui; }
			set {
				if (_ignore_hide_ui != value) {
					_ignore_hide_ui = value;
					UIChain.UpdateAlpha(_info);
				}
			}
		}
		
		/// <summary>
		/// Null tells the base logic there is no bundle resource id in local mode.
		/// </summary>
		protected override string GetSelfResId() {
			if (_use_local_res)
				return null;
		
			return _res_name;
		}

		protected void ChangeDepth(int value) {
			if (_depth != value) {
				_depth = value;
				if (_info != null)
					UIChain.UpdateOrder(_info);
			}
		}

		public void Debug_OnClick(string id) {
			OnClick(id);
		}

		/// <summary>
		/// Simulates a click on the first Selectable found under the id; returns false when none is
		/// found.
		/// </summary>
		public bool Debug_Click(string id) {
			var obj = this.FindChild<Selectable>(id, true, false);
			if (obj != null) {
				obj.MakeClick();
				return true;
			}
			return false;
		}

		public bool hide_when_leave_scene {
			get { return _hide_when_leave_scene; }
			set { _hide_when_leave_scene = value; }
		}

		/// <summary>
		/// Entries are keyed by type name, e.g. "MyPanel(ShopPanel)", so two shown panels of one
		/// type share one entry.
		/// </summary>
		public static void CollectResUse(ResUseMap map) {
			string cmd;
			ResUseInfo info;
			foreach (MyPanel2 panel in _show_panel_list) {
				cmd = string.Format("MyPanel({0})", panel.GetType().Name);
				info = map.GetOrCreate(cmd);
				panel.CollectResUse(info);
			}
		}
		private void CollectResUse(ResUseInfo info) {
			if (_bundle != null) {
				_bundle.CollectResUse(info);
			}
		}

		/// <summary>
		/// Also stops the panel's own loading task, which the base task set does not include.
		/// </summary>
		private void StopTasks() {
			base.StopTasks();
			if (_task != null)
				_task.Stop();
		}

		/// <summary>
		/// Showing an already shown panel first runs a full Hide, then reloads from scratch.
		/// </summary>
		public void Show() {
			if (_show) {
				Hide();
			}
			
			StopTasks();
			
			_show = true;
			_show_panel_list.Add(this);
			if (_is_debug)
				Log.LogInfo("Panel.Show, res_name:{0}, time:{1}, frameCount:{2}", _res_name, Time.time, Time.frameCount);
			
			// Show turns Texture into Screenshot, so panels shown here get a screenshot
			// background.
			if (_background_mode == BackgroundMode.Texture)
				_background_mode = BackgroundMode.Screenshot;

			_hide_alpha = 0f;
			_self_alpha = 1f;
			if (_background_mode == BackgroundMode.Texture || _background_mode == BackgroundMode.Screenshot) {
				// Background panels always hide the layers beneath, and any hide flag starts with
				// hide alpha 1.
				_hide_flag = HideFlag.Background | HideFlag.Bg_Layer;
			}

			if (_hide_flag != HideFlag.None) {
				_hide_alpha = 1f;
			}
			
			// Block mode turns mouse input off, whatever the subclass set.
			if (_show_mode == ShowMode.Block) {
				//mouse_enabled dominate!!!
				_mouse_enabled = false;
			}

			if (OnStartShowEvent != null)
				OnStartShowEvent(this);
			
			if (_task == null)
				_task = new Task(true);
			_task.Start(_Show());
		}

		IEnumerator _Show() {
			string panel_type = GetType().Name;
			// Lowercase file name without extension, e.g. "UI/ShopPanel.prefab" gives "shoppanel";
			// used as the object name and bundle suffix.
			string btn_back = _res_name != null ? Path.GetFileNameWithoutExtension(_res_name).ToLower() : null;
			int frame = Time.frameCount;
			GameObject go1 = null;

			_info = UIChain.CreatePanelInfo(panel_type, this);
			_info.ray.enabled = _mouse_enabled;
			// If the coroutine ends or is stopped before _go is set, _ShowCleanup releases the
			// info slot.
			Task.SetLeave(_ShowCleanup);

			if (_use_local_res) {
				if (_res_name == null) {
					go1 = new GameObject(panel_type, typeof (RectTransform));
					go1.SetActive(false);
				} else {
					var pref = Resources.Load<GameObject>(_res_name);
					pref.SetActive(false);
					go1 = UnityEngine.Object.Instantiate(pref) as GameObject;
					go1.name = btn_back;
					UIResPool.instance.ReloadFonts(go1);
				}
			} else {
				string bundle_name = "ui_" + btn_back;
				_bundle = BundleManager.GetBundle<UIBundle2>(bundle_name, true);
				_res_pack = new UIResPack(true);
				// Each bound logic adds its own dependencies, so building waits for all of them.
				ForeachLogic(x => x.OnCollectDepends(_res_pack));

				while(!(_bundle.IsDone && _res_pack.IsDone)) {
					yield return null;
				}

				// Skipped by _is_fastest: waits out DelayShow's time, then for a frame with time
				// left.
				if (_is_fastest == false) {
					while (Time.time < _time_can_show) {
						yield return null;
					}

					while (FrameTime.IsFrameTimeout) {
						yield return null;
					}
				}
				
				// Builds at least one frame after the coroutine started.
				if (frame == Time.frameCount) {
					yield return null;
				}

				go1 = _bundle.Build() as GameObject;
				// On a failed build _go stays null and the leave callback hides the info.
				if (go1 == null)
					yield break;
				go1.name = btn_back;
			}
						
			// The background is created under the info before the panel object is parented, so the
			// panel comes later among its siblings.
			if (_background_mode != BackgroundMode.None) {
				InitBackground();
			}
			
			_go = go1;
			if (_mouse_enabled) {
				UIChain.InitMouseEnabled(_go, _show_mode);
			}
			Bind1(_go);

			UIChain.ShowPanel(_info);

			// Local layout is kept because worldPositionStays is false.
			_go.transform.SetParent(_info.rt, false);
			_go.SetActive(true);

			if (_show_effect != ShowEffect.None) {
				PlayShowEffect(true, _show_effect);
			}
		}

		/// <summary>
		/// Only acts when no panel object was built; a built panel is torn down by Hide instead.
		/// </summary>
		void _ShowCleanup() {
			if (_go == null) {
				if (_info != null) {
					UIChain.HidePanel(_info, true);
					_info = null;
				}
			}
		}
		
		/// <summary>
		/// Order matters: listeners see the panel still shown, tasks stop before the object is
		/// unloaded, and OnHideEvent fires last.
		/// </summary>
		public void Hide() {
			if (_show == false)
				return;

			if (OnStartHideEvent != null)
				OnStartHideEvent(this);
			
			StopTasks();

			_show = false;
			_show_panel_list.Remove(this);

			Unbind1();
			if (_go != null) {
				UIBundle2.Unload(_go);
				_go = null;
			}
			UIChain.HidePanel(_info, true);
			_info = null;
			_res_pack = null;
			_bundle = null;

			if (_back_screen != null) {
				_back_screen.Release();
				_back_screen = null;
			}
			_back_img = null;

			// Subscribers run once and are then cleared, so each Show needs fresh subscriptions.
			if (OnHideEvent != null) {
				OnHideEvent();
				OnHideEvent = null;
			}
		}

		public void Show(bool bShow) {
			if (bShow)
				Show();
			else
				Hide();
		}
		
		public void DelayShow(float delay_time) {
			_time_can_show = Time.time + delay_time;
			Show();
		}

		/// <summary>
		/// Copies to an array first because Hide removes entries from the list being scanned.
		/// </summary>
		public static void HideByLeaveScene() {
			MyPanel2[] arr = _show_panel_list.Where(x=>x._hide_when_leave_scene).ToArray();
			foreach(MyPanel2 x in arr) {
				x.Hide();
			}
		}
		
		/// <summary>
		/// Writes each shown panel's type and resource name, then its pack's item paths and bundle
		/// configs, indented under the prefix.
		/// </summary>
		public static void DumpPanelRes(StringBuilder sb, string prefix) {
			sb.AppendFormat("{0}Panels\n", prefix);
			string info_s;
			UIResPack pack;
			foreach(MyPanel2 panel in _show_panel_list) {
				info_s = string.Format("{0}({1})", panel.GetType(), panel._res_name);
				sb.AppendFormat("{0}  {1}\n", prefix, info_s);
				pack = panel._res_pack;
				if (pack != null) {
					foreach(DownloadItem item in pack.AllItems) {
						sb.AppendFormat("{0}    {1}\n", prefix, item.RelPathname);
					}

					foreach(PrefabBundle bundle in pack.AllBundles) {
						sb.AppendFormat("{0}    {1}\n", prefix, bundle.Config);
					}
				}

			}
		}

		public bool IsShow { get { return _show; } }
		
		/// <summary>
		/// Needs _bundle, which is null in local mode and after Hide.
		/// </summary>
		internal override GameObject BuildByName(string name) {
			return _bundle.BuildByName(name);
		}

		/// <summary>
		/// Returning true marks the back press as handled.
		/// </summary>
		public virtual bool OnPressBack() {
			PlayHide();
			return true;
		}

		/// <summary>
		/// Close-style ids always hide; "__outside__" hides only when click-outside hiding is on;
		/// anything else is left to the caller.
		/// </summary>
		protected override bool ProcessDefaultClick(string id) {
			switch(id) {
			case "btn_back":
			case "btn_cancel":
			case "btn_close":
				PlayHide();
				return true;
			case "__outside__":
				if (_hide_when_click_outside) {
					PlayHide();
					return true;
				}
				break;
			}
			
			return false;
		}

		/// <summary>
		/// A click on the one ignored button id leaves the panel open.
		/// </summary>
		public virtual void OnClickBelow(string btn_id) {
			if (_hide_when_click_below) {
				if (btn_id == _hide_when_click_below_ignore_btn_id)
					return;
				PlayHide();
			}
		}

		public void PlayHide() {
			if (OnStartPlayHideEvent != null)
				OnStartPlayHideEvent(this);

			if (_show_effect != ShowEffect.None) {
				PlayHide(_show_effect);
			} else {
				Hide();
			}
		}
		
		/// <summary>
		/// Does nothing when not shown; stopping tasks also stops a show still loading.
		/// </summary>
		public void PlayHide(ShowEffect effect) {
			if (_show == false)
				return;
			StopTasks();
			PlayShowEffect(false, effect);
		}
		
		private void InitBackground() {
			GameObject back_go = UIManager.CreateEmptyGo("__background__");
			RectTransform rt = back_go.transform as RectTransform;
			rt.SetParent(_info.rt, false);
			// Pushed to z 500 behind the panel content.
			rt.localPosition = new Vector3(0, 0, 500);
			BackgroundBehaviour click_begin = back_go.AddComponent<BackgroundBehaviour>();
			click_begin.Init(this);

			Image img;
			RawImage raw;
			AspectRatioFitter fit;
			switch (_background_mode) {
			case BackgroundMode.SolidColor:
				img = back_go.AddComponent<Image>();
				// Falls back to translucent black when no color is set.
				img.color = _background_color ?? DEF_SOLID_COLOR;
				_back_img = img;
				rt.AlignFullSize();
				break;
			case BackgroundMode.Texture:
				raw = back_go.AddComponent<RawImage>();
				raw.SetRawImage(_background_res_id);
				_back_img = raw;

				fit = back_go.AddComponent<AspectRatioFitter>();
				fit.aspectMode = AspectRatioFitter.AspectMode.HeightControlsWidth;
				// Width is twice the height, with the height stretched to the parent and centered
				// horizontally.
				fit.aspectRatio = 2;

				rt.anchorMin = new Vector2(0.5f, 0);
				rt.anchorMax = new Vector2(0.5f, 1);
				rt.sizeDelta = Vector2.zero;
				break;
			case BackgroundMode.Screenshot:
				_back_screen = new Screenshot(_ss_type);
				raw = back_go.AddComponent<RawImage>();
				raw.texture = _back_screen.Texture;
				raw.color = GetBackScreenColor();
				raw.material = GraphicAssets.backgroundGraphicMaterial;
				_back_img = raw;
				rt.AlignFullSize();

				// Extends the screenshot 10 units past the top and bottom edges.
				rt.offsetMin = new Vector2(0, -10);
				rt.offsetMax = new Vector2(0, 10);
				break;
			}
		}

		/// <summary>
		/// White at self alpha 0, the target color at 1; for gray (0.5) at alpha 0.5 each channel
		/// is 0.75.
		/// </summary>
		private Color GetBackScreenColor() {
			var c = _background_color ?? DEF_SCREEN_SHOT_COLOR;
			return Color.Lerp(Color.white, c, _self_alpha);
		}
		
		/// <summary>
		/// Runs at least one step and ends on the step where rate reaches 1. Values pass through
		/// the properties so UIChain is updated; e.g. 1 to 0 at rate 0.5 gives 0.5. Hide alpha
		/// stays put when no hide flag is set.
		/// </summary>
		public IEnumerator ChangeAlpha(float a1, float a2, float duration, bool use_real_time, bool set_self, bool set_hide) {
			float t = TweenUtils.GetTimeNow(use_real_time);
			float rate, factor;
			do {
				rate = TweenUtils.GetRate(t, use_real_time, duration, null);
				factor = Mathf.Lerp(a1, a2, rate);
				if (set_self)
					selfAlpha = factor;

				if (set_hide)
					hideAlpha = factor;
				
				if (rate >= 1)
					break;

				yield return null;
			} while (true);
		}

		private void PlayShowEffect(bool is_show, ShowEffect effect) {
			StartTask("_PlayShowEffect", _PlayShowEffect(is_show, effect));
		}

		/// <summary>
		/// A hide effect registers Hide as the task's leave callback, so the panel is removed after
		/// the fade. Nothing runs if the panel is no longer shown.
		/// </summary>
		IEnumerator _PlayShowEffect(bool is_show, ShowEffect effect) {
			if (_show) {
				if ((effect & ShowEffect.Alpha) != 0) {
					Task.RunSubTask(_ShowEffect_Alpha(is_show));
				}

				if ((effect & ShowEffect.Slide) != 0) {
					Task.RunSubTask(_ShowEffect_Slide(is_show));
				}

				if (is_show == false) {
					Task.SetLeave(Hide);
				}

				while (Task.IsSubTaskRuning()) {
					yield return null;
				}

				if (OnEffectEndEvent != null)
					OnEffectEndEvent();
			}
		}

		/// <summary>
		/// Fades self and hide alpha together over 0.2 seconds.
		/// </summary>
		IEnumerator _ShowEffect_Alpha(bool is_show) {
			if (is_show) {
				yield return Task.Call(ChangeAlpha(0, 1, SHOW_EFFECT_DURATION, _effect_use_real_time, true, true));
			} else {
				yield return Task.Call(ChangeAlpha(1, 0, SHOW_EFFECT_DURATION, _effect_use_real_time, true, true));
			}
		}

		IEnumerator _ShowEffect_Slide(bool is_show) {
			RectTransform rt = _go.transform as RectTransform;
			Vector2 start_pos = rt.anchoredPosition;
			// Integer division, so a 1080-pixel screen gives a 180-unit offset.
			Vector2 offset = new Vector2(0, Screen.height / 6);
			Vector2 shift_pos = start_pos - offset;

			if (is_show) {
				// Showing starts the panel shifted down and moves it to its position; hiding moves
				// it down by the same offset.
				rt.anchoredPosition = shift_pos;
				yield return Task.Call(TweenUtils.MovePos(rt, start_pos, SHOW_EFFECT_DURATION, _effect_use_real_time, null));
			} else {
				yield return Task.Call(TweenUtils.MovePos(rt, shift_pos, SHOW_EFFECT_DURATION, _effect_use_real_time, null));
			}

		}
	}
}
