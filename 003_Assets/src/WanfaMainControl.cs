/*
 * Routes activity requests either to the tabbed activity panel or out to other game modules.
 * ShowWanfa finds an activity's tab label through DB.ActiveBaseMap, remembers the id, then opens
 * the main panel on that tab. ShowSubline matches a scene to a game-type-1 sub-activity, stores it
 * statically, then calls ShowWanfa(1). EnterDailyWanfa dispatches DailyActiveDef ids to scenes or
 * module panels. ShowBlessPanel can place a bless panel ahead of a caller's continuation.
 * OnAppInit creates the panel; until it runs, HideWanfaPanel does nothing.
 */
using System;
using System.Text;
using entity;
using UnityEngine;
class WanfaMainControl : MPanelSelTabCtrl
{

	public WanfaMainModel model;
	public WanfaMainPanel _main_panel;
	/// <summary>
	/// Stays 0 until ShowWanfa runs, then holds the last id it was given.
	/// </summary>
	public int show_wanfa_game_id = 0;
	/// <summary>
	/// Created on the first ShowBlessPanel call and reused after that.
	/// </summary>
	public WanfaBlessPanel blesspanel;
	
	public override void OnAppInit()
	{
		_main_panel = new WanfaMainPanel();
		// Whenever the global PK connection drops, the activity panel is hidden.
		PluginMM.globak_pk.DisconnectEvent += new Action(OnGlobalPkDisconnect);
	}
	
	private void OnGlobalPkDisconnect()
	{
		HideWanfaPanel();
	}
	
	public void ShowBossPanel(int sub_id)
	{
		base.ShowMainPanel("精英BOSS", sub_id);
	}
	/// <summary>
	/// Gives false, and so stops the main panel, whenever the team check returns true.
	/// </summary>
	protected override  bool BeforeShowMainPanelCheck()
	{
		if (PluginMM.team.CheckShowTeam())
		{
			return false;
		}
		return true;
	}

	public void ShowWanfa(int game_type_id)
	{
		ActiveBase active_base = DB.ActiveBaseMap [game_type_id];

		string tab_label = WanfaMainPanel.GetTabNameByLabelType (active_base);
		
		// Set before ShowMainPanel, so the id is already stored when the panel opens.
		show_wanfa_game_id = game_type_id;
		ShowMainPanel(tab_label, "");
	}

	public void ShowSubline(int scene_id)
	{

		// Only game type 1 is searched, and the first sub-activity on this scene wins.
		ActiveSubBase sub_base = DB.ActiveSubBaseList.Find(delegate(ActiveSubBase x) { return x.game_type_id == 1 && x.scene_id == scene_id; });

		if(sub_base == null)
		{
			// An unknown scene is logged and nothing opens.
			Log.LogInfo("ShowSubline {0}",scene_id);
			return;
		}

		TeamModel teamModel = PluginMM.team.model;
		if(teamModel.team_state == TeamState.InTeam)
		{
			// In a team, the panel never opens: the team view is shown only if the team's child
			// game type equals this sub-activity's id (for example 5 and 5); any other value gives
			// a tip instead.
			if((long)teamModel.team_info.child_game_type_id != sub_base.id)
			{
				BaseMM.notice.ShowTip(Lang.GetString("您在匹配游戏中"),false,false);
				return ;
			}
			PluginMM.team.ShowTeam();
			return ;
		}
		
		// Stored before ShowWanfa(1), so the selection exists when the panel opens.
		WanfaSublineLogic.sel_abase2 = sub_base;
		
		ShowWanfa(1);
	}

	public void HideWanfaPanel()
	{
		if (_main_panel == null)
						return;
		_main_panel.Hide ();
	}
	public void EnterDailyWanfa(int wanfa_id)
	{
		if (PluginMM .team .CheckShowTeam ()) {
			return;
		}
		// Runs before the branches, so an id that matches none of them, such as 0 or 17, still
		// stops auto-play.
		PluginMM.autoPlay.StopGamePlay();
		if(wanfa_id == DailyActiveDef.ArenaType)
		{
			PluginMM.team.CheckEnterScene(()=>{PluginMM.scene.EnterScene(50001);});
		}
		else if(wanfa_id == DailyActiveDef.BaowuQiangduoType)
		{
			PluginMM.team.CheckEnterScene(()=>{PluginMM.scene.EnterScene(9001);});
		}
		else if(wanfa_id == DailyActiveDef.SlaveType)
		{
			PluginMM.team.CheckEnterScene(()=>{PluginMM.scene.EnterScene(50002);});
		}
		else if(wanfa_id == DailyActiveDef.G2v2Type)
		{
			// Unlike the three branches above, this one skips CheckEnterScene.
			PluginMM.scene.EnterScene(99999);
		}
		else if(wanfa_id == DailyActiveDef.BabelType)
		{
			PluginMM.babel.ShowMainPanel();
		}
		else if(wanfa_id == DailyActiveDef.GangDragon)
		{
			PluginMM.gangdragon.model.SendEnter();
		}
		else if(wanfa_id == DailyActiveDef.DragonMoney)
		{
			PluginMM.coindozer.ShowDozerPanel(1);
		}
		else if(wanfa_id == DailyActiveDef.undercity)
		{
			PluginMM.undercroft.ShowMainPanel();
		}
		else if(wanfa_id == DailyActiveDef.LoversCity)
		{
			PluginMM.love_task.Enter();
		}else if(wanfa_id == DailyActiveDef.GangWar)
		{
			// Only a positive gang_id counts as membership.
			if(PluginMM.role.model.role.gang_id>0)
			{
				PluginMM.gang.EnterGangView("军团大厅", 0);
			}
			else
			{
				BaseMM.notice.ShowTip(Lang.GetString("此玩法需加入一个军团"),false,false);
			}
		}
		else if(wanfa_id == DailyActiveDef.MineralWar)
		{
			PluginMM.minera_war.ShowWorldPanel ();
		}
		else if(wanfa_id == DailyActiveDef.HerosWar)
		{
			PluginMM.heros.ShowMainPanel();
		}
		else if(wanfa_id == DailyActiveDef.DHHTollgate)
		{
			PluginMM.dhh_tollgate.ShowDHHTollgatePanel(0);
		}else if(wanfa_id == DailyActiveDef.Laba)
		{
			PluginMM.laba.ShowMainPanel();
		}else if(wanfa_id == DailyActiveDef.GangBoss)
		{
			if(PluginMM.role.model.role.gang_id>0)
			{
				PluginMM.gang.EnterGangView("精英BOSS", 0);
			}
			else
			{
				BaseMM.notice.ShowTip(Lang.GetString("此玩法需加入一个军团"),false,false);
			}
		}else if(wanfa_id == DailyActiveDef.EventWanfa)
		{
			PluginMM.eventwanfa.ShowEventMainPanel();
		}
	}	
	public void DailyWanfaToplist(int wanfa_id)
	{
	}
	public void ExitWanfa()
	{
		PluginMM.scene.MoveToLastScene();
	}
	public DailyActiveInfo getDailyWanfaInfo(int wanfa_id)
	{
		// Gives the first entry whose id equals wanfa_id.
		DailyActiveInfo info = DB.DailyActiveList.Find(x => x.id == wanfa_id);
		return info;
	}
	public void ShowBlessPanel(int wanfaid, Action callback)
	{
		if(blesspanel == null)
		{
			blesspanel = new WanfaBlessPanel();
		}
	    // The panel appears only if the activity allows blessing, no blessing is active, and
	    // function 241 is open; otherwise the callback runs immediately.
	    if(model.isActiveCanBless(wanfaid) && !model.isBlessActive(wanfaid, true) && PluginMM.func_open.IsFuncOpen (241))
		{
			// The callback goes to the panel instead of running here.
			blesspanel.EnterCallback = callback;
			blesspanel.wanfa_id = wanfaid;
		  	ShowPanel<WanfaBlessPanel>(ref blesspanel, true);

		}
		else
		{
		  callback.Invoke();
		}
	}
}
