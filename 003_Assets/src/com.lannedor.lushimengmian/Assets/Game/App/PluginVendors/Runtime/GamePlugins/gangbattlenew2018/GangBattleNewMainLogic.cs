/*
 * Drives the gang battle main panel. When shown, it asks the model for rank info if
 * IsFuncOpen(317) holds and redraws at once; every OnBattleInfoUpdate event from the model redraws
 * again while the panel is visible. UpdateUI is the single redraw entry: it hides every child when
 * battle_info is null, and otherwise refreshes the background, the title and countdown, the member
 * slots, the rank texts, the sign-up state and the right-hand buttons in turn. OnClick routes
 * button ids to the controller's sub-panels or to model requests such as entering or signing up.
 * Two countdown texts are driven by SetDynText callbacks, and the sign-up one triggers a
 * rate-limited rebuild of the sign-up section once its deadline passes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using PackGangBattleNew;

//=========================================================================
// <Summary>
// 帮派对战2018主界面逻辑 - 新UI
// </Summary>
//=========================================================================

public class GangBattleNewMainLogic : UILogic
{
	/// <summary>
	/// Controller whose model supplies battle_info, battle_config and the phase checks used
	/// throughout this panel.
	/// </summary>
	private GangBattleNewControl _battle_new_ctrl = null;
	// 按超时时间检查服务器数据
	private int _last_timeout_expire_sec = 0;

	#region 重写UILogic内函数

	//-----------------------------------------------------------------
	protected override void OnInit()
	{
		// Paired with the removal in OnTerm, so the model stops calling UpdateUI once the panel is
		// terminated.
		_battle_new_ctrl.model.OnBattleInfoUpdate += UpdateUI;
	}

	protected override void OnTerm()
	{
		_battle_new_ctrl.model.OnBattleInfoUpdate -= UpdateUI;
	}

	//--------------------------------------------------------------------
	protected override void OnShow()
	{
		// 如果帮战功能已开启
		if (PluginMM.func_open.IsFuncOpen(317))
		{
			// 发送请求战斗信息
			PluginMM.gangbattlenew.model.SendGetBattleRankInfo();
		}

		// 更新UI
		UpdateUI();
	}

	#endregion

	//--------------------------------------------------------------------
	protected override void OnClick(string id)
	{
		// 判断战斗是否全员参与
		bool _is_en_join_pk = _battle_new_ctrl.model.IsEnBaomingPKBattle();

		// _is_en_join_pk is read before the switch because the btn_vs_info case picks its starting
		// tab from it.
		switch (id)
		{
			case "panel_routine_main":
				PluginMM.gangbattlenew.ShowRandScenePanel();
				break;
			case "btn_reward_help":
				_battle_new_ctrl.ShowBattleNewRewardPanel(GangBattleNewRewardPanel.TAB_REWARD_HELP);
				break;
			case "btn_back_toplist":
				PluginMM.toplist.ShowMainPanel(ToplistMainPanel.TAB_NAME_JUNTUAN, "");
				break;
			case "btn_routine_log":
				_battle_new_ctrl.ShowBattleNewLogPanel();
				break;
			case "btn_vs_info":
				{
					_battle_new_ctrl.ShowBattleNewVSPanel(_is_en_join_pk ? "tab_pk" : "tab_huilie");

					// 清除查看PK情况红点
					string _flag_name = "panel.gangbattle.btn_vs_info";
					// Opening the VS info clears its red dot: the server time is saved as the read
					// time, the flag is removed, and the controller updates the gang battle red
					// flag. UpdateRightBtnsUI re-adds the dot on any later redraw where
					// IsHasVSInfoRedFlag reports one.
					if (HasFlag(_flag_name))
					{
						MyPlayerPrefs.SetString("gangbattlenew_vs_info_read_time", TimeUtils.GetServerTimeSec().ToString());
						RemoveFlag(_flag_name);
						_battle_new_ctrl.AddDelGangBattleRedFlag();
					}
					break;
				}
			case "btn_reward_now":
				_battle_new_ctrl.ShowBattleNewRewardPanel(GangBattleNewRewardPanel.TAB_REWARD_NOW);
				break;
			case "btn_pk_area":
				// During fighting, a player in a team is only asked to leave the team and does not
				// enter here; a player without a team sees the bless panel, whose callback sends
				// the enter request.
				if (_battle_new_ctrl.model.IsInFighting())
				{
					if (PluginMM.team.IsTeam)
					{
						string _desc = Lang.GetString("gangbattlenew_leave_team_tips");
						CommonMessagePanel.ShowYesNo("", _desc, () => { PluginMM.team.LeaveTeam(false); });
					}
					else
					{
						WanfaMainControl _wf = PluginMM.wanfa;
						int _id = WanFaBlessDef.GangBattle;
						_wf.ShowBlessPanel(_id, () => { _battle_new_ctrl.model.SendEnter(); });
					}
				}
				else if (_battle_new_ctrl.model.IsInBaoming())
				{
					gang_battle_info _gbi = _battle_new_ctrl.model.battle_info;
					string _enter_time_desc = TimeUtils.Format_DateTime_ServerSec((int)_gbi.prepare_time);
					// The tip depends on the count: with need_num 10 and baoming_num 7 the need
					// tip shows 10 and the prepare_time text, while once baoming_num reaches
					// need_num the ready tip shows. Confirming the message sends the sign-in
					// request.
					string _tips = (_gbi.need_num > _gbi.baoming_num) ? Lang.GetString("gangbattlenew_signin_need_tips", _gbi.need_num, _enter_time_desc) : Lang.GetString("gangbattlenew_signin_ready_tips", _enter_time_desc);

					CommonMessagePanel.ShowOk("", _tips, () => { _battle_new_ctrl.model.SendSignIn(); });
				}
				break;
		}
	}

	//-----------------------------------------------------------------
	private void UpdateUI()
	{
		// Skipped while hidden; OnShow calls this again, so any update missed while hidden is
		// drawn on show.
		if (!Visible)
			return;

		// With no battle_info every child is hidden and the method returns, so none of the Update
		// methods below runs with a null battle_info.
		if (_battle_new_ctrl.model.battle_info == null)
		{
			mygui_ext.SetChildsActive(gameObject, false);
			return;
		}

		// 开启子UI面板
		mygui_ext.SetChildsActive(gameObject, true);

		// 判断战斗是否全员参与
		bool _is_en_join_pk = _battle_new_ctrl.model.IsEnBaomingPKBattle();

		// 更新各子UI
		// 更新背景UI
		UpdateBattleBGUI(_is_en_join_pk);
		// 更新战斗Base信息UI
		UpdateBattleBaseUI(_is_en_join_pk);
		// 更新参战帮会信息
		UpdateBattleTopMemebersUI();
		// 更新排名信息
		UpdateBattleRankInfoUI();
		// 更新战斗报名相关信息
		UpdateBattleBaoMingUI();
		// 更新右侧按钮列表
		UpdateRightBtnsUI();
	}

	//--------------------------------------------------------------------
	private void UpdateBattleBGUI(bool is_en_join_pk)
	{
		GameObject _bg = FindChild("BACK_IMAGE");
		// Full-PK mode uses the second background image.
		string _path = is_en_join_pk ? "MGTZXJ_Back2" : "MGTZXJ_Back";
		mygui_ext.SetRawImage(_bg, _path);
	}

	//--------------------------------------------------------------------
	private void UpdateBattleBaseUI(bool is_en_join_pk)
	{
		GameObject _main_page = FindChild("panel_routine_main");

		//------------------------------------------
		// 如果帮战功能未开启
		if (!PluginMM.func_open.IsFuncOpen(317))
		{
			_main_page.SetActive(false);
		}
		else
		{
			// 获取随机场景信息
			GangBattleRandScene _scene = PluginMM.gangbattlenew.GetRandSceneInfo();
			// A null scene hides the main page, just as a closed feature does.
			if (_scene != null)
			{
				// 设置场景图
				mygui_ext.SetSprite(_main_page, "MGTZXJ_image" + _scene.scene_id);
				// 设置场景名
				mygui_ext.SetText(mygui_ext.FindChild(_main_page, "scene_frame/txt_scene_name"), _scene.title);
				// 开启主页面
				_main_page.SetActive(true);
			}
			else
			{
				_main_page.SetActive(false);
			}
		}

		GameObject _top_page = FindChild("top_gang");
		GameObject _battle_title = mygui_ext.FindChild(_top_page, "battle_title");
		GameObject _timeout_text = mygui_ext.FindChild(_top_page, "text_timeout");

		// 更新标题背景
		mygui_ext.SetSprite(mygui_ext.FindChild(_battle_title, "icon_type_bg"), "zbList_-_bin");
		// 更新战斗标题
		mygui_ext.SetText(_battle_title, Lang.GetString(is_en_join_pk ? "gangbattlenew_title_pk" : "gangbattlenew_title_normal"));

		// 全员PK或未到显示时间时，隐藏开战倒计时
		bool _hide_timeout = is_en_join_pk || TimeUtils.GetServerTimeSec() < _battle_new_ctrl.model.battle_config.pk_show_time;
		// The countdown is hidden in full-PK mode or before pk_show_time; returning here skips
		// building its text, which is the last step of this method.
		if (_hide_timeout)
		{
			_timeout_text.SetActive(false);
			return;
		}

		_timeout_text.SetActive(true);

		// 更新时间倒计
		string _tips = Lang.GetString("gangbattlenew_pk_open_tips") + "/n/n";

		_tips += Lang.GetString("gangbattlenew_pk_need_score", _battle_new_ctrl.model.battle_config.pk_need_socre) + "/n";

		// GetUpBattleText is handed to SetDynText as the producer of the shown string, with the
		// tips built above as its data.
		mygui_ext.SetDynText(_timeout_text.GetComponent<Text>(), GetUpBattleText, _tips, 0.6f);
	}

	//--------------------------------------------------------------------
	private static string GetUpBattleText(object text, object data)
	{
		// data is the tips string from UpdateBattleBaseUI, used as a format string whose first
		// placeholder receives the countdown.
		string _old_str = Convert.ToString(data);

		int _timeout = (int)PluginMM.gangbattlenew.model.battle_config.pk_open_time - TimeUtils.GetServerTimeSec();
		// At or past pk_open_time the placeholder is filled with an empty string.
		if (_timeout <= 0)
			return string.Format(_old_str, "");

		// Example: 90061 seconds left gives 1 day plus 3661 seconds passed to
		// Format_Time_By_Seconds; exactly 86400 seconds goes to the else branch and is formatted
		// whole.
		string _str;
		// 超过一天，转化为天和秒
		if (_timeout > 86400)
			_str = (_timeout / 86400) + "天" + TimeUtils.Format_Time_By_Seconds(_timeout % 86400, true);
		else
			_str = TimeUtils.Format_Time_By_Seconds(_timeout, true);

		// If formatting yields nothing, the format string is returned without substitution.
		if (string.IsNullOrEmpty(_str))
			return _old_str;

		string _new_str = string.Format(_old_str, "开战倒计时：" + _str);
		return _new_str;
	}

	//-----------------------------------------------------------------
	private void UpdateBattleTopMemebersUI()
	{
		gang_battle_info _gbi = _battle_new_ctrl.model.battle_info;
		GameObject _members_grid = FindChild("grid_top_members");

		// 更新帮会成员列表
		List<toplist_gang_member> _members = _gbi.members;
		// A null list becomes empty, so all six slots take the empty branch. The sort that follows
		// reorders the model's own list in place by ascending order_by.
		if (_members == null)
			_members = new List<toplist_gang_member>();

		// 排序
		_members.Sort((a, b) => a.order_by - b.order_by);

		// There are six slots, ganger1 to ganger6. Members past the sixth are not shown, and slots
		// without a member get the empty-member text with the head icon hidden.
		for (int i = 1; i <= 6; ++i)
		{
			GameObject _mem = mygui_ext.FindChild(_members_grid, "ganger" + i);
			if (i <= _members.Count)
			{
				toplist_gang_member _tm = _members[i - 1];
				mygui_ext.SetActive(_mem, "Mask/HeadIconNew", true);

				// A missing head_id is passed as 0 to GetHeadPath together with profession and
				// gender.
				int _head_id = _tm.head_id.HasValue ? _tm.head_id.Value : 0;
				int _gender = _tm.gender;
				int _prof = _tm.prof;
				mygui_ext.SetRawImage(mygui_ext.FindChild(_mem, "Mask/HeadIconNew"), PluginMM.role.model.GetHeadPath(_head_id, _prof, _gender));
				mygui_ext.SetText(_mem, "antisAtlas/*text_nick", _tm.nick);
			}
			else
			{
				mygui_ext.SetActive(_mem, "Mask/HeadIconNew", false);
				mygui_ext.SetText(_mem, "antisAtlas/*text_nick", Lang.GetString("gangbattlenew_member_empty"));
			}
		}
	}

	//-----------------------------------------------------------------
	private void UpdateBattleRankInfoUI()
	{
		GameObject _rank_info_page = FindChild("top_battle_info");

		gang_battle_info _gbi = _battle_new_ctrl.model.battle_info;

		mygui_ext.SetText(mygui_ext.FindChild(_rank_info_page, "vourch_grade/Text"), Lang.GetString("gangbattlenew_score") + ":" + _gbi.score);
		// A rank of -1 is shown as the no-rank text instead of a number; the PK rank below follows
		// the same rule.
		mygui_ext.SetText(mygui_ext.FindChild(_rank_info_page, "ranking/Text"), Lang.GetString("gangbattlenew_game_rank") + ":" + (_gbi.game_rank == -1 ? Lang.GetString("gangbattlenew_no_rank") : _gbi.game_rank.ToString()));
		mygui_ext.SetText(mygui_ext.FindChild(_rank_info_page, "msg_area/Text"), Lang.GetString("gangbattlenew_pk_rank") + ":" + (_gbi.pk_rank == -1 ? Lang.GetString("gangbattlenew_no_rank") : _gbi.pk_rank.ToString()));
	}

	//-----------------------------------------------------------------
	private void UpdateBattleBaoMingUI()
	{
		gang_battle_info _gbi = _battle_new_ctrl.model.battle_info;
		GameObject _top_page = FindChild("top_battle_status");
		GameObject _baoming_number = mygui_ext.FindChild(_top_page, "panel_baoming/number");
		GameObject _left_shenqing = FindChild("left_shenqing");
		GameObject _left_shenqing_timecount = mygui_ext.FindChild(_left_shenqing, "timecount");
		GameObject _baoming_btn_obj = mygui_ext.FindChild(_left_shenqing, "btn_pk_area");
		Button _btn = _baoming_btn_obj.GetComponent<Button>();

		// Sign-up red dot, added or removed at the end of this method according to _show_flag.
		const string _bau_flag_name = "flag.baoming";

		// 更新报名人数及进度
		mygui_ext.SetText(_baoming_number, Lang.GetString("gangbattlenew_baoming_num", _gbi.baoming_num, _gbi.need_num));

		GameObject _left_shenqing_panel = mygui_ext.FindChild(_top_page, "panel_baoming");
		ClipSlider _left_shenqing_Slider = mygui_ext.FindChild<ClipSlider>(_left_shenqing_panel, "Slider");
		mygui_ext.SetActive(_left_shenqing_panel, "entering", false);
		mygui_ext.SetActive(_left_shenqing_panel, "RM", false);
		// The slider shows the sign-up ratio: 3 signed up of 5 needed gives 0.6.
		_left_shenqing_Slider.Value = (float)_gbi.baoming_num / (float)_gbi.need_num;

		bool _show_flag = false;
		bool _is_in_baoming = _battle_new_ctrl.model.IsInBaoming();

		// 未报名且人数不足时，人数以提示颜色显示
		if (!_is_in_baoming && _gbi.baoming_num < _gbi.need_num)
		{
			mygui_ext.SetText(_baoming_number, HtmlUtils.SetColor(Lang.GetString("gangbattlenew_baoming_num_lack", _gbi.baoming_num, _gbi.need_num), TextStyleId.Red));
		}

		// There are three phase branches: fighting; neither matching nor waiting to fight (which
		// covers sign-up and the idle state); and matching or waiting.
		if (_battle_new_ctrl.model.IsInFighting())
		{
			// Entry is clickable only once enough members have signed up.
			_btn.interactable = _gbi.baoming_num >= _gbi.need_num;
			mygui_ext.SetText(_baoming_btn_obj, Lang.GetString("gangbattlenew_btn_normal"));
			_left_shenqing_timecount.SetActive(false);
		}
		else if (!_battle_new_ctrl.model.IsInPiPeing() && !_battle_new_ctrl.model.IsInWaitFighting())
		{
			if (!_is_in_baoming)
			{
				_btn.interactable = false;
				mygui_ext.SetText(_baoming_btn_obj, Lang.GetString("gangbattlenew_btn_normal"));
				_left_shenqing_timecount.SetActive(false);
			}
			else
			{
				_btn.interactable = true;
				mygui_ext.SetText(_baoming_btn_obj, Lang.GetString("gangbattlenew_btn_baoming"));
				_left_shenqing_timecount.SetActive(true);
				// Counts down to pipei_start through GetBaomingTimoutText.
				mygui_ext.SetDynText(_left_shenqing_timecount.GetComponent<Text>(), GetBaomingTimoutText, (int)_gbi.pipei_start, 0.6f);

				// The red dot shows only while sign-up is open, is_baoming is false and the count
				// is still below need_num.
				bool _is_baoming_max = _gbi.is_baoming || _gbi.baoming_num >= _gbi.need_num;
				_show_flag = !_is_baoming_max;
			}
		}
		else
		{
			// 在战斗匹配队列当中
			_btn.interactable = false;
			mygui_ext.SetText(_baoming_btn_obj, Lang.GetString("gangbattlenew_btn_normal"));

			// While matching or waiting, the countdown to prepare_time appears only if the count
			// has reached need_num.
			if (_gbi.baoming_num < _gbi.need_num)
			{
				_left_shenqing_timecount.SetActive(false);
			}
			else
			{
				_left_shenqing_timecount.SetActive(true);
				mygui_ext.SetDynText(_left_shenqing_timecount.GetComponent<Text>(), GetBaomingTimoutText, (int)_gbi.prepare_time, 0.6f);
			}
		}

		if (!_show_flag)
		{
			RemoveFlag(_bau_flag_name);
		}
		else
		{
			AddFlag(_bau_flag_name, FlagType.RedDot, null);
		}
	}

	//-----------------------------------------------------------------
	private void UpdateRightBtnsUI()
	{
		PackGangBattleNew.gang_battle_info _gbi = PluginMM.gangbattlenew.model.battle_info;

		GameObject _btns = FindChild("battle_routine_right");

		mygui_ext.FindChild(_btns, "btn_vs_info").SetActive(true);

		// 查看PK情况按钮红点更新
		if (_battle_new_ctrl.IsHasVSInfoRedFlag())
		{
			// Re-evaluated on every redraw from the controller's state, not from the click handler
			// alone.
			AddFlag("panel.gangbattle.btn_vs_info", FlagType.RedDot, null);
		}
		else
		{
			RemoveFlag("panel.gangbattle.btn_vs_info");
		}
	}

	//-----------------------------------------------------------------
	private string GetBaomingTimoutText(UnityEngine.UI.Text text, object data)
	{
		// data is a deadline in server seconds, either pipei_start or prepare_time, as bound in
		// UpdateBattleBaoMingUI.
		int _expire_sec = Convert.ToInt32(data);
		int _timeout = _expire_sec - TimeUtils.GetServerTimeSec();
		bool _time_out = _timeout <= 0;
		string _str = "报名截止："; //报名截至时间

		if (!_time_out)
		{
			_str += TimeUtils.Format_Time_By_Seconds(_timeout, true);
		}
		else
		{
			// Past the deadline the text is empty and a throttled rebuild of the sign-up section
			// runs. That rebuild can switch the section to the next phase's layout.
			OnBtnTimeoutExpire();
		}

		return (_time_out) ? "" : _str;
	}

	//-------------------------------------------------------------------
	private void OnBtnTimeoutExpire()
	{
		if (!Visible)
			return;

		// Throttle example: with _last_timeout_expire_sec at 1000, a call at 1059 returns and a
		// call at 1060 rebuilds. The stamp is written after the rebuild, so an expired countdown
		// does not rebuild the section on every callback.
		int _now = TimeUtils.GetServerTimeSec();
		// 避免连续更新
		if (_last_timeout_expire_sec + 60 > _now)
			return;

		UpdateBattleBaoMingUI();

		_last_timeout_expire_sec = _now;
	}
}
