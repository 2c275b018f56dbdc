/*
 * Shows a six-boss selection panel for game type 19. OnShow builds the list of sub-activities the
 * role may enter, subscribes to boss-info updates and starts a repeating relive countdown.
 * UpdateCurrentIndex loads the six bosses of the chosen sub-activity, and UpdateBossSelect draws
 * each slot's picture, level, reward preview and dead or alive state. Clicks page between
 * sub-activities, select a boss slot, or enter or list teams for the current sub-activity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using entity;
using mygui2;

public class ShengyuanLogic : UILogic
{
	GameObject 		_left_button;
	GameObject 		_right_button;
	List			_list;
	int				_current_index;
	int 			_current_boss;
	/// <summary>
	/// Slot backgrounds ss_bg1..ss_bg6, stored in order so that index i matches _boss_list[i].
	/// </summary>
	List<GameObject>	_gameobject_list = new List<GameObject>();
	List<ActiveSubBase>	_sub_act_list = new List<ActiveSubBase>();
	List<ShenyuanBase>	_boss_list = new List<ShenyuanBase>();

	protected override void OnInit()
	{
		_list = FindChild<List>("ScrollView/List", false, true);
		_gameobject_list.Clear();
		// UpdateBossSelect and the countdown index slots 0..5, so all six backgrounds must be
		// found here.
		for (int i = 1 ; i <= 6 ; ++i)
		{
			_gameobject_list.Add(FindChild(string.Format("grp_fuben_bg/ss_bg{0}", i), false, true));
		}
	}

	protected override void OnHide()
	{
		// Pairs with the subscription in OnShow so that repeated show/hide cycles do not stack
		// handlers.
		PluginMM.shengyuan.model.EventUIBossUpdate -= UpdateCurrentIndex;
	}

	protected override void OnShow()
	{
		PluginMM.shengyuan.model.GetUIBossInfo();
		PluginMM.shengyuan.model.EventUIBossUpdate += UpdateCurrentIndex;
		StartTask("UpdateReliveTime", _UpdateReliveTime());

		_sub_act_list.Clear();
		foreach ( ActiveSubBase item in DB.ActiveSubBaseList )
		{
			if ( item.game_type_id != 19 )
				continue;

			bool bopen=true;
			// A func_open_id of zero or less means no function gate applies.
			if (item.func_open_id >0)
			{
				bopen = IsFuncOpen(item.func_open_id);
			}

			if ( bopen == false)
				continue;

			//级别限制
			if ( item.sub_active_open_level > PluginMM.role.model.role.level )
				continue;
			
			_sub_act_list.Add(item);
		}
		
		_current_index = -1;
		// Every entry already passed the level filter, so this ends on the last index, or leaves
		// -1 when no sub-activity qualifies.
		for ( int i = 0 ; i < _sub_act_list.Count ; ++i )
		{
			if ( _current_index == -1 )
				_current_index = i;

			ActiveSubBase sub = _sub_act_list[i];
			if ( sub.sub_active_open_level > PluginMM.role.model.role.level )
				continue;
			
			_current_index = i;
		}
		_current_boss = 0;
		UpdateCurrentIndex();
	}

	void UpdateCurrentIndex()
	{
		// LeftButton moves to a higher index. With an empty list, -1 < -1 is false, so it stays
		// hidden.
		SetActive("LeftButton", (_current_index < _sub_act_list.Count-1));
		if ( _current_index < 0 )
		{
			SetActive("RightButton", false);
			return;
		}

		_boss_list.Clear();
		foreach ( ShenyuanBase sy in DB.ShenyuanBaseList)
		{
			if ( sy.child_game_type_id != _sub_act_list[_current_index].id )
				continue;
			
			_boss_list.Add(sy);
		}
		// UpdateBossSelect reads _boss_list[0..5] unchecked, so each sub-activity needs exactly
		// six matching rows.
		Assert.AssertTrue(_boss_list.Count==6,"生愿boss个数要求为6个！");

		ActiveSubBase sub = _sub_act_list[_current_index];
		SetText("Text", sub.child_game_title);

		PackCounters.counter c = PluginMM.counter.GetCounter(84);
		uint nn = 0;
		// A missing counter shows zero remaining.
		if ( c != null)
			nn = c.count;

		SetText("rd_bg_text", Lang.GetString("今日剩余<{0}>次", nn));
		
		SetActive("RightButton", (_current_index > 0));
		
		UpdateBossSelect();
	}
	
	void UpdateBossSelect()
	{
		for ( int i = 0 ; i < 6 ; ++i)
		{
			GameObject	go = _gameobject_list[i];
			ShenyuanBase boss = _boss_list[i];

			MonsterBase mb = DB.MonsterBaseMap[boss.boss_id];
			mygui_ext.SetRawImage(mygui_ext.FindChild(go, "monter_bg"), "monster_pic/"+ mb.pic_id);

			mygui_ext.SetText(go, "grd_bg/ts_bg/name_1", mb.level.ToString());

			// The overlay set here can be overwritten below, because the boss-info checks set the
			// final hbst_bg state.
			if ( i == _current_boss )
			{
				mygui_ext.SetActive(go, "hbst_bg", true);

				List<EquipItem> data = new List<EquipItem>();
				// Rewards are stored as flat id/count pairs, so [1001, 5, 2002, 1] yields two
				// items: 1001 x5 and 2002 x1.
				for ( int j = 0 ; j < boss.preview_rewards.Length ; j += 2)
				{
					EquipItem ei = new EquipItem();
					ei.equip_id 	= boss.preview_rewards[j];
					ei.stack_num 	= boss.preview_rewards[j+1];
					data.Add(ei);
				}
				
				_list.UpdateItems(data, OnInitItem);
			}
			else
			{
				mygui_ext.SetActive(go, "hbst_bg", false);
			}

			// Without server boss info, every slot is drawn alive and ungrayed.
			if ( PluginMM.shengyuan.model._ui_boss_info == null )
			{
				mygui_ext.SetActive(go, "hbst_bg", false);
				UnityEngine.ugui_ext.SetGrayAll(go, false, true, false);
				continue;
			}

			try
			{
				PackShenyuan.one_boss_info info = PluginMM.shengyuan.model.GetUIBossInfo(_current_index, i);

				// A dead boss keeps its overlay, where the countdown text is written, and is
				// grayed.
				if ( info.is_dead )
				{
					mygui_ext.SetActive(go, "hbst_bg", true);
					UnityEngine.ugui_ext.SetGrayAll(go, true, true, false);
				}
				else
				{
					mygui_ext.SetActive(go, "hbst_bg", false);
					UnityEngine.ugui_ext.SetGrayAll(go, false, true, false);
				}
			}
			catch ( Exception e )
			{
				mygui_ext.SetActive(go, "hbst_bg", false);
				UnityEngine.ugui_ext.SetGrayAll(go, false, true, false);
				Log.LogError(e.Message);
			}
		}
	}

	IEnumerator _UpdateReliveTime()
	{
		while ( true )
		{
			if ( PluginMM.shengyuan.model._ui_boss_info != null )
			{
				for ( int i = 0 ; i < 6 ; ++i )
				{
					int sec =0;
					GameObject go = _gameobject_list[i];

					try
					{
						PackShenyuan.one_boss_info info = PluginMM.shengyuan.model.GetUIBossInfo(_current_index, i);
			
						// Remaining seconds are the relive timestamp minus server time. For
						// example, 1000 - 940 gives 60.
						if ( info.is_dead )
						{
							sec = info.timestamp - TimeUtils.GetServerTimeSec();
							if ( sec < 0)
							{
								sec = 0;
								info.is_dead = false;
								UpdateCurrentIndex();
							}
						}
						else
						{
							// Alive bosses have no countdown text to update.
							continue;
						}
			
						mygui_ext.SetText(go, "hbst_bg/game_02/PlayerNameText1", string.Format("{0}后复活", TimeUtils.Format_Time_By_Seconds(sec)));
					}
					catch ( Exception e )
					{
						Log.LogError(e.Message);
					}
				}
			}

			yield return 500;
		}
	}

	void OnInitItem( GameObject item, EquipItem info)
	{
		equip_ext.SetEquipBoxUI(item, info.equip_id, info.stack_num, 0, 2, true, false);
	}

	protected override void OnClick( string 	id)
	{
		if ( id == "EnterButton" )
		{
			PluginMM.team.EnterDirect(19, _sub_act_list[_current_index].id);
			return;
		}

		if ( id == "LeftButton" )
		{
			if ( _current_index < _sub_act_list.Count-1 )
			{
				_current_index ++;
				_current_boss = 0;
				UpdateCurrentIndex();
			}
			return;
		}

		if ( id == "RightButton" )
		{
			if ( _current_index > 0 )
			{
				_current_index --;
				_current_boss = 0;
				UpdateCurrentIndex();
			}
			return;
		}

		// Checked before the general grd_bg prefix branch so that this id opens the team list
		// rather than selecting a slot.
		if ( id == "grd_bg_2" )
		{
			PluginMM.team.ShowTeamList(19, _sub_act_list[_current_index].id);
			return;
		}

		if ( id.StartsWith("grd_bg") )
		{
			// The 11th character is read as a one-based digit, so '4' selects slot 3.
			char c = id[10];
			int i = ConvertUtils.ToInt(c.ToString()) - 1;

			// Reselecting the current boss skips the redraw.
			if ( i == _current_boss )
				return;

			_current_boss = i;
			UpdateBossSelect();
			return;
		}
	}
}
