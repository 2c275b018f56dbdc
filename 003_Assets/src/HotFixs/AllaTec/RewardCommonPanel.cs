/*
 * Shows a reward notice from the reward model's current entry: a dated title line, either a rank
 * line or a filled-in description, a sorted list of equipment items, an optional win or loss image
 * and a share button. OnInit subscribes to the model's change event and OnTerm removes it, so a
 * refresh can only arrive between those two calls. Each refresh, whether from OnShow or from the
 * event while visible, rebuilds the whole view in UpdateUI. Clicks either claim the reward through
 * the model, post share text to world chat, open another panel or close.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using entity;
using mygui2;


/// <summary>
/// <see cref="PackReward.Reward"/>
/// </summary>
class RewardCommonPanel : MyPanel2
{
	private RewardControl _reward_ctrl;
	private RewardModel _model;
	private List _item_list; //PackReward.RewardEquipItem 列表
	private GameObject _rank_text;
	private GameObject _intro;
	private GameObject _win_pic;
	private Button _btn_fenxiang;
	SimpleEffect _tongxingzheng_effect;
	
	/// <summary>
	/// Caches child objects by path and subscribes to the model; it dereferences _reward_ctrl, so
	/// that field must be set before init runs.
	/// </summary>
	protected override void OnInit()
	{
		_model = _reward_ctrl.model;
		_model.EventOnRewardChange += HandleEventOnGetReward;
		
		_rank_text = FindChild("Group_junxu/Text_rank");
		_intro = FindChild("Group_junxu/Text_reward_xinxi");
		_win_pic = FindChild("Group_junxu/image_victory");
		
		_item_list = FindChild<List>("Group_junxu/lst_reward");
		
		_btn_fenxiang = FindChild<Button>("Group_junxu/Btn_share");
	}
	
	/// <summary>
	/// Ignores changes while hidden, since OnShow rebuilds anyway; a null current reward means
	/// nothing is left to show, so the panel closes itself.
	/// </summary>
	private void HandleEventOnGetReward()
	{
		if (Visible)
		{
			if (_model.CurrentReward == null)
			{
				Hide();
			}
			else
			{
				UpdateUI();
			}
		}
	}
	
	protected override void OnTerm()
	{
		_model.EventOnRewardChange -= HandleEventOnGetReward;
	}
	
	protected override void OnShow()
	{
		UpdateUI();
	}
	
	/// <summary>
	/// Stops the looping pass effect so it does not outlive the panel; UpdateUI does the same
	/// before it may start a new one.
	/// </summary>
	protected override void OnHide()
	{
		// 检查弹出评分的条件
		PluginMM.rating.CheckRateEvent(new int[] { 3, 14 });
		
		if (_tongxingzheng_effect != null)
		{
			_tongxingzheng_effect.StopNow();
			_tongxingzheng_effect = null;
		}
	}
	
	
	/// <summary>
	/// Rebuilds every widget from the model's current reward; a null reward leaves the previous
	/// content as it is. Any effect left from an earlier call is stopped first, because the effect
	/// is played with float.MaxValue as its duration.
	/// </summary>
	private void UpdateUI()
	{
		const string text_time_path = "Group_junxu/Text_time";
		const string title_path = "Group_junxu/Text_title";
		const string fightpass_hint_path = "Group_junxu/Image_lv";
		const string rank_group_path = "Group_junxu/Image_rank";
		
		if (_tongxingzheng_effect != null)
		{
			_tongxingzheng_effect.StopNow();
			_tongxingzheng_effect = null;
		}
		
		PackReward.Reward reward_data = _model.CurrentReward;
		if (reward_data == null)
		{
			return;
		}
		
		bool reward_change = false;
		uint? data;
		PackReward.RewardContent reward_detail;
		
		//是否有分享战绩
		data = reward_data.share_id;
		// A share id of null or 0 means nothing can be shared, so the button is grayed out and
		// made non-clickable; the Btn_share click handler checks the same condition.
		if (data != null && data.Value != 0)
		{
			_btn_fenxiang.interactable = true;
			ugui_ext.SetGrayAll(_btn_fenxiang.gameObject, false, true, false);
		}
		else
		{
			_btn_fenxiang.interactable = false;
			ugui_ext.SetGrayAll(_btn_fenxiang.gameObject, true, true, false);
		}
		
		DateTime data_time = TimeUtils.GetTimeFromStamp((long)reward_data.timestamp);
		// For module 18 the title is shown only when the reward's date falls on today's calendar
		// day; for example, a stamp dated the 3rd seen on the 4th hides it. Every other module
		// always hides the title.
		if (reward_data.module_id == 18)
		{
			DateTime last_data_time = System.DateTime.Now;
			if (data_time.Day == last_data_time.Day &&
				data_time.Month == last_data_time.Month &&
				data_time.Year == last_data_time.Year)
			{
				reward_change = true;
			}
		}
		
		SetActive(title_path, reward_change);
		
		// 通行证
		bool isFightPassReward  = 
			PluginMM.fightpass.model.isFightPassReward((int)reward_data.module_id);
		SetActive(fightpass_hint_path, isFightPassReward);
		if (isFightPassReward)
		{
			_tongxingzheng_effect = PlayEffect("fx_tongxingzheng", FindChild(fightpass_hint_path), Vector2.zero, float.MaxValue, -5);
		}
		
		// The six income values are the format arguments for the title message; a null income
		// block gives an empty argument list.
		ArrayList title_param = new ArrayList();
		if (reward_data.incomes != null)
		{
			title_param.Add(reward_data.incomes.var1);
			title_param.Add(reward_data.incomes.var2);
			title_param.Add(reward_data.incomes.var3);
			title_param.Add(reward_data.incomes.var4);
			title_param.Add(reward_data.incomes.var5);
			title_param.Add(reward_data.incomes.var6);
		}
		string info_string = PluginMM.serverMsgControl.model.GetErrorMsg((int)reward_data.title_id, title_param);
		
		SetText(text_time_path, string.Format(Lang.GetString("common_need_intro:fmt_time"), info_string, data_time.Month, data_time.Day, data_time.Year));
		
		reward_detail = reward_data.incomes;
		
		// Entries that carry a rank show only the rank group and hide the description text; all
		// others show the description built from intro_id and GetRewardDesc.
		if (reward_detail != null && reward_detail.rank != null) //是否存在排名信息
		{
			_intro.SetActive(false);
			SetActive(rank_group_path, true);
			mygui_ext.SetText(_rank_text, Lang.GetString("common_need_intro:fmt_ranl_id", reward_detail.rank.Value.ToString()));
		}
		else
		{
			ArrayList intro_param = new ArrayList();
			if (reward_detail != null)
			{
				intro_param.Add(reward_detail.var1);
				intro_param.Add(reward_detail.var2);
				intro_param.Add(reward_detail.var3);
				intro_param.Add(reward_detail.var4);
				intro_param.Add(reward_detail.var5);
				intro_param.Add(reward_detail.var6);
			}
			
			string str_intro = PluginMM.serverMsgControl.model.GetErrorMsg((int)reward_data.intro_id, intro_param);
			str_intro = GetRewardDesc(reward_detail, str_intro);
			
			_intro.SetActive(true);
			mygui_ext.SetText(_intro, str_intro);
			SetActive(rank_group_path, false);
		}
		
		List<PackReward.RewardEquipItem> equip_list = null;
		
		// This takes a reference to the model's equips list, so the sort below reorders that same
		// list. The share text built later from it therefore lists equipment in sorted order.
		if (reward_detail == null || reward_detail.equips == null)
		{
			equip_list = new List<PackReward.RewardEquipItem>();
		}
		else
		{
			equip_list = reward_detail.equips;
		}
		
		// Module 54 uses the ordering that puts certain items first; every other module uses plain
		// quality order.
		if (reward_data.module_id == 54)
		{
			equip_list.Sort(QualitySortSubline);
		}
		else
		{
			equip_list.Sort(QualitySort);
		}
		_item_list.UpdateItems(equip_list, OnInitReward, 0);
		
		// Null win_type hides the image. A value of 1 picks "fight_win" and any other value picks
		// "fight_win_1", and then the pop-in animation is started.
		data = reward_detail != null ? reward_detail.win_type : null;
		if (data != null)
		{
			_win_pic.SetActive(true);
			if (reward_detail.win_type.Value == 1) //胜利或者失败
			{
				mygui_ext.SetSprite(_win_pic, "fight_win");
			}
			else
			{
				mygui_ext.SetSprite(_win_pic, "fight_win_1");
			}
			
			StartTask("OnInitWinPic", _WinPicEffect());
		}
		else
		{
			_win_pic.SetActive(false);
		}
	}
	
	///< 根据装备等阶进行排序 逆序
	public static int QualitySort(object a, object b)
	{
		EquipBase pos1 = DB.EquipBaseMap[(int)((PackReward.RewardEquipItem)a).equip_id];
		EquipBase pos2 = DB.EquipBaseMap[(int)((PackReward.RewardEquipItem)b).equip_id];
		int ret = pos2.quality - pos1.quality;
		return ret;
	}
	/// <summary>
	/// Items for which IsEMengSublineFirstEquip is true come before all others, and inside each
	/// group items sort by quality from high to low; equal pairs return 0, so List.Sort may leave
	/// them in any order.
	/// </summary>
	public static int QualitySortSubline(object a, object b)
	{
		EquipBase pos1 = DB.EquipBaseMap[(int)((PackReward.RewardEquipItem)a).equip_id];
		EquipBase pos2 = DB.EquipBaseMap[(int)((PackReward.RewardEquipItem)b).equip_id];
		int ret = 0;
		bool isFirstA = EquipUtils.IsEMengSublineFirstEquip(pos1.id);
		bool  isFirstB = EquipUtils.IsEMengSublineFirstEquip(pos2.id);
		
		if (isFirstA && !isFirstB)
		{
			//a优先b展示
			ret = -1;
		}
		else if (!isFirstA && isFirstB)
		{
			ret = 1;
		}
		else if (pos1.quality < pos2.quality)
		{
			ret = 1;
		}
		else if (pos1.quality > pos2.quality)
		{
			ret = -1;
		}
		else
		{
			//同等阶
			ret = 0;
		}
		
		return ret;
	}
	
	///< 胜利图片动画
	private IEnumerator _WinPicEffect()
	{
		yield return Task.Call(TweenUtils.ScaleAndMoveby(_win_pic.transform as RectTransform, Vector2.zero, new Vector2(2, 2), 0.5f, true, easing.Bounce.easeOut));
	}
	
	/// <summary>
	/// Fills placeholders in a server message. "{(param_n+3)}" becomes the list of equipment names
	/// with their counts, joined by "、" with none after the last. "{(param_3)}" and "{(param_4)}"
	/// become rank and score, which are empty text when null. "{(param_n)}" and "{(param_n+1)}"
	/// become the two color-equip titles, but only when those values are present. A null
	/// reward_detail returns the string unchanged.
	/// </summary>
	private string GetRewardDesc(PackReward.RewardContent reward_detail, string str)
	{
		if (reward_detail != null)
		{
			if (reward_detail.equips != null && reward_detail.equips.Count > 0)
			{
				int i;
				string data_str = "";
				//装备信息
				for (i = 0; i < reward_detail.equips.Count; i++)
				{
					PackReward.RewardEquipItem pack_equip = reward_detail.equips[i];
					data_str += string.Format(Lang.GetString("EQUIP_FORMAT"), DB.EquipBaseMap[(int)pack_equip.equip_id].title, pack_equip.num);
					if (i != reward_detail.equips.Count - 1)
					{
						data_str += "、";
					}
				}
				str = str.Replace("{(param_n+3)}", data_str);
			}
			
			str = str.Replace("{(param_3)}", reward_detail.rank.ToString());
			str = str.Replace("{(param_4)}", reward_detail.score.ToString());
			
			uint? data;
			data = reward_detail.color_equip1;
			if (data != null)
			{
				str = str.Replace("{(param_n)}", EquipUtils.GetColorEquipTitle((int)data.Value));
			}
			
			data = reward_detail.color_equip2;
			if (data != null)
			{
				str = str.Replace("{(param_n+1)}", EquipUtils.GetColorEquipTitle((int)data.Value));
			}
		}
		return str;
	}
	
	private void OnInitReward(GameObject item, PackReward.RewardEquipItem equip_info)
	{
		uint cfg_id = equip_info.equip_id;
		equip_ext.SetEquipItemUI(item, (int)cfg_id, (int)equip_info.num,true);
	}
	
	protected override void OnClick(string id)
	{
		ArrayList intro_param;
		switch (id)
		{
			case "Group_junxu/Image_lv":
				PluginMM.voucher.ShowPanel("victory_share");
				break;
			// Claims the current reward with false as the second argument; the title-click path
			// passes true instead, through OnShareConfirm.
			case "Group_junxu/Btn_receive":
				if (_model.CurrentReward != null)
				{
					SoundManager.PlayUISound(50024, false, false);
					_model.FetchCommonReward(_model.CurrentReward.id, false);
				}
				break;
			// Asks for confirmation in a yes/no box before claiming with the share flag set.
			case "Group_junxu/Text_title":
				if (_model.CurrentReward != null)
				{
					string msg = "";
					
					msg = Lang.GetString("share_reward_id");
					
					CommonMessagePanel.ShowYesNo("", msg, OnShareConfirm, null, "", 0);
				}
				break;
			case "Group_junxu/Btn_close":
				Hide();
				break;
			case "Group_junxu/Btn_share":
			{
				if (_model.CurrentReward == null)
				{
					break;
				}
				PackReward.Reward reward_data = _model.CurrentReward;
				uint? data = reward_data.share_id;
				if (data != null && data.Value != 0)
				{
					// Reads incomes without a null check; it builds the same six arguments as
					// UpdateUI but formats them with share_id as the message id.
					intro_param = new ArrayList();
					intro_param.Add(_model.CurrentReward.incomes.var1);
					intro_param.Add(_model.CurrentReward.incomes.var2);
					intro_param.Add(_model.CurrentReward.incomes.var3);
					intro_param.Add(_model.CurrentReward.incomes.var4);
					intro_param.Add(_model.CurrentReward.incomes.var5);
					intro_param.Add(_model.CurrentReward.incomes.var6);
					
					string info_string = "";
					
					info_string = PluginMM.serverMsgControl.model.GetErrorMsg((int)reward_data.share_id.Value, intro_param);
					
					info_string = GetRewardDesc(_model.CurrentReward.incomes, info_string);
					
					PluginMM.chat_sys.model.SendWorldMsg(info_string);
				}
				break;
			}
			default:
				break;
		}
	}
	
	/// <summary>
	/// Reads CurrentReward when the dialog is confirmed, not when it opened, so the reward claimed
	/// is whichever one is current at that moment.
	/// </summary>
	private void OnShareConfirm()
	{
		_model.FetchCommonReward(_model.CurrentReward.id, true);
	}
}
