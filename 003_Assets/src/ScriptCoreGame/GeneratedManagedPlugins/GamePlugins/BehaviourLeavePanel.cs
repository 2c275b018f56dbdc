/*
 * Panel that asks whether to leave the current behaviour: Show stores a title, description and
 * optional goal, and UpdateUI builds the content text from them in OnShow and again on each
 * OnUpdate call while the goal has a remaining-time getter.
 */
using mygui2;
using entity;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class BehaviourLeavePanel : MyPanel2 {
	string _title;
	string _desc;
	WanfaGoalInfo _goal_info;

	public void Show(string title, string desc, WanfaGoalInfo goal){
		_title = title;
		_desc = desc;
		_goal_info = goal;
		base.Show();
	}

	protected override void OnShow(){
		UpdateUI();
	}

	protected override void OnUpdate()
	{
		if(_goal_info ==null || _goal_info.get_remain_time == null){
			return;
		}

		UpdateUI();
	}

	protected override void OnClick( string id ) {
		if(id == "btnLeave"){
			// Leaving does not hide the panel here; only btnBack plays the hide animation.
			PluginMM.scene.LeaveCurrentBehaviour();

		}else if(id == "btnBack"){
			base.PlayHide();
			return;
		}
	}

	void UpdateUI(){
		string desc;
		// With no goal or no getter there is no countdown line, so the text is _desc plus at most
		// the goal's desc line.
		bool isinfinit = _goal_info ==null || _goal_info.get_remain_time == null;
		desc = _desc;

		if(_goal_info != null){
			desc = desc +"\n" + Lang.GetString("&1需要完成:{0}", _goal_info.desc ); 
		}

		if(isinfinit == false){
			var time = _goal_info.get_remain_time();
			desc = desc +"\n" + Lang.GetString("&1不退出等待{0}", time ); 
		}

		SetText("txtbtn", _title );
		SetTextAndActive("txtcontent", desc );
	}
}
