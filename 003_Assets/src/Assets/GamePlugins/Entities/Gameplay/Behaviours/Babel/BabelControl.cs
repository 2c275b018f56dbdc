/*
 * Runs one Babel tower level as a scene behaviour. When the model reports entering a level, it
 * either shows a random question panel, which holds off the fight, or spawns a local monster
 * chosen by the player's profession and starts a 60-second countdown. The fight ends once per
 * visit: the main role dying or the countdown expiring reports a loss, and any other death that
 * leaves no enemy nearby reports a pass, all through model.PassLevel guarded by _has_finish. The
 * model's level-pass event then runs a coroutine that slows time, plays a win or fail effect and
 * shows the pass panel or a leave prompt.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using entity;

public class BabelControl : SceneBehavior
{
	public BabelModel model;
	#region  private member
	/// <summary>
	/// Static cache that only ever grows, shared by all instances through MAX_LEVEL.
	/// </summary>
	private static int _max_level;//最大层数
	private BabelMainPanel _main_panel;
	private BabelToplistPanel _top_list_panel;
	private BabelRewardPreviewPanel _reward_preview_panel;
	private BabelPassPanel _pass_panel;
	private TimeCountDownPanel _count_down_panel;
	private bool _in_behavior;
	private bool _can_action;
	private bool _has_count_down;
	private bool _has_finish;
	/// <summary>
	/// Rescans every entry on each read and keeps the largest id; if every id is 0 or the list is
	/// empty, it falls back to Count - 1, so an empty list yields -1.
	/// </summary>
	public static int MAX_LEVEL
	{
		get {
			foreach (var item in DB.BabelBaseList)
			{
				if (item.id > _max_level)
				{
					_max_level = item.id;
				}
			}

			var max_level = _max_level;
			if (_max_level == 0)
			{
				max_level = DB.BabelBaseList.Count - 1;
			}
			return max_level;
		}
	}
	#endregion
	#region Override logic
	public override void OnAppInit ()
	{		
		// Handlers subscribed here stay attached outside the scene, so the fight and death
		// handlers check _in_behavior before acting.
		PluginMM.scene.RegisterBehavior(21, this);
		model.EventCurrentLevelPass += HandleEventCurrentLevelPass;
		model.EventOnEnterBabel += HandleEventOnEnterBabel;
		PluginMM.scene.EnterSceneEvent += CheckReddot;
		PluginMM.fight.model.OnFightResult += HandleFightWithMainrole;
		PluginMM.obj.ObjAnimDeadEvent += HandleObjDie;
		model.EventSelfInfoUpdate += CheckReddot;
	}
	public override ReliveConf GetShowRelive ()
	{
		return null;		
	}
	public override MainUIMode GetMainUIMode()
	{
		return MainUIMode.FightScene;
	}
	public override MainButtonMode GetMainButtonMode ()
	{
		return MainButtonMode.Common | MainButtonMode.RoleInfo | MainButtonMode.FightBag | MainButtonMode.NPC;
	}	
	public override void EnterScene ()
	{
		VFWatcher.OnHit(this, "BabelControl.EnterScene");
		_in_behavior = true;
		_has_finish = false;
		_has_count_down = false;
		// Fixed locked-camera framing used for every Babel level.
		PluginMM.camera.LockView.angle_x = 19f;
		PluginMM.camera.LockView.angle_y = 46.3f;
		PluginMM.camera.LockView.offset_y = 2.96f;
		PluginMM.camera.LockView.distance = 18.19f;
	}

	public override void LeaveScene ()
	{
		_main_panel = null;
		_top_list_panel = null;
		_reward_preview_panel = null;
		_pass_panel = null;
		_in_behavior = false;
		_has_count_down = false;
	}

	public override bool CanAutoplayUseLianji()
	{
		return true;
	}
	public override void OnClickLeave()
	{
		CommonMessagePanel.ShowYesNo("", Lang.GetString("STR_BABEL_LEAVE"), delegate {
			PluginMM.scene.LeaveCurrentBehaviour();
		},null,"",0);
	}
	public override bool CanAction ()
	{
		return _can_action;
	}

	/// <summary>
	/// Runs on scene entry and on self-info updates; it adds or removes the daily-activity red dot.
	/// </summary>
	public void CheckReddot()
	{
		Action add_flag_func = delegate() {
			var flag_name = DailyWanfaUILogic.GetItemName(DailyActiveDef.BabelType);
			mygui2.UILogic.AddFlag(flag_name, mygui2.FlagType.RedDot, null, false, -17, -17);
		};
		Action remove_flag_func = delegate() {
			var flag_name = DailyWanfaUILogic.GetItemName(DailyActiveDef.BabelType);
			mygui2.UILogic.RemoveFlag(flag_name);
		};
		
		
		var remain_counter= PluginMM.counter.GetCounter(30);
		// With no counter 30, or with function 78 closed, the flag is left as it was.
		if (remain_counter == null)
		{
			return;
		}
		var func_open = PluginMM.func_open.IsFuncOpen(78);
		
		if (func_open)
		{
			// Remaining attempts are stored minus used, e.g. 3 stored and 1 used gives 2, so the
			// dot shows if no raid_info is set.
			var remain_times = remain_counter.now_storeup_count - remain_counter.count;
			var show = remain_times > 0 && model.SelfInfo != null && model.SelfInfo.raid_info == null;
			if (show)
			{
				add_flag_func();
			}
			else{
				remove_flag_func();
			}
		}

	}

	public override bool AutoTuoGuan ()
	{
		return _can_action;
	}
	#endregion

	#region Public Method
	public void ShowMainPanel()
	{
		ShowPanel<BabelMainPanel>(ref _main_panel);
	}
	public void ShowTopListPanel()
	{
		ShowPanel<BabelToplistPanel>(ref _top_list_panel);
	}
	public void ShowRewardPreviewPanel()
	{
		ShowPanel<BabelRewardPreviewPanel>(ref _reward_preview_panel);
	}
	private void ShowQiyuQuestionPanel(int question_id)
	{
		BabelQuestionPanel.ShowQuestionPanel(question_id);	
	}
	#endregion

	#region Private Methods
	private void HandleEventOnEnterBabel(int babel_id)
	{
		// When the reward is already fetched, no level is set up and StartPk(false) is called
		// instead.
		if (!model.SelfInfo.is_fetch_rewrad)
		{
			OnEnterScene(babel_id);
		}
		else
		{
			model.StartPk(false);
		}
	}
	private void OnEnterScene(int current_level)
	{
		_can_action = true;
		entity.BabelBase data = DB.BabelBaseMap[current_level];
		// question_ids is comma-separated; Random.Range with ints excludes the upper bound, so
		// each id is equally likely. An id that converts to 0 or less is ignored and the fight
		// starts at once.
		if (!string.IsNullOrEmpty(data.question_ids))
		{
			var quetion_ids = data.question_ids.Split(',');	
			
			if( quetion_ids.Length>0){
				var random_question_id = quetion_ids[UnityEngine.Random.Range(0, quetion_ids.Length)];	
				var question_id = ConvertUtils.ToInt(random_question_id);
				if(question_id>0)
				{	
					ShowQiyuQuestionPanel(question_id);
					_can_action = false;
				}
			}
		}
		// The enemy is spawned even while a question is shown; only the countdown waits, until
		// BeginFight is called.
		InitEnemy(current_level);
		if (_can_action)
		{
			BeginFight();
		}
	}
	private void HandleFightWithMainrole(ObjFightResult result)
	{
		if (_in_behavior)
		{
			// Only the first fight result of a visit starts the countdown; EnterScene and
			// LeaveScene reset the flag.
			if (!_has_count_down)
			{
				_has_count_down = true;
				if (_count_down_panel != null)
				{
					_count_down_panel.StartCount();
				}
			}
		}
	}
	public void BeginFight()
	{
		_can_action = true;
		PluginMM.mainRole.ResetAutoTuoGuan();
		// On expiry OnTimeEnd reports a loss unless the level has already finished.
		_count_down_panel = TimeCountDownPanel.ShowMMSS(null, 60, delegate() {
			OnTimeEnd();
		}, false);
	}

	public override bool OnPressBack()
	{
		OnClickLeave();
		return true;
	}
	private void InitEnemy(int current_level)
	{
		var zhenyin = PluginMM.mainRole.GetMainRole().Data.zhenyin;
		int monster_id = 0;
		entity.BabelBase data = DB.BabelBaseMap[current_level];
		var prof = PluginMM.role.model.role.prof;
		// Professions 1, 2 and 3 pick their monster column; any other value looks up monster id 0.
		switch (prof)
		{
			case 1:monster_id = data.montser_id_xuezu;break;
			case 2:monster_id = data.montser_id_fashi;break;
			case 3:monster_id = data.montser_id_zhanshi;break;
			default:
			monster_id = 0;
			break;
		};

		entity.MonsterBase monster = DB.MonsterBaseMap[monster_id];
		var pos = PluginMM.mainRole.GetMainRolePos();
		// The monster always stands at (50, 23), turned toward the main role, with a faction value
		// 100 above the main role's.
		var pos2d = new Vector2((float)50, (float)23);
		var face_to_degree = MathUtils.XZ2Degree(pos.x - pos2d.x, pos.z - pos2d.y);
		PluginMM.obj.model.AddLocalMonster(pos2d.x, pos2d.y, 0, monster, null, (int)face_to_degree, 0, zhenyin + 100);
	}

	private void HandleObjDie(DieEventParam param)
	{
		// _has_finish, shared with OnTimeEnd, makes PassLevel run at most once per visit.
		if (_in_behavior && _has_finish == false)
		{
			if (param.dead_obj != null && param.dead_obj.IsMainRole)
			{
				model.PassLevel(false);
				_has_finish = true;
			}
			else
			{
				// Any other death counts as a pass only when no enemy remains within 1000 units.
				var enemy = PluginMM.obj.FindNearestEnemy(PluginMM.mainRole.GetMainRole(), 1000f, false);
				if (enemy == null)
				{
					model.PassLevel(true);
					_has_finish = true;
				}
			}
		}
	}
	private void OnTimeEnd()
	{
		if (_has_finish == false)
		{
			_has_finish = true;
			model.PassLevel(false);
		}
	}

	private void HandleEventCurrentLevelPass(PackBabel.M2C_BABEL_FINISH result)
	{
		SceneTask.Run(_EndGame(result));
	}
	
	IEnumerator _EndGame (PackBabel.M2C_BABEL_FINISH result)
	{
		Action pop = delegate {
			TimeUtils.ResumeTimeScale();
		};
		// Registers a time-scale restore to run if the task is left before it finishes.
		Task.SetLeave(pop);
		TimeUtils.SetTimeScale(0.5f);

		SimpleEffect au = null;
		if (!result.is_win)
		{
			au = PluginMM.mainui.PlayEffect (ResPathDefine.eft_fail, 0);
			SoundManager.PlayUISound (50015);
		}
		else
		{
			au = PluginMM.mainui.PlayEffect(ResPathDefine.eft_wintitle, 0);
			SoundManager.PlayUISound(50014);
		}

		// Waits at half speed so the effect plays before the result panel.
		yield return 1000;

		TimeUtils.ResumeTimeScale ();
		au.StopNow ();
		if (result.is_win)
		{
			if (_pass_panel == null)
			{
				_pass_panel = new BabelPassPanel();
			}
			_pass_panel.result = result;
			_pass_panel.Show ();
		}
		else
		{
			string title = Lang.GetString("STR_BABEL_FAIL_TITLE");
			bool is_auto = false;
			string infoText = Lang.GetString("STR_BABEL_FAIL_INFO",model.SelfInfo.now_babel_id);
			string btnText =  Lang.GetString("STR_BABEL_FAIL_BACK");
			Action confirmHandler = delegate {
				PluginMM.scene.LeaveCurrentBehaviour();
			};
			// The fail prompt's button leaves the behaviour; 5 is passed as the panel's last
			// argument.
			BehaviorConfirmPanel.Show(title, is_auto, infoText, btnText, confirmHandler, 5);
		}

	}
	#endregion
	
}
