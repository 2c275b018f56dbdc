/*
 * Before a tollgate scene is entered, this panel shows a toggle list of fruits whose level is
 * above zero. Fruits below the boss's required level are greyed out and disabled. Up to three
 * fruits are preselected, first from the fruit model's saved selection and then from the scene's
 * recommended types. Every toggle change writes the selected fruit types to the tollgate model,
 * and the OK button writes them again before entering. cur_scene_id must be set before showing,
 * because every table lookup is keyed on it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using mygui2;
using entity;
using PackGuoShi;

/// <summary>
/// 多幻闯界前选择果实窗口
/// </summary>
class DHHTollgateSelFruitPanel : MyPanel2
{
	public int cur_scene_id;
	DHHTollgateControl _ctrl;

	protected override void OnInit()
	{
	}

	protected override void OnShow()
	{
		UpdateUI();
		PluginMM.scene.PreLoadScene( cur_scene_id );
	}

	protected override void OnHide()
	{
	}

	protected override void OnPreChange( string id )
	{
		if( id == "select_toggle" )
		{
			var is_on = (_cur_event_data.item as Toggle).isOn;
			// Only a toggle that is not on yet is checked against the limit. With three already
			// selected, the change is cancelled and a tip is shown.
			if( is_on )
			{
				return;
			}

			var list = FindChild<List>( "select_toggle" );
			var l = list.GetSelectedDataList();
			if (l.Count >= 3)
			{
				_cur_event_data.canceled = true;
				BaseMM.notice.ShowTip(Lang.GetString("dhh_df_max_sel_err"));
			}
		}
	}
	protected override void OnChange( string id )
	{
		if( id == "select_toggle" )
		{
			DoSetSelFruitTypes();
		}
	}

	protected override void OnClick( string id )
	{
		switch( id )
		{
			case "ok_btn":
			{
				DoSetSelFruitTypes();
				// 判断最大选果数量
				if( PluginMM.dhh_tollgate.model.sel_fruit_types.Count >= 3 || PluginMM.dhh_tollgate.model.sel_fruit_types.Count >= GetEnSelFruits(true).Count )
				{
					PluginMM.dhh_tollgate.DoEnterTollgate( DB.SceneBaseMap[cur_scene_id] );
					break;
				}
				// With fewer fruits picked, the player must confirm before the same scene is
				// entered.
				CommonMessagePanel.ShowYesNo("", Lang.GetString("dhh_df_tip_not_enter"), () =>
				{
					PluginMM.dhh_tollgate.DoEnterTollgate( DB.SceneBaseMap[cur_scene_id] );
				});
				break;
			}
			case "add_btn":
			{
				PluginMM.dhh_fruit.ShowDHHFruitPanel();
				break;
			}
		}
	}

	private void UpdateUI()
	{
		if( !Visible )
		{
			return;
		}

		List<one_guoshi> lst = GetEnSelFruits();

		var list = FindChild<List>( "select_toggle" );
		list.UpdateItems(lst, SetFruitItemData);

		// 显示错误提示语句
		FindChild("tollgate_none_garbles_tip").SetActiveIfNeed(lst.Count == 0);
		// With no usable fruit, only the tip and the boss info are shown, and greying and
		// preselection are skipped.
		if( lst.Count <= 0 )
		{
			UpdateBossInfoUI();
			return;
		}

		var hhj_tollgate_base = DB.HHJTollgateBaseMap[ cur_scene_id ];

		// 等级不足的果实置灰且不可选
		for (int i = 0; i < list.ItemCount; i++)
		{
			// The item data is the guoshi_type stored by SetFruitItemData.
			int fruit_type = Convert.ToInt32(list.GetItem(i).GetData());

			one_guoshi fruit = PluginMM.dhh_fruit.model.dhh_fruit_dic[fruit_type];
			var go_item = list.FindChild("fruit" + fruit.guoshi_type);
			bool is_low_lev = fruit.level < hhj_tollgate_base.boss_need_fruit_lev;
			// Disabling the Toggle component rather than the object keeps the fruit visible but
			// unselectable.
			go_item.GetComponent<Toggle>().enabled = !is_low_lev;
			ugui_ext.SetGray(go_item.FindChild<Image>("icon_img"), is_low_lev);
		}

		// 推荐果实列表特别设置
		List<int> rem_fruit_types = new List<int>();	// 剩余的果实列表
		if( hhj_tollgate_base.tj_fruit_types != null )
		{
			rem_fruit_types = hhj_tollgate_base.tj_fruit_types.ToList();
		}

		// Saved fruits that meet the level are selected first and removed from the recommended
		// list, so they are not counted twice.
		int cur_add_cnt = 0;
		foreach (var fruit in PluginMM.dhh_fruit.model.GetSelFruits())
		{
			bool is_low_lev = fruit.level < hhj_tollgate_base.boss_need_fruit_lev;
			if (is_low_lev)
				continue;

			list.GetComponent<ToggleGroup>().SelectItemById("fruit" + fruit.guoshi_type);
			rem_fruit_types.Remove(fruit.guoshi_type);
			cur_add_cnt++;
		}
		if( rem_fruit_types.Count > 0 && cur_add_cnt < 3 )
		{
			// Each index consumes a slot even when that fruit is skipped for low level. For
			// example, with cur_add_cnt = 1 and rem_fruit_types = [4,5,6], only types 4 and 5 are
			// tried. If 4 is too low, just 5 gets selected.
			for( int idx = 0; idx < 3 - cur_add_cnt && idx < rem_fruit_types.Count; idx++ )
			{
				var tj_fruit = PluginMM.dhh_fruit.model.dhh_fruit_dic[ rem_fruit_types[idx] ];
				bool is_low_lev = tj_fruit.level < hhj_tollgate_base.boss_need_fruit_lev;
				if (is_low_lev)
					continue;

				list.GetComponent<ToggleGroup>().SelectItemById("fruit" + tj_fruit.guoshi_type);
			}
		}

		UpdateBossInfoUI();
	}

	private void SetFruitItemData( GameObject go_item , one_guoshi fruit)
	{
		go_item.FindChild( "lev_txt" ).SetText( "" + fruit.level );

		// This stored type is what GetData and GetSelectedDataList return later.
		go_item.SetData( fruit.guoshi_type );

		// 计算一下显示的果实ID
		GuoShi guoshi = DB.GuoShiMap[PluginMM.dhh_fruit.GetGuoshiId(fruit.guoshi_type, 1)];
		// The icon always comes from the type's level-1 entry, whatever the fruit's actual level.
		go_item.FindChild( "icon_img" ).SetSprite( "icon_guoshi/" + guoshi.res_id );

		// UpdateUI finds and selects items by this name.
		go_item.name = "fruit" + fruit.guoshi_type;
	}

	private void UpdateBossInfoUI()
	{
		var hhj_tollgate_base = DB.HHJTollgateBaseMap[ cur_scene_id ];

		var mbase = DB.MonsterBaseMap[ hhj_tollgate_base.boss_id ];

		var boss_info = FindChild( "boss_info" );
		boss_info.SetText( Lang.GetString( "dhh_df_boss_need" ) + ( hhj_tollgate_base.boss_need_fruit_lev > 0 ? Lang.GetString( "dhh_df_boss_need_ex" , hhj_tollgate_base.boss_need_fruit_lev ) : "" ) );

		// With no recommended types, the plain boss text replaces the requirement text set above.
		if( hhj_tollgate_base.tj_fruit_types.Length == 0 )
		{
			boss_info.SetText( Lang.GetString( "dhh_df_boss" ) );
		}
		var tj_list = boss_info.FindChild<List>( "recommended_guoshi_list" );
		tj_list.UpdateItems( hhj_tollgate_base.tj_fruit_types.ToList() , SetTJFruitItemData );

		FindChild( "select_info/boss_img" ).SetRawImage( "face_texture/" + mbase.pic_id );
	}

	private void SetTJFruitItemData( GameObject go_item , int fruit_type )
	{
		// 计算一下显示的果实ID
		GuoShi guoshi = DB.GuoShiMap[PluginMM.dhh_fruit.GetGuoshiId(fruit_type, 1)];
		go_item.SetSprite( "icon_guoshi/" + guoshi.res_id );
	}


	// 获取可选果实
	private List<one_guoshi> GetEnSelFruits(bool is_filter_lev = false)
	{
		List<one_guoshi> tmp_lst_fruits = new List<one_guoshi>();
		var hhj_tollgate_base = DB.HHJTollgateBaseMap[cur_scene_id];
		var dic = PluginMM.dhh_fruit.model.dhh_fruit_dic;
		foreach (var lid in dic.Keys)
		{
			var ginfo = dic[lid];
			// Fruits at level zero or below are excluded. With is_filter_lev, fruits below the
			// boss requirement are excluded too.
			var del = ginfo.level <= 0 || (is_filter_lev && ginfo.level < hhj_tollgate_base.boss_need_fruit_lev);
			if (del)
				continue;
			tmp_lst_fruits.Add(ginfo);
		}
		return tmp_lst_fruits;
	}
	
	// 提交果实选择结果
	private void DoSetSelFruitTypes()
	{
		var list = FindChild<List>( "select_toggle" );
		List<object> sel_data_list = list.GetSelectedDataList();

		// The model receives the selected guoshi_type values as objects.
		PluginMM.dhh_tollgate.model.SetSelFruitTypes( sel_data_list );
	}
}
