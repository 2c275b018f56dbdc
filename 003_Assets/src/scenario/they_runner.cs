/*
 * Handles scenario trigger actions: a path guide from the main role to a target object, starting
 * or stopping auto-play, setting the scene goal, a full-screen hide panel, ending the game,
 * finishing phases and making objects appear. Handlers read their arguments from the TriggerBase
 * and pass work to PluginMM services or the shared _mgr. SetFilmViewDepth should run before
 * HideAll, which places its panel just below that depth.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;

namespace scenario {
	partial class TriggerRunner {

		[MethodImpl(MethodImplOptions.NoInlining)]
		void ShowPathGuide ( TriggerBase act ){
			var target = act.GetGameObject(this, true);
			if(target != null){
				var role = PluginMM.mainRole.GetMainRole();
				PluginMM.path_guide.ShowGuide(role.transform, target.transform);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		void HidePathGuide ( TriggerBase act ){
			PluginMM.path_guide.HideGuide(false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void AutoPlay (TriggerBase act) {
			// A task_id argument wins over stop. Task 0 starts scene play, an unknown task only
			// logs an error, and with neither argument nothing happens.
			if (act.HasArg ("task_id")) {
				var task_id = act.GetInt(this, "task_id", 0);
				if (task_id == 0) {
					PluginMM.autoPlay.StartScenePlay (0f);
					return;
				}
				var task = PluginMM.task.model.GetOwnTask(task_id);
				if(task == null){
					Log.LogError("wrong task {0}", task_id);
					return;
				}
				PluginMM.autoPlay.StartDoTask(task);
				return;
			}
			if (!act.HasArg ("stop"))
				return;
			PluginMM.autoPlay.StopScenePlay ();
			PluginMM.autoPlay.StopGamePlay ();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void SetGoal(TriggerBase act){
			var value = act.GetString(this, "value", null);
			var type = act.GetInt(this, "type", 0);
			var time_id = act.GetInt(this, "time_id", 0);
			var eft_id = GetGoalEffectId(type);

			// An effect id of 0 means no effect plays.
			if (eft_id != 0) {
				PluginMM.mainui.PlayEffect (eft_id.ToString (), 0f);
			}

			WanfaGoalInfo goal = new WanfaGoalInfo();
			goal.desc = MakeGoalDesc(type, value);
			// The remaining-time getter is null unless time_id is positive and the type is 2, 3 or
			// 4. Otherwise its lambda reads the timer text on each call, so the goal shows the
			// current time.
			goal.get_remain_time = MakeGetRemainTime(_mgr, type, time_id);

			PluginMM.scene.SetGoalInfo (goal);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static int GetGoalEffectId(int type){
			return ArrayUtils.SafeGet(s_goal_efts, type);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		static string MakeGoalDesc(int type, object desc){
			// A missing value falls back to a localized key built from the type, e.g. type 3 gives
			// "scenario_dscr3".
			if (desc == null) {
				var id = "scenario_dscr" + type;
				desc = Lang.GetString (id);
			}
			return (string)desc;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Func<string> MakeGetRemainTime(object mgr, int type, int time_id) {
			var trigger_mgr = (TriggerManager)mgr;
			if (time_id <= 0 || !IsGoalHasTime (type))
				return null;
			return ()=> trigger_mgr.TimeFgCtrl.GetUITimeText (time_id, 2);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		static bool IsGoalHasTime(int type){
			if (type == 2 || type == 3 || type == 4)
				return true;
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetBlackScreenSprite(string sprite_id){
			_bg_sprite_id = sprite_id;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetFilmViewDepth(int depth){
			_film_view_depth = depth;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowAll() {
			if(_hide_all_panel == null)
				return;
			_hide_all_panel.Hide();
			// Dropping the reference makes the next HideAll build a new panel.
			_hide_all_panel = null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HideAll(FilmViewType type) {
			if (_hide_all_panel == null) {
				_hide_all_panel = new FilmViewPanel(type, 2800);
			}
			// Depth is recomputed on every call, e.g. film depth 100 puts the panel at 99.
			_hide_all_panel.depth = _film_view_depth - 1;
			_hide_all_panel.Show();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void EndGame (TriggerBase act) {
			// Repeat triggers only set _is_end, so the stage and objects are told of the end once.
			if (_mgr.IsEndGame) {
				_is_end = true;
				return;
			}

			var iscomplate = act.GetInt(this, "iscomplate", 0) != 0;
			_mgr.SetEndGame ();
			var stage = PluginMM.scene.CurrentBehavior;
			VFWatcher.Start (stage, "ScenarioEndGame");
			stage.ScenarioEndGame (iscomplate);
			VFWatcher.Check (iscomplate);
			PluginMM.obj.ScenarioEndGame ();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void EnsurePhaseDeads(int base_phase_id, int num_big, int num_small){
			if (!_mgr.IsStart)
				return;
			var base_id = base_phase_id;
			// Finishes num_big*num_small consecutive phase ids, e.g. base 10, 2 and 3 finish 10 to
			// 15.
			for(int i = 0; i < num_big; ++i){
				for(int j = 0; j < num_small; ++j){
					_mgr.OnFinishPhase (base_id++);
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		void ObjectAppear(TriggerBase act){
			var id = act.GetIntArr(this, "id_list", false);
			var id_base = act.GetInt(this, "id_base", 0);
			var time = act.GetInt(this, "time", 0);
			// need_black depends on whether the argument is present, not on its value.
			var need_black = act.HasArg("need_black");
			var band_wait_time = act.GetInt(this, "band_wait_time", 0);
			foreach (var one in id) {
				_mgr.ObjectAppear(one, id_base, time, need_black, band_wait_time);
			}
		}
	}

}
