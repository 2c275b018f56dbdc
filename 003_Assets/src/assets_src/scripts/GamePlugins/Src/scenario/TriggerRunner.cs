/*
 * Runs one trigger block. CheckAndRun matches an incoming event against the block's events and
 * conditions, then starts the first action block whose condition holds on the main task. Update
 * advances the main task and the sub tasks each frame, and sets the runner back to Idle once both
 * report done. Run calls Stop first, so starting a new action block halts any running one.
 * CollectDepends walks every action ahead of time and registers the objects, effects, prefabs and
 * sounds they need into a scene resource pack. ParseValue and ParseText resolve "$name" values and
 * "{...}" placeholders.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

namespace scenario
{
	partial class TriggerRunner
	{
		TriggerManager _mgr;
		string _id;
		int _state_idx;
		TriggerBlock _block;
		Dictionary<string, string> _params;
		int _skip;
		
		RunnerState _state;
		Task _main_task;
		TaskRunner _sub_tasks;
		
		ActionBlock _cur_act;
		float _frame_start_time;
		float _frame_size;
		int _frame_size_dynamic;
		FilmViewPanel _film_view_panel;
		FilmViewPanel _black_screen_panel;
		FilmViewPanel _hide_all_panel;
		FilmViewPanel _hide_ui_panel;
		FilmTextPanel _film_text_panel;
		int _film_view_depth;
		bool _has_play_camera;
		bool _has_set_timer;
		bool _film_text_auto_hide;
		bool _has_err;
		bool _is_end;
		int _start_state;
		Vector3 _prev_camera_pos;
		Vector3? _event_obj_pos;
		int _event_obj_rot;
		List<ObjBehaviour> _obj_add_list;
		string _bg_sprite_id;

		// block 为空: 只执行命令列表的 runner (TriggerManager 的控制台命令)
		public TriggerRunner(TriggerManager mgr, TriggerBlock block)
		{
			_mgr = mgr;
			_block = block;
			_state = RunnerState.Idle;
			_main_task = new Task(false);
			_sub_tasks = new TaskRunner();
			if (block != null)
			{
				_id = block.id;
				// The runner starts in the block's initial state rather than at zero.
				_state_idx = block.GetInitState();
				// Without a template block, _params stays null, and MatchText then goes straight
				// to the scene lookup.
				if (block.tmp_block != null)
					InitParams(block.tmp_block._params, block.info);
			}
		}

		public TriggerRunner(TriggerManager mgr) : this(mgr, null)
		{
		}
		static readonly int[] s_goal_efts;
		
		/// <summary>
		/// Needs a non-null _block, because it reads _block.evt_list directly. The runner built
		/// from the manager alone has no block.
		/// </summary>
		public void CollectDepends(SceneResPack pack) {
			foreach(var evt in _block.evt_list) {
				foreach(var cond in evt.cond_list) {
					foreach(var act in cond.act_block.cmd_list) {
						CollectDepends(act, pack);
					}
				}
			}
		}
		
		void CollectDepends(TriggerBase act, SceneResPack pack) {
			var cmd = act.ActionCommand;
			if(cmd == ActionCommand.ObjectAdd) {
				// Defaults are group 5 and zero for the other id. One AOI entry is added per id in
				// the array, so an empty array adds nothing.
				int grp = act.GetInt(this, "group_id", 5);
				int man = act.GetInt(this, "manangan_id", 0);
				int[] ids = act.GetIntArr(this, MathUtils.Dec("V<NC"), false);
				foreach(int id in ids) {
					pack.AddAoi(grp, man, id);
				}
			}
			else if(cmd == ActionCommand.PlayEffect) {
				string path = act.GetString(this, "eid", null);
				if(path != null) {
					pack.AddPrefab(PrefabType.SimpleEffect, path);
				}
			}
			else if(cmd == ActionCommand.AddStone) {
				static_obj.Stone.CollectDepends(pack);
			}
			else if(cmd == ActionCommand.CutScene) {
				string mid = act.GetString(this, MathUtils.Dec("<5OB1"), null);
				if(mid != null) {
					// Only these two cutscene ids have dependencies to collect. Any other id adds
					// nothing to the pack.
					if(mid == "effect/npc/nsc004/nsc004_001_01") {
						PluginMM.shenbing.CutScene_CollectDepends(pack);
					}
					else if(mid == "<wedding_cutscene_id>") {
						WeddingCutScene.CollectDepends(pack);
					}
				}
			}
			else if(cmd == ActionCommand.AddTask
				|| cmd == ActionCommand.ShowPathGuide
				|| cmd == ActionCommand.HidePathGuide)
			{
			}
			else if(cmd == ActionCommand.SetGoal) {
				// With LessPreload set, goal effects and audio are left out. Objects, effects and
				// cutscenes are still collected.
				bool no_preload = SceneResPack.LessPreload;
				if(!no_preload) {
					int goal_id = act.GetInt(this, MathUtils.Dec("=+A"), 0);
					// The prefab is registered under the effect id written as text, so effect id
					// 42 becomes "42".
					int eft_id = GetGoalEffectId(goal_id);
					pack.AddPrefab(PrefabType.NoCache, eft_id.ToString());
				}
			}
			else if(cmd == ActionCommand.BGMPlay
				|| cmd == ActionCommand.SoundPlay)
			{
				bool no_preload = SceneResPack.LessPreload;
				if(!no_preload) {
					int sound_id = act.GetInt(this, "path", 0);
					pack.AddAudio(sound_id);
				}
			}
		}
		
		public void SetManager(TriggerManager mgr) {
			_mgr = mgr;
		}
		
		public string Id { get { return _id; } }
		public int StateIdx { get { return _state_idx; } }
		public RunnerState State { get { return _state; } }
		
		public void Dump(StringBuilder sb, string prefix) {
			sb.AppendFormat(MathUtils.Dec("!aQ\\NWpf-VL$\n0.%UWglg}P\\$5zaW8`VOc7W=mU\\AVN,V;VzM}AUBfm`@=B+~>a5/iuK7f1uBHBumBZ++>"), prefix, _id, _skip, _state, _state_idx, GetStateSafe());
			if(_params != null) {
				sb.AppendFormat(MathUtils.Dec("!aQ\\NWpf-VL$\n0.%UWglg}P\\$5zN-"), prefix);
				foreach(var i in _params) {
					sb.AppendFormat(MathUtils.Dec("!aQ\\NWpf-VL$\n0.%UWglg}P\\$5zaW8`VOc7W=mU\\AVN,V;VzM}AUBfm`@=}yxr\\9xV/V:CgzcB7QP36U8\\s7vLyN/JpP*iMaQYV9igXY?\\Y?RBg;zfOz6s4_b~LsZeV10rkDSVa`Zeo{PWoM>"), prefix, i.Key, i.Value);
				}
			}
			if(_block != null) {
				prefix += "  ";
				_block.Dump(sb, prefix, this);
			}
		}
		
		public void Update() {
			bool is_done;
			if(_state != RunnerState.Runing) {
				return;
			}
			_main_task.Update();
			_sub_tasks.Update();
			// The runner stays Runing until both the main task and every sub task are done. The
			// main task finishing alone is not enough.
			is_done = _main_task.IsDone && _sub_tasks.IsDone;
			if(is_done) {
				Stop();
			}
		}
		
		public void Stop() {
			// Does nothing unless the runner is running, so calling it twice is harmless.
			if(_state != RunnerState.Runing) {
				return;
			}
			_state = RunnerState.Idle;
			_main_task.Stop();
			_sub_tasks.Stop();
		}
		
		public void CheckAndRun(TriggerBase cur_event, bool check_cond) {
			try {
				bool skip;
				// An idle runner accepts any event. A running one only lets the interrupt command
				// through, which then restarts it through Run.
				if(_state == RunnerState.Idle) {
					skip = false;
				}
				else {
					skip = (cur_event.cmd != "<interrupt_cmd>");
				}
				if(skip) {
					return;
				}
				var act = GetValidAction(cur_event, check_cond);
				// If the chosen block is the one recorded in _cur_act, it is not started again.
				skip = (act == null || act == _cur_act);
				if(!skip) {
					Run(act, cur_event);
				}
			}
			catch(Exception ex) {
				// The exception is reported and traced here, not rethrown, so the caller continues
				// with other runners.
				MyExpception.HandleException(ex);
				Trace(MathUtils.Dec(">ZX $=CNrck/(PUMvI.;\\]W[S=I:2(R^IlCOwel*^aQL#@~XNr<cFEo:./;\\C=_r)&+T&$7or`Tg/|itxSBvi.}V\\+cuMhxeOl?^`8Y(a~)8Z4^@^A"), cur_event, ex.Message);
			}
		}
		
		public void Run(ActionBlock act, TriggerBase cur_event) {
			Stop();
			_state = RunnerState.Runing;
			_main_task.Start(_LoopBlockActions(act, cur_event));
		}
		
		ActionBlock GetValidAction(TriggerBase cur_event, bool check_cond) {
			// Order decides the result. The first matching event is used, and within it the first
			// condition that holds. If an event matches but none of its conditions hold, the
			// search moves on to the next event.
			for(int i = 0; i < _block.evt_list.Count; i++) {
				var evt = _block.evt_list[i];
				bool result = CheckEvent(evt, cur_event);
				if(!result) {
					continue;
				}
				for(int j = 0; j < evt.cond_list.Count; j++) {
					var cond = evt.cond_list[j];
					result = CheckCond(cond, check_cond);
					if(result) {
						return cond.act_block;
					}
				}
			}
			return null;
		}
		
		public string ParseValue(string value) {
			string depid, id;
			// For example, "$hp" returns GetValue("hp"), while "hp", null or "" come back
			// unchanged.
			bool is_var = (value != null && value.Length > 0 && value[0] == '$');
			if(!is_var) {
				id = value;
			}
			else {
				depid = value.Substring(1);
				value = GetValue(depid);
				id = value;
			}
			return id;
		}
		
		static Regex s_value_reg = new Regex(MathUtils.Dec(")*,gbOlz{Op~C+9ZorUD\\7zD4Z3H&>zmSY24S)00%**cj[`C@/lEvb\\p<]cI*`L]EXveLG#QF9h)860:O&"));
		
		public string ParseText(string text) {
			if(text == null) {
				return null;
			}
			// The regex only runs when the text contains a '{'.
			bool has_var = (text.Length > 0 && text.IndexOf('{') >= 0);
			if(has_var) {
				text = s_value_reg.Replace(text, MatchText);
			}
			return text;
		}
		
		string MatchText(Match m) {
			// Group 0 is the whole placeholder and group 1 is the name. Runner parameters take
			// priority over the scene's values. If neither has the name, the placeholder text is
			// kept as it is.
			string val = m.Groups[0].Value;
			string id = m.Groups[1].Value;
			string get_val;
			bool no_var;
			if(_params != null) {
				no_var = !_params.TryGetValue(id, out get_val);
			}
			else {
				get_val = null;
				no_var = true;
			}
			if(no_var) {
				var sc = PluginMM.scene.CurrentBehavior;
				get_val = sc.ScenarioGetValue(id);
				no_var = (get_val == null);
			}
			if(!no_var) {
				val = get_val;
			}
			return val;
		}
	}
}
