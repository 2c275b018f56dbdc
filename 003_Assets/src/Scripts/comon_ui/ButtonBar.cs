/*
 * Base for a bar of buttons keyed by MainButtonMode values, driven by one mode mask. Subclasses
 * register buttons with AddButton inside InitInfos, which runs at construction, so logic flags can
 * be set before the view loads; OnInit then binds each entry to a child object named from its
 * mode. UpdateState recomputes each button's visibility, refreshes the view and raises the static
 * IconChangeEvent only when some visibility flipped. Clicks on those children are parsed back into
 * a mode and passed to the subclass.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using task_guide;
namespace mainui
{
	abstract class ButtonBar_Base : UILogic
	{
		public static event Action IconChangeEvent;

		// 按钮信息在创建时就有 (界面未加载时也可设置按钮的逻辑开关)
		protected ButtonBar_Base()
		{
			// This runs from the base constructor, before any subclass constructor body, so
			// overrides must not rely on state that body sets.
			InitInfos();
		}

		protected abstract void InitInfos();

		protected abstract void OnUpdateUI();

		protected abstract void OnClick(MainButtonMode type);
		public abstract ArrowType GetArrowType();
		protected override void OnInit()
		{
			BindInfos();
		}

		protected override void OnShow()
		{
			UpdateState();
		}

		public void SetButtonMode(MainButtonMode mode)
		{
			if (_btn_mode == mode)
				return;
			_btn_mode = mode;
			UpdateState();
		}

		void UpdateState()
		{
			bool change = false;
			foreach (var info in _btn_infos)
			{
				bool visible = CalculateIconVisible(_btn_mode, info);
				if (info.visible != visible)
				{
					info.visible = visible;
					change = true;
				}
			}

			// The view is refreshed even when no visibility changed, so effects and special icons
			// stay current; listeners hear only real changes.
			UpdateUI();

			if (change)
			{
				if (ButtonBar_Base.IconChangeEvent != null)
				{
					ButtonBar_Base.IconChangeEvent();
				}
			}
		}

		void UpdateUI()
		{
			bool visible = this.Visible;
			// While hidden nothing is touched; OnShow calls UpdateState, so the stored state is
			// applied once the bar appears.
			if (!visible)
				return;

			foreach (var info in _btn_infos)
			{
				mygui_ext.SetActiveIfNeed(info.go, info.visible);

				bool play = info.visible && info.play_effect;
				if (play)
				{
					if (info.eft == null)
					{
						// The effect is created once and kept in info.eft, so repeated refreshes
						// do not stack copies.
						info.eft = PlayEffect("BottomLeft_Btn_Eff_01", info.go, Vector2.zero, 0, 10);
					}
				}
				else
				{
					if (info.eft != null)
					{
						info.eft.StopPlay();
						info.eft = null;
					}
				}

				// The icon is picked from the last ZhanBuList entry matching the current id, or 0
				// if none match: res_id 7 gives "big_drw_07", 12 gives "big_drw_12". When expired,
				// money is hidden and "big_drw_01" is shown.
				if (info.mode == MainButtonMode.ZhanBu && info.visible && GameObject.Find("main arrow"))
				{
					GameObject go = GameObject.Find("main arrow");
					string t;
					int zhanbu_id = PluginMM.zhanbu.model._zhanbuid;
					int res_id = 0;
					for (int i = 0; i < DB.ZhanBuList.Count; i++)
					{
						if (zhanbu_id == DB.ZhanBuList[i].id)
						{
							res_id = DB.ZhanBuList[i].res_id;
						}
					}

					if (!PluginMM.zhanbu.model._isexpire)
					{
						if (res_id < 10) t = "big_drw_0" + res_id;
						else t = "big_drw_" + res_id;
						mygui_ext.FindChild(go, "money", false, true).SetActive(true);
						mygui_ext.SetRawImage(mygui_ext.FindChild(go, "img_drw", false, true), t);
					}
					else
					{
						mygui_ext.FindChild(go, "money", false, true).SetActive(false);
						mygui_ext.SetRawImage(mygui_ext.FindChild(go, "img_drw", false, true), "big_drw_01");
					}
				}
				else if (info.mode == MainButtonMode.Randmap && info.visible && GameObject.Find("mmclient/right_btns/img_random_map"))
				{
					// With no scene info the icon keeps its last sprite and text; scene_id 3 gives
					// sprite "rand_map_3".
					GangBattleRandScene randmap = PluginMM.gangbattlenew.GetRandSceneInfo();
					if (randmap != null)
					{
						var randmap_go = GameObject.Find("mmclient/right_btns/img_random_map");
						mygui_ext.SetSprite(randmap_go, "rand_map_" + randmap.scene_id);
						mygui_ext.SetText(mygui_ext.FindChild(randmap_go, "text", false, true), randmap.title);
					}
				}
			}
			OnUpdateUI();
		}

		protected void AddButton(MainButtonMode mode, bool logic_open, int func_id = 0)
		{
			ButtonInfo info = new ButtonInfo();
			info.mode = mode;
			info.logic_open = logic_open;
			info.func_id = func_id;

			_btn_infos.Add(info);
		}


		protected ButtonInfo GetButton(MainButtonMode mode)
		{
			// The result is null for a mode never added, so the public accessors below require the
			// mode to have been registered.
			var info = _btn_infos.Find(x => x.mode == mode);
			return info;
		}
		void BindInfos()
		{
			var root = gameObject.transform;
			foreach (var info in _btn_infos)
			{
				// For example, mode ZhanBu binds to child "btn_zhanbu"; OnClick strips the same
				// prefix to recover the mode.
				var stt = "btn_" + info.mode.ToString().ToLower();
				var btn = root.FindChild(stt);
				Assert.AssertTrue(btn != null, stt);

				info.go = btn.gameObject;
				mygui_ext.SetData(info.go, info);
				info.img = btn.GetComponent<Image>();
				info.text = btn.GetComponentInChildren<Text>(true);
				info.eft = null;
			}

		}

		protected virtual bool CalculateIconVisible(MainButtonMode btn_mode, ButtonInfo info)
		{
			bool visible = false;

			// A button shows only if its mode shares a bit with the current mask, its logic flag
			// is on and, when func_id is above 0, that function is open; func_id 0 skips the
			// function check.
			if ((btn_mode & info.mode) == 0)
			{
				visible = false;
			}
			else if (!info.logic_open)
			{
				visible = false;
			}
			else if (info.func_id > 0)
			{
				if (!PluginMM.func_open.IsFuncOpen(info.func_id))
				{
					visible = false;
				} else {
					visible = true;
				}
			}
			else
			{
				visible = true;
			}

			return visible;
		}

		public void PlayEffect(MainButtonMode type, bool play)
		{
			var info = GetButton(type);
			// An unchanged flag returns early to skip a full refresh.
			if (info.play_effect == play)
			{
				return;
			}

			info.play_effect = play;
			UpdateUI();
		}

		/// <summary>
		/// 主图标是否在播放特效
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public bool IsPlayEffect(MainButtonMode type)
		{
			var info = GetButton(type);
			return info.play_effect;
		}

		public void ToggleEffect(MainButtonMode type)
		{
			var info = GetButton(type);
			info.play_effect = !info.play_effect;
			UpdateUI();
		}

		public void SetIconLogicOpen(MainButtonMode mode, bool bOpen)
		{
            var info = GetButton(mode);
            if (info.logic_open == bOpen)
                return;
            info.logic_open = bOpen;
			// This goes through UpdateState rather than UpdateUI, because the flag can change
			// visibility and must raise the event.
			UpdateState();
		}

		public bool GetIocnLogicOpen(MainButtonMode mode)
		{
			var info = GetButton(mode);
			return info.logic_open;
		}

		public bool GetIconVisible(MainButtonMode mode)
		{
			var info = GetButton(mode);
			return info.visible;
		}

		public UnityEngine.GameObject GetIconGo(MainButtonMode mode)
		{
			var info = GetButton(mode);
			return info.go;
		}

		protected override void OnClick(string id)
		{
			// Other ids are ignored; text that does not parse falls back to MainButtonMode.None.
			if (!id.StartsWith("btn_"))
				return;
			string str = id.Substring(4);
			var v = EnumUtils.Parse<MainButtonMode>(str, MainButtonMode.None);
			OnClick(v);
		}
		/// <summary>
		/// Registration fills mode, logic_open and func_id; OnInit binds go, img and text; visible
		/// and eft are then kept by UpdateState and UpdateUI.
		/// </summary>
		protected class ButtonInfo
		{
			public MainButtonMode mode;
			public bool visible;
			public bool logic_open;
			public int func_id;
			public bool flash;
			public bool play_effect;

			public GameObject go;
			public Image img;
			public Text text;
			public SimpleEffect eft;
			public override string ToString()
			{
				return string.Format("MM:{0},{1},{2},{3},{4}", mode, visible, logic_open, flash, go);
			}
		}
		List<ButtonInfo> _btn_infos = new List<ButtonInfo>();

		MainButtonMode _btn_mode = MainButtonMode.None;
	}
}
