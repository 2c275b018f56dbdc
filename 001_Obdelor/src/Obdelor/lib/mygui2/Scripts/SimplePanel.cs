/*
 * A base panel that builds itself from a Resources prefab. Show registers a fresh canvas with
 * UIChain, instantiates the prefab under it, applies the app font and mouse setup, and attaches a
 * listener that routes Click and Change events back here. Hide removes the canvas from UIChain,
 * which destroys it, then unloads unused assets. Subclasses set the protected fields in their
 * constructor, before Show reads them, and override OnClick, OnChange, OnClickBelow and
 * OnPressBack.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


namespace mygui2
{
	public class SimplePanel : UIEventHandler, IPanel
	{
		protected string _res_id;
		protected PanelInfo _info;
		protected int _depth;
		protected int _tickness;
		protected bool _ignore_hide_ui;
		protected bool _mouse_enabled;
		protected ShowMode _show_mode;
		protected HideFlag _hide_flag;
		protected float _hide_alpha;
		protected float _self_alpha;

		private bool _is_show;
		private GameObject _go;
		private Transform _t;

		protected UIBehaviour _cur_sender;
		protected UIEventData _cur_event_data;




		protected SimplePanel(string res_id)
		{
			_res_id = res_id;
			_depth = 3000;
			_tickness = 1;
			_ignore_hide_ui = false;
			_mouse_enabled = true;
			_show_mode = ShowMode.Normal;
			_hide_flag = HideFlag.None;
			_hide_alpha = 1f;
			_self_alpha = 1f;
		}

		public PanelInfo info { get { return _info; } }
		public int depth { get { return _depth; } }
		public int thickness { get { return _tickness; } }
		public bool ignore_hide_ui { get { return _ignore_hide_ui; } }
		public bool mouseEnabled { get { return _mouse_enabled; } }
		public ShowMode showMode { get { return _show_mode; } }
		public HideFlag hideFlag { get { return _hide_flag; } }
		public float hideAlpha { get { return _hide_alpha; } }
		public float selfAlpha { get { return _self_alpha; } }

		public void Show()
		{
			// Showing again first tears down the previous instance, so each call builds a new
			// canvas and a new prefab copy.
			if (_is_show)
				Hide();

			_is_show = true;

			string class_name = GetType().Name;
			_info = UIChain.CreatePanelInfo(class_name, this);
			UIChain.ShowPanel(info);

			// load prefab
			GameObject prefab = Resources.Load(_res_id) as GameObject;
			Assert.AssertObj(prefab, "prefab is null");

			// load done, set unactive
			prefab.SetActive(false);

			_go = UnityEngine.Object.Instantiate(prefab) as GameObject;
			// For example, res_id "ui/login" names the object "ui_login".
			_go.name = "ui_" + Path.GetFileNameWithoutExtension(_res_id);
			_t = _go.transform;
			// Passing false keeps the prefab's local layout relative to the canvas.
			_t.SetParent(_info.rt, false);
			UIChain.SetFonts(_go, App.skin.font);

			// show
			_go.SetActive(true);

			if (_mouse_enabled)
				UIChain.InitMouseEnabled(_go, _show_mode);

			// add event handler
			UIEventListener listener = _go.AddComponent<UIEventListener>();
			listener.SetHandler(this);
		}

		public void Hide()
		{
			if (!_is_show)
				return;

			_is_show = false;
			if (_info != null)
			{
				UIChain.HidePanel(_info, true);
				_info = null;
			}

			// The prefab copy is a child of the canvas, so destroying the canvas in HidePanel
			// removes it too.
			_go = null;
			_t = null;
			Resources.UnloadUnusedAssets();
		}

		protected virtual void OnClick(string id) { }
		protected virtual void OnChange(string id) { }
		public virtual void OnClickBelow(string btn_id) { }
		public virtual bool OnPressBack() { return false; }

		protected override void OnHandleEvent(UIBehaviour sender, string type, UIEventData eventData)
		{
			_cur_sender = sender;
			_cur_event_data = eventData;

			// The sender's GameObject name serves as the control id; a null sender gives a null
			// id.
			string id = sender != null ? sender.name : null;
			switch (type)
			{
				case "Click":
					// Input is forwarded only while Visible is true.
					if (Visible)
						OnClick(id);
					break;

				case "Change":
					if (Visible)
						OnChange(id);
					break;
			}
		}


		public bool IsShow { get { return _is_show; } }
		protected GameObject gameObject { get { return _go; } }

		protected Transform FindChild(string path)
		{
			// Paths are relative to the prefab copy's root. Calling this before Show or after Hide
			// throws, because _t is null.
			return _t.FindChild(path);
		}

		protected T FindChild<T>(string path) where T : Component
		{
			Transform t = _t.FindChild(path);
			// A path that isn't found leaves t null, and this line throws.
			return t.GetComponent<T>();
		}

		/// <summary>
		/// With change_active, a null or empty text keeps the old text and hides the node, or the
		/// ancestor parent_level steps up; otherwise the text is always written. For example,
		/// SetText("a/b", "", true, 1) hides "a".
		/// </summary>
		protected void SetText(string path, string text, bool change_active = false, int parent_level = 0)
		{
			Transform t = FindChild(path);
			bool active = !string.IsNullOrEmpty(text);
			if (active || !change_active)
				t.GetComponent<Text>().text = text;
			if (change_active)
			{
				while (parent_level-- > 0)
					t = t.parent;
				t.gameObject.SetActive(active);
			}
		}
	}
}
