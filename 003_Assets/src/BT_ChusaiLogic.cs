/*
 * Drives a ranking panel from the shared best-team model. On show it requests the top list,
 * subscribes UpdateUI to four model events and draws once; on hide it removes the same four
 * handlers. UpdateUI fills the rank list. It then picks a no-team, before-start, running or ended
 * layout by comparing server time with the model's time fields. While the running phase lasts, a
 * "timeCall" task refreshes the countdown text.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class BT_ChusaiLogic : mygui2.UILogic {
	BestTeamModel _model;
	int _level_key;

	protected override void OnInit(){
        this._model = PluginMM.best_team.model;
    }

	protected override void OnTerm(){
	}

	protected override void OnShow(){
		this._model.GetPreWarTopList();
        // Each subscription here must have a matching removal in OnHide, or a hidden panel keeps
        // redrawing on model events.
        this._model.EventTimeInfoUpdate += this.UpdateUI;
        this._model.EventSelfTeamUpdate += this.UpdateUI;
        this._model.EventConfigUpdate += this.UpdateUI;
        this._model.EventPreWarInfoUpdate += this.UpdateUI;
		this.UpdateUI();
	}

	protected override void OnHide(){
		this._model.EventSelfTeamUpdate -= this.UpdateUI;
		this._model.EventTimeInfoUpdate -= this.UpdateUI;
		this._model.EventPreWarInfoUpdate -= this.UpdateUI;
		this._model.EventConfigUpdate -= this.UpdateUI;
	}

	void UpdateUI(){
		// Hidden on every pass; only the running branch can show it again, so stale visibility
		// never survives a redraw.
		this.SetActive("advancedStageResult", false);
		if(this._model.SelfTeam == null || this._model.PreWarInfo == null){
			return;
		}
		// Stopped before any branch can restart it, so repeated redraws never leave two countdown
		// tasks running.
		base.StopTask("timeCall");
		PackBestTeam.team_detail_info team_detail_info 	= this._model.SelfTeam.team_info;
		UnityEngine.UI.List list 						= base.FindChild<UnityEngine.UI.List>("rankList", false, true);
		list.UpdateItems<PackBestTeam.cs_team_base>(this._model.PreWarInfo.toplist, new Action<UnityEngine.GameObject, PackBestTeam.cs_team_base>(this.OnInitTeam), 0);
		bool active 									= true;
		// Alternates the "looser" child across rows: item 0 on, item 1 off, item 2 on, and so on.
		for(int num3 = 0; num3 < list.ItemCount; num3++){
			GameObject value_go 						= list.GetItem(num3);
			mygui_ext.SetActive(value_go, "looser", active, true);
			active 										= !active;
		}
		string data_str 								= null;
		int server_sec;
		// The player has no team: the team controls are hidden and only the start or end time of
		// TimeInfo.chusai is shown.
		if(team_detail_info == null){
			this._level_key 							= -1;
			this.SetText("teamName", Lang.GetString("TeamNone"));
			this.SetActive("repair", false);
			this.SetActive("changeTeam", false);
			this.SetActive("crossPkIcon", false);
			this.SetActive("N2", false);
			this.SetActive("preWarRank", false);
			server_sec 									= TimeUtils.GetServerTimeSec();
			PackBestTeam.B2C_BEST_TEAM_GET_TIME_INFO tINFO = this._model.TimeInfo;
			// Once server time passes chusai.end_time, neither branch matches and data_str stays
			// null when passed to SetText.
			if(server_sec < tINFO.chusai.start_time){
				string format_title 					= "TimeStart";
				data_str 								= Lang.GetString(format_title, new object[]{
					this.FormatTime(tINFO.chusai.start_time)
				});
			} else if(server_sec < tINFO.chusai.end_time){
				string format_title 					= "TimeEnd";
				data_str 								= Lang.GetString(format_title, new object[]{
					this.FormatTime(tINFO.chusai.end_time)
				});
			}
			this.SetText("v", data_str);
			return;
		}
		if(this._model.PreWarInfo == null){
			return;
		}
		this._level_key 								= this._model.SelfTeam.team_info.level_key.Value;
		this.SetText("teamName", this._model.GetSelfSaiquString());
		this.SetActive("repair", true);
		this.SetActive("changeTeam", true);
		this.SetActive("crossPkIcon", true);
		this.SetActive("N2", true);
		this.SetActive("preWarRank", false);
		int num4 										= this._model.GetSelfChusaiLeftTime();
		string format_chusai							= "TimeChusai";
		this.SetText("preWarRankInfo", Lang.GetString(format_chusai, new object[]{
			num4
		}));
		server_sec 										= TimeUtils.GetServerTimeSec();
		// Three phases by server time against PreWarInfo: before start_time, before end_time, and
		// after end_time.
		if(server_sec < this._model.PreWarInfo.start_time){
			string format_title							= "TimePreWar0";
			data_str 									= Lang.GetString(format_title, new object[]{
				this.FormatTime(this._model.PreWarInfo.start_time)
			});
			this.SetActive("crossPkIcon", false);
			this.SetActive("N2", false);
			this.SetActive("changeTeam", false);
		} else if(server_sec < this._model.PreWarInfo.end_time){
			string format_title 						= "preWarResult";
			data_str 									= Lang.GetString(format_title, new object[]{
				this._model.PreWarInfo.score,
				this._model.PreWarInfo.rank
			});
			// The countdown task runs only in this middle phase.
			base.StartTask("timeCall", this._CountTime());
			// Shown only when GetSelfChusaiLeftTime returns a positive count.
			this.SetActive("advancedStageResult", num4 > 0);
		} else {
			this.SetActive("crossPkIcon", false);
			this.SetActive("N2", false);
			string format_title 						= "preWarResult";
			data_str 									= Lang.GetString(format_title, new object[]{
				this._model.PreWarInfo.score,
				this._model.PreWarInfo.rank
			});
			string title	 							= "lostWarning";
			string text3 								= Lang.GetString(title, new object[]{
				PluginMM.best_team.model.Config.top_max
			});
			// Only the ended phase shows "preWarRank"; the team branch hides it at the start of
			// every redraw.
			base.SetTextAndActive("preWarRank", text3);
		}
		this.SetText("v", data_str);
	}

	/// <summary>
	/// Row builder passed to UpdateItems, called once per entry of toplist.
	/// </summary>
	void OnInitTeam(GameObject go, PackBestTeam.cs_team_base team_info){
		UnityEngine.UI.TextStyleId style 	= UnityEngine.UI.TextStyleId.NORMAL;
		// With no own team every row counts as another team's, so no row is highlighted.
		bool is_other 						= (PluginMM.best_team.model.SelfTeam == null || PluginMM.best_team.model.SelfTeam.team_info == null);
		if(!is_other){
			is_other 						= (team_info.id != PluginMM.best_team.model.SelfTeam.team_info.id);
		}
		if(!is_other){
			style 							= UnityEngine.UI.TextStyleId.HIGHLIGHT;
		}
		int num = team_info.rank;
		mygui_ext.SetTextAndStyle(go, "place", num.ToString(), style);
		mygui_ext.SetTextAndStyle(go, "teamName", team_info.title, style);
		mygui_ext.SetTextAndStyle(go, "win", team_info.cpt_nick, style);
		num = team_info.score;
		mygui_ext.SetTextAndStyle(go, "point", num.ToString(), style);
		num = team_info.total_fc;
		mygui_ext.SetTextAndStyle(go, "fc", num.ToString(), style);
		// Attaches the row's team record to its "root" child so that OnClick can read it back from
		// the clicked sender.
		mygui_ext.SetData(mygui_ext.FindChild(go, "root", false, true), team_info);
	}

	/// <summary>
	/// Rewrites the "N2" text with the time left, waiting 500 between passes; it stops only when
	/// StopTask("timeCall") is called.
	/// </summary>
	IEnumerator _CountTime(){
		while(true){
			int left_sec 	= this.GetLeftSec();
			string text 	= Lang.GetString("TimeGoing", new object[]{
				TimeUtils.Format_Time_By_Seconds(left_sec, true)
			});
			this.SetText("N2", text);
			yield return 500;
		}
	}

	/// <summary>
	/// Clamps to zero after the end time: with an end of 1000 and a server time of 1200, num2 is
	/// -200 and 0 is returned.
	/// </summary>
	int GetLeftSec(){
		int num2	= 0;
		int num 	= 0;
		int num3;
		num3 		= this._model.GetChusaiEndTime();
		num2 		= num3 - TimeUtils.GetServerTimeSec();
		if(num2 >= 0){
			num 	= num2;
		} else {
			num 	= 0;
		}
		return num;
	}

	string FormatTime(int time){
		return TimeUtils.Format_MonthTime_ServerSec(time);
	}

	/// <summary>
	/// Routes clicks by child name; any name not matched here does nothing.
	/// </summary>
	protected override void OnClick(string str){
		if(str == null){
			return;
		}
		if(str == "repair"){
			string title 	= "charmPraiseTitle";
			object[] args 	= new object[]{
				PluginMM.best_team.model.Config.top_max
			};
			CommonHelpPanel.ShowHelp(Lang.GetString(title, args), UnityEngine.TextAnchor.UpperLeft);
			return;
		}
		if(str == "crossPkIcon"){
			PluginMM.dynamic_pk.EnterGame(16, false);
			return;
		}
		if(str == "root"){
			// Reads the team record stored by OnInitTeam; a sender without one is ignored.
			PackBestTeam.cs_team_base data = (mygui_ext.GetData(this._cur_sender) as PackBestTeam.cs_team_base);
			if(data == null){
				return;
			}
			this._model.control.ViewOtherTeam(data.id);
			return;
		}
		if(str == "changeTeam"){
			new BT_cs_history_Panel().Show();
			return;
		}
    }
}
