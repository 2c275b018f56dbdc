/*
 * Runs the client side of a floor-based boss-room team mode. It registers itself as scene
 * behaviour 9 and team game 3, subscribes to the model's events, and answers them by showing,
 * updating or hiding panels or by offering to leave. The current floor (cur_lay) and
 * model.Info.status decide which panels appear; floor 7 is where the top list and the result panel
 * take over. Panel fields start null and are assigned only through ShowPanel, which takes them by
 * ref, so every hide first checks for null.
 */
using System;
using PackTianmo;
using UnityEngine;
using entity;

internal class BossHomeControl : SceneBehavior, ITeamGameInterface
{
	public BossHomeModel model;

	private BossHomePiPeiPanel _pipei_panel;

	private BossHomeTianshenPanel _tianshen_panel;

	private BossHomeScorePanel _score_panel;

	private BossHomeTopListPanel _top_list_panel;

	private BossHomeSimpleInfoPanel _simple_panel;

	private BossHomeResultPanel _result_panel;

	private bool _inbehavior;

	public override void OnAppInit()
	{
		PluginMM.scene.RegisterBehavior(9, this);
		PluginMM.team.RegisterGame(3u, this);
		// These subscriptions are made once at app init and stay in place across scene entries, so
		// each handler reads whatever model.Info holds at the time it runs.
		this.model.EventTianshenBegin += new Action(this.HandleEventTianshenBegin);
		this.model.EventTianshenEnd += new Action(this.HandleEventTianshenEnd);
		this.model.EventEnd += new Action(this.HandleEventEnd);
		this.model.EventTianshenUpdate += new Action(this.HandleEventTianshenUpdate);
		this.model.EventPassLevel += new Action<PKM2C_TIANMO_PASS_GATE>(this.HandleEventPassLevel);
		this.model.EventOnUpdateSelfInfo += new Action(this.HandleEventOnUpdateSelfInfo);
	}

	public override string GetObjCampTitle(ObjBehaviour obj)
	{
		return ObjUtils.GetHeadInfoGangTitle(obj.Data);
	}

	public override bool IsCanAutoPlay()
	{
		return !PluginMM.server_info.model.IsBossWarOpen();
	}

	public override MainUIMode GetMainUIMode()
	{
		VFWatcher.OnHit(this, "BossHome::GetMainUIMode");
		// Scene 51000 always uses the g3v3Scene layout; any other scene picks between Empire and
		// BESTTEAM depending on whether the boss war is open.
		if (PluginMM.scene.model.scene_id != 51000)
		{
			if (!PluginMM.server_info.model.IsBossWarOpen())
			{
				return MainUIMode.BESTTEAM;
			}
			return MainUIMode.Empire;
		}
		return MainUIMode.g3v3Scene;
	}

	public override void Update()
	{
	}

	public override MainButtonMode GetMainButtonMode()
	{
		VFWatcher.OnHit(this, "BossHome::GetMainButtonMode");
		if (PluginMM.scene.model.scene_id != 51000)
		{
			return MainButtonMode.Leave;
		}
		// MainButtonMode is combined as flags, so scene 51000 shows the rank list button as well
		// as Leave.
		return MainButtonMode.Leave | MainButtonMode.RankList;
	}

	public override ObjCampType GetCamp(ObjData self, ObjData target)
	{
		// Camp depends only on equal zhenyin values, so two objects that share the same default
		// value also count as friends.
		if (self.zhenyin == target.zhenyin)
		{
			return ObjCampType.Friend;
		}
		return ObjCampType.Enemy;
	}

	public override void EnterBehavior()
	{
		this._inbehavior = true;
		this.model.InitBossHome();
	}

	public override void LeaveBehavior()
	{
		this.model.Clear();
		this._inbehavior = false;
		this.model.ClearMaxLevel();
		// Dropping the panel references makes the next ShowPanel call on each field fill it again
		// on the next entry.
		this._simple_panel = null;
		this._result_panel = null;
		this._top_list_panel = null;
		this._score_panel = null;
		this._pipei_panel = null;
		this._tianshen_panel = null;
	}

	public override void OnRestart()
	{
		this.model.KillerInfo.Clear();
	}

	public override void EnterScene()
	{
		VFWatcher.OnHit(this, "BossHome::EnterScene");
		Log.LogInfo("enter_scene", new object[] { PluginMM.scene.model.scene_id });
		if (PluginMM.scene.model.scene_id == 51000)
		{
			PluginMM.autoPlay.StartScenePlay(0f);
		}
		if (PluginMM.server_info.model.IsBossWarOpen())
		{
			PluginMM.camera.LockView.angle_y = 0f;
		}
	}

	public override bool CanAutoplayUseLianji()
	{
		return true;
	}

	public override void LeaveScene()
	{
		// The matching panel may never have been created in this scene, so the field can still be
		// null.
		if (this._pipei_panel != null)
		{
			this._pipei_panel.Hide();
		}
		this.model.OnLeaveScene();
	}

	public override void OnClickLeave()
	{
		CommonMessagePanel.ShowYesNo("", Lang.GetString("Boss_Home::OnClickLeave"), delegate
		{
			PluginMM.scene.LeaveCurrentBehaviour();
		}, null, "", 0);
	}

	public override ReliveConf GetShowRelive()
	{
		ReliveConf result;
		// Once the current floor is passed, no relive prompt is shown, because null is returned
		// instead of the base configuration.
		if (!this.model.Info.cur_lay_passed)
		{
			result = base.GetShowRelive();
		}
		else
		{
			result = null;
		}
		return result;
	}

	private void HandleEventOnUpdateSelfInfo()
	{
		this.UpdatePiPeiPanel();
		this.UpdateScorePanel();
		this.UpdateToplistPanel();
		this.UpdateSimplePanle();
		bool visible;
		// Despite its name, visible means "may stay". On floor 7 or above, or with fewer than 10
		// teams in the room, nothing more happens. For example, cur_lay 3 with 12 teams gives
		// false, so a leave prompt with a 5 argument is shown.
		if (this.model.Info.cur_lay >= 7 || this.model.Info.boss_room_team_num < 10)
		{
			visible = true;
		}
		else
		{
			visible = false;
		}
		if (visible)
		{
			return;
		}
		BehaviorConfirmPanel.Show(Lang.GetString("Boss_Home::EventStart"), true, Lang.GetString("Boss_Home::UpdateInfoFormat"), Lang.GetString("Sys::Btn::OK"), delegate
		{
			PluginMM.scene.LeaveCurrentBehaviour();
		}, 5);
	}

	private void HandleEventPassLevel(PKM2C_TIANMO_PASS_GATE t1)
	{
		// Passing floor 6 while 10 or more teams remain ends the run for this player with a leave
		// prompt instead of a move to the next floor.
		if (this.model.Info.cur_lay == 6 && this.model.Info.boss_room_team_num >= 10)
		{
			BehaviorConfirmPanel.Show(Lang.GetString("Boss_Home::EventStart"), true, Lang.GetString("Boss_Home::UpdateInfoFormat"), Lang.GetString("Sys::Btn::OK"), delegate
			{
				PluginMM.scene.LeaveCurrentBehaviour();
			}, 5);
			return;
		}
		string alert_txt = "";
		// The losing team is told it failed and, once it confirms, is sent on through
		// EnterNextLevel(0) like the winner.
		if (t1.win_team_id != this.model.Info.team_id)
		{
			alert_txt = Lang.GetString("Boss_Home::PassLevelFail");
			BehaviorConfirmPanel.Show(Lang.GetString("Boss_Home::PassLevelTip"), true, alert_txt, Lang.GetString("Boss_Home::WaitReady"), delegate
			{
				this.model.EnterNextLevel(0);
			}, 5);
			return;
		}
		// The target floor is lay + go_lay_num. For example, lay 5 with go_lay_num 2 gives 7, and
		// with 10 or more teams that leads to the leave prompt rather than a pass message.
		if (t1.lay + t1.go_lay_num >= 7 && this.model.Info.boss_room_team_num >= 10)
		{
			BehaviorConfirmPanel.Show(Lang.GetString("Boss_Home::EventStart"), true, Lang.GetString("Boss_Home::UpdateInfoFormat"), Lang.GetString("Sys::Btn::OK"), delegate
			{
				PluginMM.scene.LeaveCurrentBehaviour();
			}, 5);
			return;
		}
		// The extra skip sentence is added only when more than one floor is jumped. The target
		// floor (lay 2 with go_lay_num 2 gives 4) is then formatted into the second sentence.
		if (t1.go_lay_num > 1)
		{
			alert_txt += Lang.GetString("Boss_Home::PassLevelSkipFirst");
		}
		alert_txt = alert_txt + Lang.GetString("Boss_Home::PassLevelSkipSecond", t1.lay + t1.go_lay_num);
		BehaviorConfirmPanel.Show(Lang.GetString("Boss_Home::PassLevelSucc"), true, alert_txt, Lang.GetString("Boss_Home::WaitReady"), delegate
		{
			this.model.EnterNextLevel(0);
		}, 5);
	}

	private void HandleEventEnd()
	{
		// Ending on floor 7 hides the top list before the result panel is shown; ending on any
		// other floor offers only a prompt to leave.
		if (this.model.Info.cur_lay == 7)
		{
			this.ShowPanel(ref this._top_list_panel, false);
			this.ShowPanel(ref this._result_panel, true);
			return;
		}
		Action action = delegate
		{
			PluginMM.scene.LeaveCurrentBehaviour();
		};
		// The same action is passed for both callbacks, so dismissing the message also leaves the
		// behaviour.
		CommonMessagePanel.ShowOk("", Lang.GetString("Boss_Home::EventEnd"), action, action, "", 5);
	}

	public override bool CanAction()
	{
		return true;
	}

	public override bool IsCanAttack()
	{
		// Attacks are allowed on floor 7 or above, or at status 3, the same status that shows the
		// score panel; otherwise a tip is shown and false is returned.
		if (this.model.Info.cur_lay >= 7 || this.model.Info.status == 3)
		{
			return true;
		}
		BaseMM.notice.ShowTip(Lang.GetString("Boss_Home::ShowTipYou_Can_Not_Attack_Others"), false, false);
		return false;
	}

	private void UpdatePiPeiPanel()
	{
		if (this.model.Info.cur_lay < 7)
		{
			// Status 2 also opens the prepare panel, then falls into the case below that shows and
			// refreshes the matching panel.
			if (this.model.Info.status == 2)
			{
				PreparePanel.Show(3, null);
			}
			switch (this.model.Info.status)
			{
			case 1:
			case 2:
			case 5:
				this.ShowPanel(ref this._pipei_panel, true);
				this._pipei_panel.UpdateInfo();
				break;
			// Status 3 hides the matching panel; statuses not listed leave it as it is.
			case 3:
				if (this._pipei_panel != null)
				{
					this._pipei_panel.Hide();
				}
				break;
			}
			return;
		}
		if (this._pipei_panel != null)
		{
			this._pipei_panel.Hide();
		}
	}

	private void UpdateScorePanel()
	{
		if (this.model.Info.cur_lay >= 7)
		{
			if (this._score_panel != null)
			{
				this._score_panel.Hide();
			}
			return;
		}
		if (this.model.Info.status == 3)
		{
			this.ShowPanel(ref this._score_panel, true);
			return;
		}
		// Below floor 7 with any status other than 3, the score panel is hidden only if it was
		// ever created.
		if (this._score_panel == null)
		{
			return;
		}
		this._score_panel.Hide();
	}

	private void UpdateToplistPanel()
	{
		if (this.model.Info.cur_lay != 7)
		{
			if (this._top_list_panel != null)
			{
				this._top_list_panel.Hide();
			}
			return;
		}
		// Returning early keeps an already visible top list from being shown again on every
		// self-info update.
		if (this._top_list_panel != null && this._top_list_panel.Visible)
		{
			return;
		}
		this.ShowPanel(ref this._top_list_panel, true);
	}

	private void UpdateSimplePanle()
	{
		if (this.model.Info.cur_lay >= 7)
		{
			if (this._simple_panel != null)
			{
				this._simple_panel.Hide();
			}
			return;
		}
		this.ShowPanel(ref this._simple_panel, true);
	}

	public void ShowRewardPreview(ActiveSubBase abase)
	{
		BaseMM.notice.ShowTip("boss_home::RewardPreview", false, false);
	}

	public string GetDynRewardDesc(ActiveSubBase abase)
	{
		return "";
	}

	public bool CheckEnterGame(int members_count, ActiveSubBase abase, Action fn_entry)
	{
		return false;
	}

	private void HandleEventTianshenUpdate()
	{
		// Only a visible panel is refreshed; the panel is created by the begin event, so updates
		// that arrive before it are ignored.
		if (this._tianshen_panel == null || !this._tianshen_panel.Visible)
		{
			return;
		}
		this._tianshen_panel.UpdateInfo();
	}

	private void HandleEventTianshenBegin()
	{
		this.ShowPanel(ref this._tianshen_panel, true);
	}

	private void HandleEventTianshenEnd()
	{
		if (this._tianshen_panel != null)
		{
			this._tianshen_panel.Hide();
		}
	}
}
