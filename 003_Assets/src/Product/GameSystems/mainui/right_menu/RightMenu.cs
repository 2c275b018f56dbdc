/*
 * Builds the collapsible right-side menu of the main UI: one list item per RightMenuType, whose
 * visibility and lock state follow each function's open state. OnInit finds the fold buttons and
 * view, creates the items through BindInfos, and starts folded; OnShow refreshes states through
 * UpdateState and UpdateUI. Clicks on items open the matching panel, or go to the func_open check
 * when the function is not open, and the fold buttons run a short animation that drives
 * SetExpandRate. Hiding the panel stops that animation task.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace mainui
{
	/// <summary>
	/// Each value's int is its slot in _menu_infos and the order of the created list items, and its
	/// lowercased name builds the icon sprite, label key and object name, so adding a member also
	/// needs a larger array and an AddMenu call.
	/// </summary>
	enum RightMenuType
	{
		RenWu,
		HuanShou,
		DuanZao,
		goddess,
		Dragon,
		BeiBao,
		Trade,
		Gang,
		Jewel,
		System,
		ZhenRong,
		Horse,
		Toplist,
		Friend,
	}

	class RightMenu : MainUIPanelBase
	{
		/// <summary>
		/// Per-item record linking a menu type to its function id, its last known open state and
		/// its bound list item; BindInfos attaches it to the item so OnClick can read it back.
		/// </summary>
		private class MenuInfo
		{
			// type
			public RightMenuType type;
			// func id
			public int func_id;
			// state
			public FuncOpenState func_state;
			// obj
			public GameObject go;
			// icon
			public UnityEngine.UI.Image icon;
			// lock
			public GameObject _lock;
		}

		// 菜单项状态变化事件
		public event Action IconChangeEvent;
		// 菜单项点击事件
		public event Action<RightMenuType> OnClickEvent;
		// 菜单展开/收缩状态变化事件
		public event Action ExpandChangeEvent;

		// task
		Task _task = new Task();
		// 左侧按钮
		GameObject _btn_left;
		// 右侧按钮
		GameObject _btn_right;
		// 右侧菜单底板
		GameObject _right_view;
		// 菜单
		UnityEngine.UI.List _list;
		// 展开比例
		float _expand_rate;
		// menu info
		MenuInfo[] _menu_infos;
		// open count
		int _open_count;

		public RightMenu() : base(MainUIMode.RightMenu)
		{
		}

		// 获取菜单项的gameobject
		static public string GetMenuItemGUID(RightMenuType type)
		{
			return "btn_menu_" + type.ToString().ToLower();
		}

		#region Variable & Properties

		// 左侧按钮
		public GameObject leftButton
		{
			get { return _btn_left; }
		}

		#endregion

		#region Override

		// 初始化
		protected override void OnInit()
		{
			// 获取对象
			_btn_left = FindChild("btn_menu_extend", false, true);
			_btn_right = FindChild("btn_menu_fold", false, true);

			_right_view = FindChild("right_view", false, true);
			_list = _right_view.FindChild<UnityEngine.UI.List>("list", false, true);

			// 绑定信息
			BindInfos();
			// 折叠状态
			SetExpandRate(0);
		}

		// 刷新
		protected override void OnShow()
		{
			// 更新菜单状态
			UpdateState();
		}

		// 隐藏
		protected override void OnHide()
		{
			_task.Stop();
		}

		// 单击事件
		protected override void OnClick(string id)
		{
			// Menu items carry their MenuInfo as attached data, so they are recognised this way
			// before the fold and extend button ids are compared.
			var cls = mygui_ext.GetData(_cur_sender);
			if (cls is MenuInfo)
			{
				var info = cls as MenuInfo;
				OnClickMenu(info);
			}
			else if (id == "btn_menu_extend")
			{
				PlayExpand(true);
			}
			else if (id == "btn_menu_fold")
			{
				PlayExpand(false);
			}
		}

		// 点击菜单项
		private void OnClickMenu(MenuInfo info)
		{
			// 是否有效
			var hasFunc = info.func_state == FuncOpenState.Open;
			// Items in Lock state are visible but not Open, so clicking one takes this path and
			// OnClickEvent is not raised.
			if (!hasFunc)
			{
				PluginMM.func_open.IsFuncOpenAndTip(info.func_id);
				return;
			}
			switch (info.type)
			{
				case RightMenuType.RenWu:
					PluginMM.role.ShowMainRolePanel("renwu", "");
					break;
				case RightMenuType.HuanShou:
					PluginMM.pet.ShowMainPanel();
					break;
				case RightMenuType.DuanZao:
					PluginMM.equip_strong_ctrl.ShowMainPanel();
					break;
				case RightMenuType.goddess:
					PluginMM.goddess.ShowGoddessPanel(null, 0);
					break;
				case RightMenuType.Dragon:
					PluginMM.dailytask.GotoFunction(159, 0, 0);
					break;
				case RightMenuType.BeiBao:
					PluginMM.packageControl.ShowPackagePanel(1);
					break;
				case RightMenuType.Trade:
					PluginMM.trade.ShowMainPanel();
					break;
				case RightMenuType.Gang:
					PluginMM.gang.EnterGangView("", 0);
					break;
				case RightMenuType.Jewel:
					PluginMM.equip_jewel_ctrl.ShowMainPanel();
					break;
				case RightMenuType.System:
					PluginMM.system.ShowSetgingPanel();
					break;
				case RightMenuType.ZhenRong:
					PluginMM.petEquipControl.ShowMainPanel();
					break;
				case RightMenuType.Horse:
					PluginMM.zuoqi.ShowZuoqiPanel();
					break;
				case RightMenuType.Toplist:
					PluginMM.toplist.ShowMainPanel("func", "");
					break;
				case RightMenuType.Friend:
					PluginMM.friend.ShowPanel("add");
					break;
			}
			if (OnClickEvent != null)
				OnClickEvent(info.type);
		}

		// 无人响应的双击事件
		protected override bool ProcessDefaultClick(string id)
		{
			// Only the fold button is handled here and reported as consumed; every other id falls
			// to the base class.
			var res = true;
			// 双击按钮
			if (id == "btn_menu_fold")
				PlayExpand(false);
			else
				res = base.ProcessDefaultClick(id);
			return res;
		}

		// 调整标记
		protected override void ModifyFlags(List<mygui2.FlagInfo> list)
		{
			// Replaces any flags on the extend button with one summary flag: New if any item flag
			// is New, else RedDot. For example, a RedDot on one item and a New on another give
			// New; if only extend-button flags were passed, none is added back.
			if (list == null || list.Count == 0)
				return;

			var btn_id = "btn_menu_extend";
			list.RemoveAll(x => x.go_name == btn_id);
			if (list.Count > 0)
			{
				var offset = new Vector2(-29, -27);
				var has_new = false;
				for (var i = 0; i < list.Count; ++i)
				{
					var flag = list[i];
					if (flag.type == mygui2.FlagType.New)
						has_new = true;
					flag.offset = offset;
				}

				var type = has_new ? mygui2.FlagType.New : mygui2.FlagType.RedDot;
				var info = new mygui2.FlagInfo();
				info.go_name = btn_id;
				info.type = type;
				info.offset = new Vector2(-46, -60);
				list.Add(info);
			}
		}

		#endregion

		#region Expand

		// 展开状态
		public bool IsExpand
		{
			get { return _expand_rate == 1; }
		}

		// 动画比例
		public float ExpandRate
		{
			get { return _expand_rate; }
		}

		// 设置展开比例
		public void SetExpandRate(float value)
		{
			// 0 is folded and 1 is fully expanded. With a width of 200 and value 0.5 the panel
			// moves to x = -100, the two buttons cross-fade at alpha 0.5, and the top-right and
			// bottom-right parts of the main panel get alpha 0.75.
			_expand_rate = value;

			var rect_trans = cachedRectTransform;
			var pos = rect_trans.anchoredPosition;
			pos.x = Mathf.Lerp(0, -rect_trans.rect.width, value);
			rect_trans.anchoredPosition = pos;

			_btn_left.GetComponent<CanvasRenderer>().SetAlpha(1 - value);
			_btn_right.GetComponent<CanvasRenderer>().SetAlpha(value);

			// Activation changes and ExpandChangeEvent happen only at the exact end values, so
			// in-between animation frames only move and fade.
			if (value == 0)
			{
				_btn_left.SetActive(true);
				_btn_right.SetActive(false);
				_right_view.SetActive(false);
				(cachedBackground as UnityEngine.UI.Graphic).raycastType = UnityEngine.UI.RaycastType.None;
				if (ExpandChangeEvent != null)
					ExpandChangeEvent();
			}
			else if (value == 1)
			{
				_btn_left.SetActive(false);
				_btn_right.SetActive(true);
				_right_view.SetActive(true);
				(cachedBackground as UnityEngine.UI.Graphic).raycastType = UnityEngine.UI.RaycastType.Patch;
				if (ExpandChangeEvent != null)
					ExpandChangeEvent();
			}

			var alpha = Mathf.Lerp(1, 0.5f, value);
			PluginMM.mainui.main_panel.SetAlpha_TopRight(alpha);
			PluginMM.mainui.main_panel.SetAlpha_BottomRight(alpha);
		}

		// 播放动画
		public void PlayExpand(bool expand)
		{
			// The TimeRate calls SetExpandRate on each update, and OnHide stops the task, which
			// can leave the rate between 0 and 1.
			var rate = new TimeRate(false, 0.1f, SmoothStep);
			rate.UpdateEvent += SetExpandRate;

			_task.Start(rate.Run(expand));
		}

		// 平滑方法
		private static float SmoothStep(float time, float begin, float change, float duration)
		{
			// Easing with the (time, begin, change, duration) signature; at time 0.05 of 0.1 from
			// 0 with change 1 it gives 0.5, and Mathf.SmoothStep clamps the fraction to 0..1.
			return Mathf.SmoothStep(begin, begin + change, time / duration);
		}

		#endregion

		#region Info

		// 初始化数据
		private void InitInfos()
		{
			// The length must equal the number of RightMenuType members, because every slot is
			// read without a null check in the loops.
			_menu_infos = new MenuInfo[14];
			AddMenu(RightMenuType.RenWu, 1);
			AddMenu(RightMenuType.HuanShou, 10);
			AddMenu(RightMenuType.DuanZao, 17);
			AddMenu(RightMenuType.goddess, 32);
			AddMenu(RightMenuType.Dragon, 159);
			AddMenu(RightMenuType.BeiBao, 9);
			AddMenu(RightMenuType.Trade, 29);
			AddMenu(RightMenuType.Gang, 23);
			AddMenu(RightMenuType.Jewel, 20);
			AddMenu(RightMenuType.System, 0);
			AddMenu(RightMenuType.ZhenRong, 66);
			AddMenu(RightMenuType.Horse, 5);
			AddMenu(RightMenuType.Toplist, 34);
			AddMenu(RightMenuType.Friend, 83);
		}

		// 添加菜单
		private void AddMenu(RightMenuType type, int func_id)
		{
			var info = new MenuInfo();
			info.type = type;
			info.func_id = func_id;
			_menu_infos[(int)type] = info;
		}

		// 获取菜单信息
		private MenuInfo GetInfo(RightMenuType type)
		{
			return _menu_infos[(int)type];
		}

		// 更新状态
		private void UpdateState()
		{
			// func_state keeps the last seen state so that IconChangeEvent fires only when at
			// least one item's state differs from the previous refresh; UpdateUI runs either way.
			_open_count = 0;
			var changed = false;
			for (var i = 0; i < _menu_infos.Length; ++i)
			{
				var info = _menu_infos[i];
				// 获取功能状态
				var state = PluginMM.func_open.GetFuncOpenState(info.func_id);
				// 变更
				if (state != info.func_state)
				{
					info.func_state = state;
					changed = true;
				}
				if (state == FuncOpenState.Open)
					++_open_count;
			}
			UpdateUI();
			if (changed && IconChangeEvent != null)
				IconChangeEvent();
		}

		// 是否拥有菜单
		public bool HasMenu(RightMenuType type)
		{
			var info = GetInfo(type);
			// Reflects the state stored by the last UpdateState, not a fresh query.
			return info.func_state == FuncOpenState.Open;
		}

		// 获取菜单对象
		public GameObject GetMenu(RightMenuType type, bool raise_error)
		{
			var info = GetInfo(type);
			var go = info.go;
			// With raise_error the miss is only logged, and null is still returned.
			if (raise_error && go == null)
				Log.LogError("{0} can't found in RightMenu", type);
			return go;
		}

		// 绑定信息
		private void BindInfos()
		{
			InitInfos();
			// 初始化列表
			_list.RemoveAllItems(false);
			// 创建节点
			foreach (var info in _menu_infos)
			{
				var go = _list.AddItem();
				// 绑定节点
				info.go = go;
				var name = info.type.ToString().ToLower();
				info.icon = go.FindChild<UnityEngine.UI.Image>("icon", false, true);
				// 图标
				mygui_ext.SetSprite(go, "icon", "img_btn_" + name);
				// 文字
				mygui_ext.SetText(go, "label", Lang.GetString("ui-mainui-right-menu-" + name));
				// 名字
				go.name = "menu_" + name;
				// 锁
				info._lock = go.FindChild("lock", false, true);
				// 关联
				mygui_ext.SetData(go, info);
			}
		}

		// 更新UI状态
		private void UpdateUI()
		{
			// Open and Lock items are shown, Lock items also get the lock mark and a gray icon,
			// and items in any other state are hidden.
			if (!Visible)
				return;
			foreach (var info in _menu_infos)
			{
				var state = info.func_state;
				info.go.SetActive(state == FuncOpenState.Open || state == FuncOpenState.Lock);
				info._lock.SetActive(state == FuncOpenState.Lock);
				info.icon.SetGray(state == FuncOpenState.Lock);
			}
		}

		#endregion
	}
}
