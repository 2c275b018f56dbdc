/*
 * Runs a scenario action block as coroutines. _RunLoop calls Run, then calls Update once per frame
 * while _state is Runing. _LoopBlockActions sets the timing baseline and records the camera and
 * event object. It then walks the command list: Wait commands are yielded into, If commands prune
 * branches on a private copy, and other commands run with their exceptions logged. Finally it
 * waits for the sub-tasks to finish. If_CheckCond tests a global value against a number, and
 * _PlayAnim plays an animation measured from the shared _frame_start_time.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using System.Text.RegularExpressions;

namespace scenario {
	
	partial class TriggerRunner {

		public IEnumerator<object> _RunLoop( ActionBlock act, TriggerBase cur_event )
		{
			Run( act, cur_event );
			Task.SetLeave( Stop );
			while ( _state == RunnerState.Runing ) {
				Update();
				yield return null;
			}
		}

		public IEnumerator<object> _LoopBlockActions( ActionBlock act_block, TriggerBase cur_event )
		{
			_mgr.TraceEvent( cur_event );
			_cur_act = act_block;

			// On resume, the start time is moved back by the time already spent in this state. For
			// example, 1500 ms elapsed gives Time.time - 1.5, so timed actions continue instead of
			// restarting.
			if ( cur_event.cmd == "state_resume" ) {
				long state_start_time = _mgr.GetStateStartTime( _state_idx );
				long now = TimeUtils.GetGameTimeMs();
				int pass_ms = (int)( now - state_start_time );
				_frame_start_time = Time.time - pass_ms / 1000f;
			} else {
				_frame_start_time = Time.time;
			}
			_frame_size = 0;
			_frame_size_dynamic = 0;
			
			_has_err = false;
			_is_end = false;

			_start_state = _state_idx < 0 ? 0 : GetState();

			_prev_camera_pos = PluginMM.camera.GetCameraPos();

			_film_view_depth = 2800;
			_film_text_auto_hide = true;
			_event_obj_pos = null;

			var obj = _mgr.CurrentEventObj;
			if ( obj != null ) {
				var trans = obj.transform;
				_event_obj_pos = trans.position;
				_event_obj_rot = (int)trans.eulerAngles.y;
			}

			Trace( "end {0}-{1} {2:f3}-{3:f3}", _id, GetStateSafe(), _frame_start_time, Time.time );

			Task.SetLeave( _LeaveRun );

			List<TriggerBase> acts = act_block.cmd_list;
			bool list_copied = false;

			int i = 0;
			while ( i < acts.Count ) {

				if ( _has_err || _is_end ) break;

				var trigger = acts[i];
				Trace( "  in:{0}-{1}", _id, trigger.DumpArgs( this, true ) );

				if ( trigger.ActionCommand == ActionCommand.Wait ) {
					yield return Task.Call( Wait( trigger ) );
				} else if ( trigger.ActionCommand == ActionCommand.If ) {
					// The list is copied once, before the first If prunes it, so
					// act_block.cmd_list itself is never changed.
					if ( list_copied == false ) {
						list_copied = true;
						acts = new List<TriggerBase>( acts );
					}
					// A true result means i-- cancels the i++ below, so the command now at index i
					// is handled next.
					if ( If_RemoveUnusedCmds( acts, i ) ) {
						i--;
					}
				} else {
					// An exception is logged and the loop continues, unless the action has set
					// _has_err.
					try {
						RunAction( trigger );
					} catch ( Exception ex ) {
						Log.LogError( "File_{0}, task_{1} run event exception: {2}, {3}", _mgr.FileName, _id, ex.Message, ex.StackTrace );
						Trace( "event_err:{0}", ex.Message );
					}
				}

				if ( _has_err ) {
					Log.LogError( "command {0} not find start", trigger.DumpArgs( null, true ) );
					break;
				}

				i++;
			}

			// The block ends only after every sub-task started by its actions is done.
			while ( _sub_tasks.IsDone == false ) {
				yield return null;
			}
		}

		bool If_CheckCond( TriggerBase act )
		{
			ActionCommand com_map = act.ActionCommand;
			// Else always passes. Any command other than If, ElseIf or Else sets an error.
			if ( com_map != ActionCommand.If && com_map != ActionCommand.ElseIf ) {
				if ( com_map != ActionCommand.Else ) {
					SetError( "if>else" + com_map );
					return false;
				}
				return true;
			}

			string args = act.arg1;
			// Matches text like "$gold >= 10", giving name "gold", operator ">=" and value 10. A
			// global that has not been set reads as 0. A value that is not an integer makes
			// int.Parse throw.
			var mt = Regex.Match( args, @"\$(\w+)\s+(\S+)\s+(\S+)" );
			if ( mt == null || mt.Success == false ) {
				SetError( "if:" + args );
				return false;
			}

			string name = mt.Groups[1].Value;
			string command = mt.Groups[2].Value;
			string expr = mt.Groups[3].Value;
			int pval = _mgr.GetGlobal( name, 0 );
			int sval = int.Parse( expr );
			bool cmp_val = false;
			if ( command == null ) {
				SetError( "if:" + args );
				return false;
			} else if ( command == ">" ) {
				cmp_val = pval > sval;
			} else if ( command == "<" ) {
				cmp_val = pval < sval;
			} else if ( command == "=" ) {
				cmp_val = pval == sval;
			} else if ( command == ">=" ) {
				cmp_val = pval >= sval;
			} else if ( command == "<=" ) {
				cmp_val = pval <= sval;
			} else if ( command == "!=" ) {
				cmp_val = pval != sval;
			} else {
				SetError( "if:" + args );
				return false;
			}

			return cmp_val;
		}

		public IEnumerator<object> _PlayAnim( TriggerBase act )
		{
			Animation anim = act.GetAnimation( this, false );
			if ( anim == null ) yield break;

			var play_list = GameObjectUtils.GetOrCreateComponent<AnimPlayListBehaviour>( anim.gameObject );
			play_list.OnPlay();
			// The frame size becomes the clip length.
			SetFrameSize( anim.clip.length );

			bool front_wait = act.HasArg( "FrontWait" );
			bool trigger_dirty = act.HasArg( "TriggerDirty" );
			// With TriggerDirty, SetHeightDirty is passed to PlayAnim as its finish callback.
			global::Action on_finish = trigger_dirty ? new global::Action( _mgr.SetHeightDirty ) : null;

			yield return Task.Call( AnimUtils.PlayAnim( anim, _frame_start_time, front_wait, on_finish ) );
		}
	}
}
