/*
 * Handles the role appearance feature: it opens the appearance design and free appearance panels,
 * and it works out the "needs change" red dot shown on the main role panel. OnAppInit hooks
 * CheckRedDot to the model's qihun, fashion and suit events and to package updates, so each change
 * recomputes one combined flag. That flag ORs two expiry checks (weapon and clothes) with a suit
 * check. The suit check counts, for each suit, the parts 1 to 4 held in the model's
 * _fin_suit_list.
 */
using UnityEngine;

public class RoleAppearControl : Control
{
	public RoleAppearModel model;
	public AppearDesignPanel _design_panel;
	public FreeAppearPanel m_freeappearpanl;
	/// <summary>
	/// 初始化
	/// </summary>
	public override void OnAppInit()
	{
		// Each of these four events reruns CheckRedDot, so the flag follows qihun, fashion, suit
		// and package changes; model must be assigned before this runs.
		model.EventQiHunUpdate += CheckRedDot;
		model.EventShizhuangUpdate += CheckRedDot;
		model.EventSuitGet += CheckRedDot;
		PluginMM.packageControl.model.OnPackageUpdate += CheckRedDot;
	}
	
	/// <summary>
	/// 显示装扮面板
	/// </summary>
	/// <param name="is_fashion">true 时装 false 普通装扮</param>
	public void ShowDesignPanel(bool is_fashion = false)
	{
		bool is_open = PluginMM.func_open.IsFuncOpen (FuncOpen.ROLE_DESIGN);

		// When the feature is closed, a tip shows the level limit and no panel opens.
		if(!is_open)
		{
			BaseMM.notice.ShowTip(Lang.GetString("fucopen_notice",PluginMM.func_open.GetLevelLimit(FuncOpen.ROLE_DESIGN)),false,false);
			return;
		}

		if(is_open)
		{
			// The panel is created on first use and then reused; ShowFashion is set again before
			// every Show.
			if(_design_panel == null)
				_design_panel = new AppearDesignPanel();

			_design_panel.ShowFashion = is_fashion;
			_design_panel.Show();	
		}
	}

	/// <summary>
	/// 装备是否需要显示“需更换”的小红点提示
	/// </summary>
	public bool NeedWuqiRedDot()
	{
		var func_open = PluginMM.func_open;

		bool is_need = false;
		if(!func_open.IsFuncOpen(FuncOpen.QIHUN))
			return is_need;

		var qihun = DB.QihunBaseMap [1];
		var pack = PluginMM.packageControl.model.GetItemByEquipid(qihun.equip_id);

		if(pack == null)
			return is_need;

		//是否有活动装备
		bool is_valid = TimeUtils.GetServerTimeMs()/1000 < model.WeaponParticalExpire;

		if(!is_valid)
		{
			is_need = true;
		}

		return is_need;
	}
	
	/// <summary>
	/// 衣服是否需要显示“需更换”的小红点提示
	/// </summary>
	public bool NeedYifuRedDot()
	{
		var func_open = PluginMM.func_open;
		
		bool is_need = false;
		if(!func_open.IsFuncOpen(FuncOpen.QIHUN))
			return is_need;
		
		var qihun = DB.QihunBaseMap [2];
		var pack = PluginMM.packageControl.model.GetItemByEquipid(qihun.equip_id);
		
		if(pack == null)
			return is_need;

		//是否有活动装备
		bool is_valid = TimeUtils.GetServerTimeMs()/1000 < model.BodyParticalExpire;
		
		if(!is_valid)
		{
			is_need = true;
		}
		
		return is_need;
	}

	void CheckRedDot()
	{
		//”换装“小红点
		MainRolePanel.AddLeftFlags("ROLE_DESIGN", NeedWuqiRedDot() || NeedYifuRedDot() || NeedSuitRedDot());
	}

	/// <summary>
	/// 打开自由外观的面板
	/// </summary>
	public void ShowFreeApearPanel()
	{
		// The field is passed by ref, so ShowPanel can store the panel it uses there.
		ShowPanel<FreeAppearPanel>(ref m_freeappearpanl);
	}

	/// <summary>
	/// 是否需要显示外形套装获取或升级中的红点
	/// </summary>
	/// <returns><c>true</c> if this instance need suit red dot; otherwise, <c>false</c>.</returns>
	public bool NeedSuitRedDot()
	{
		bool need = false;
		for(int i=0;i<DB.AvatarSuitBaseList.Count;++i)
		{
			int has_horse, has_huanwu, has_avatar, has_wing;
			int count = GetAvatarSuitCount(DB.AvatarSuitBaseList[i].id, out has_horse, out has_huanwu, out has_avatar, out has_wing);
			// Suits with one or no part held can never reach a reward, so they are skipped.
			if(count <= 1)
				continue;

			var suit_list = PluginMM.role_appear.model.avata_suit_list;
			if(suit_list == null || suit_list.Count <= 0)
				continue;

			for(int j = 0;j<suit_list.Count;++j)
			{
				if(suit_list[j].id != DB.AvatarSuitBaseList[i].id)
					continue;

				// fetcheds lists the thresholds already claimed. Example: count 4 with fetcheds
				// {2} passes the first check and returns true at the second.
				if(!suit_list[j].fetcheds.Contains(2) && count >= 2)
					return true;

				if(!suit_list[j].fetcheds.Contains(4) && count >= 4)
					return true;
			}
		}
		// need is never changed, so reaching here means no suit qualified and false is returned.
		return need;
	}

	public int GetAvatarSuitCount(int suit_id, out int has_horse,out int has_huanwu,out int has_avatar, out int has_wing)
	{
		has_horse = 0;
		has_huanwu = 0;
		has_avatar = 0;
		has_wing = 0;
		// An unknown suit returns 0, with every out value already zero.
		if(!PluginMM.role_appear.model._fin_suit_list.ContainsKey(suit_id))
		{
			return 0;
		}
		if(PluginMM.role_appear.model._fin_suit_list.ContainsKey(suit_id))
		{
			bool bFind = !(PluginMM.role_appear.model._fin_suit_list[suit_id].Contains(1));
			if(bFind)
			{
				has_horse= 0;
			}
			else
				has_horse= 1;
		}
		if(PluginMM.role_appear.model._fin_suit_list.ContainsKey(suit_id))
		{
			bool bFind = !(PluginMM.role_appear.model._fin_suit_list[suit_id].Contains(2));
			if(bFind)
			{
				has_huanwu= 0;
			}
			else
				has_huanwu= 1;
		}
		if(PluginMM.role_appear.model._fin_suit_list.ContainsKey(suit_id))
		{
			bool bFind = !(PluginMM.role_appear.model._fin_suit_list[suit_id].Contains(3));
			if(bFind)
			{
				has_avatar= 0;
			}
			else
				has_avatar= 1;
		}
		if(PluginMM.role_appear.model._fin_suit_list.ContainsKey(suit_id))
		{
			bool bFind = !(PluginMM.role_appear.model._fin_suit_list[suit_id].Contains(4));
			if(bFind)
			{
				has_wing= 0;
			}
			else
				has_wing= 1;
		}

		// Each part id 1 to 4 adds at most 1, whatever duplicates the list holds. Example: a list
		// {1,3,3} gives 2.
		int suit_count = has_wing + has_huanwu + has_horse + has_avatar;
		return suit_count;
	}

}
