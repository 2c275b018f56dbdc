/*
 * Shows a two-sided board of up to ten score markers per side and a countdown for the current boss
 * home stage. OnInit caches the markers and subscribes UpdateList to the model's score event,
 * which OnTerm removes. OnShow redraws the markers and starts the countdown task.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using mygui2;
using ProtoBuf;
using PackTianmo;

public class BossHomeScorePanel : MyPanel2
{
	// ==========================================
	private GameObject _time;
	private List<GameObject> _left_node;
	private List<GameObject> _right_node;
    // ==========================================
	
    private BossHomeModel _model;

#region BEHAVIOUR
	
	protected override void OnInit()
	{
		base.OnInit();

		_model = PluginMM.bosshome.model;

		_time = FindChild("Time_Bg/Time", false, true);
		_left_node = new List<GameObject>();
		_right_node = new List<GameObject>();
		// Children are named 1 to 10, so list index i-1 holds marker i.
		for(int i=1;i<=10;i++){
			_left_node.Add(FindChild("Left_Score/"+i.ToString(), false, true));
			_right_node.Add(FindChild("Right_Score/"+i.ToString(), false, true));
		}
        PluginMM.bosshome.model.EventScoreUpdate += UpdateList;
	}
	
	public override bool OnPressBack()
	{
        // Returning false leaves the back key unhandled by this panel.
        return false;
	}

	protected override void OnTerm()
	{
        PluginMM.bosshome.model.EventScoreUpdate -= UpdateList;
	}

	protected override void OnShow()
	{
		UpdateList();
	    StartTask("CheckTask",_checktime());
	}

	/// <summary>
	/// Runs only while the stage status is 3, rewriting the remaining time and yielding 500 each
	/// pass; it ends once the status changes or the model info or time label is missing.
	/// </summary>
	private IEnumerator _checktime()
	{
		while(true)
		{
			if(_model.Info != null && _time != null)
			{
				bool _breakstutas = _model.Info.status != 3;
				if(_breakstutas)
				{
					break;
				}
				int _wait = _model.Info.status_expire;//阶段结束时间
				int _now = (int)(TimeUtils.GetServerTimeMs() / 1000);
				int _time_ = 0;
				// Remaining seconds are clamped at zero: with status_expire 1000 and now 990 it
				// shows 10, with now 1005 it shows 0.
				if(_now <= _wait){
					_time_ = _wait - _now;
				}
				_breakstutas = _time_ >= 0;
				if(_breakstutas){
					mygui_ext.SetText(_time,TimeUtils.Format_Time_By_Seconds(_time_,false));
					yield return 500;
				}else{
					break;
				}
			}else{
				break;
			}
		}
		yield break;
	}

	private void UpdateList(){
		bool v = this.Visible;
		if(!v){
			return;
		}
		// Any exception during the redraw is logged by its message and not rethrown.
		try{
			int score = 10;
			Dictionary<int,TeamScore> _list = _model.TeamScore;
			TeamScore left = null;
			TeamScore right = null;
			foreach (KeyValuePair<int,TeamScore> keyPair in _list) {
				// The entry keyed by the player's team id goes left and any other goes right; with
				// several other teams the last one enumerated wins.
				v=keyPair.Key!=_model.Info.team_id;
				if(v){
					right = keyPair.Value;
				}else{
					left = keyPair.Value;
				}
			}
			
			int _left_score = 0;
			int _right_score = 0;
			// All markers are hidden first, so after the redraw exactly markers 1 to score are
			// lit.
			for(int i=0;i<10;i++){
				_left_node[i].SetActive(false);
				_right_node[i].SetActive(false);
			}
			int _fc=0;
			if(left != null){
				if(_model.TeamSimpleInfoDict.ContainsKey(left.team_id))
				{
					_fc = _model.TeamSimpleInfoDict[left.team_id].fc;
				}else{
					Log.LogError("Not Get Floor GameObject");
				}
				_left_score=left.score;
			}else{
				Log.LogError("Not Get Left Score = 0");
			}
	
			for(int i=1;i<=_left_score;i++){
			    _left_node[i-1].SetActive(true);
			}
	
			int _right_fc=0;
			if(right != null){
				if(_model.TeamSimpleInfoDict.ContainsKey(right.team_id))
				{
					_right_fc = _model.TeamSimpleInfoDict[right.team_id].fc;
				}else{
					Log.LogError("Not Get Floor GameObject");
				}
				_right_score = right.score;
			}else{
				Log.LogError("Not Get Right Score = 0");
			}
			for(int i=1;i<=_right_score;i++){
			    _right_node[i-1].SetActive(true);
			}
		}catch(Exception e){
			Log.LogError(e.Message);
		}
	}

#endregion
}
