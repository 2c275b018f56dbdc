/*
 * Parses and looks up trigger parameters, falling back to the manager's integer globals when a
 * local is unset. Also reads the runner's state slot, tears down run-time panels and restores
 * camera follow and time scale on leaving a run, and starts sub-tasks. It records errors and keeps
 * a time window, begun at _frame_start_time, that only ever grows.
 */
using scenario;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace scenario
{
internal partial class TriggerRunner
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	void InitParams( string[] locals, TriggerBase arg_info )
	{
		if ( locals != null)
		{
			_params = new Dictionary<string, string>();

			for ( int i = 0; i < locals.Length; ++ i)
			{
				string s = locals[i];
				int idx = s.IndexOf('=');
				// Entries with no '=' or starting with '=' are stored whole as a key with a null
				// value; a repeated name makes Add throw.
				if ( idx > 0)
				{
					string name = s.Substring(0, idx);
					string value = s.Substring(idx + 1);
					_params.Add( name, value);
				}
				else
					_params.Add( s, null);
			}
		}

		if ( _params == null || arg_info == null)
			return;

		ParamInfo[] arr_param = arg_info.GetParams();
		foreach ( ParamInfo p in arr_param)
		{
			// Only temp-named arguments are copied in, and each must already exist as a key from
			// locals or an exception is thrown.
			if ( TriggerBase.IsTempArgName( p.name))
			{
				if ( !_params.ContainsKey( p.name))
					throw new Exception( "Duplicate name in trigger parameters: " + p.name);
				
				_params[p.name] = p.value;
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	string GetValue( string name)
	{
		string value = null;
		// An empty string counts as unset, so lookup falls through to the manager's globals.
		if ( _params != null && _params.TryGetValue( name, out value) && !string.IsNullOrEmpty( value))
			return value;

		// With no manager the local value (null or empty) comes back without flagging an error.
		if ( _mgr == null)
			return value;

		if ( _mgr.HasGlobal( name))
		{
			// Globals are integers, turned into decimal text here.
			int v = _mgr.GetGlobal( name, 0);
			value = v.ToString();
		}
		
		if ( !string.IsNullOrEmpty( value))
			return value;
		
		SetError( "Cant find variable by name: {0}", name);
		return value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	int GetState()
	{
		int result;
		
		if ( _state_idx >= 0)
			result = _mgr.GetState( _state_idx);
		else
			throw new Exception("No state for trigger: " + _id);
		
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	int GetStateSafe()
	{
		// Returns -1 for a runner without a state slot instead of throwing.
		return _state_idx >= 0 ? GetState() : -1;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Trace( string fmt, params object[] args)
	{
		TriggerManager.Trace( fmt, args);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void _LeaveRun()
	{
		Trace( "LeaveRun {0}", _id);

		_state = RunnerState.Idle;
		_sub_tasks.Stop();
		_cur_act = null;
		if ( _film_view_panel != null)
		{
			_film_view_panel.Hide();
			_film_view_panel = null;
		}
		
		if ( _black_screen_panel != null)
		{
			_black_screen_panel.Hide();
			_black_screen_panel = null;
		}
		
		if ( _hide_ui_panel != null)
		{
			_hide_ui_panel.Hide();
			_hide_ui_panel = null;
		}
		
		if ( _hide_all_panel != null)
		{
			_hide_all_panel.Hide();
			_hide_all_panel = null;
		}
		
		if ( _film_text_panel != null)
		{
			_film_text_panel.Hide();
			_film_text_panel = null;
		}
		
		// Camera follow and time scale are restored only if this runner changed them, and the flag
		// is cleared first so a repeat call does nothing.
		if ( _has_play_camera)
		{
			_has_play_camera = false;
			
			PluginMM.camera.ResumeFollow( false);
		}
		
		if ( _has_set_timer)
		{
			_has_set_timer = false;
			
			TimeUtils.ResumeTimeScale();
		}
		
		_obj_add_list = null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void RunSubTask( IEnumerator e)
	{
		var task = _sub_tasks.AddTask();
		task.Start( e);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void SetError( string fmt, params object[] args)
	{
		_has_err = true;
		Log.LogError( fmt, args);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void SetFrameSize( float size)
	{
		if ( size <= _frame_size)
			return;
		_frame_size = size;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void SetFrameEnd( float time_end)
	{
		// E.g. start 10, size 2, end 15: frame end 12, so size grows by 3 to 5.
		float frame_end = _frame_start_time + _frame_size;
		if ( time_end <= frame_end)
			return;
		
		_frame_size += time_end - frame_end;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void SetFrameSizeDynamic()
	{
		// Counts open dynamic sections; when the current task leaves, the count drops and the
		// frame is stretched to that moment.
		++ _frame_size_dynamic;
		Task.SetLeave( _UnsetFrameSizeDynamic);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void _UnsetFrameSizeDynamic()
	{
		-- _frame_size_dynamic;
		
		SetFrameEnd( Time.time);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[Conditional("UNITY_EDITOR")]
	void TraceEnterLeave( string name)
	{
		string name_dup = name;
		Trace( "Enter {0} @ {1}", name_dup, Time.time);
		Task.SetLeave( () => 
		{
			Trace( "Leave {0} @ {1}", name_dup, Time.time);
		});
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void OnSkip()
	{
		Trace( "Skip!");
		Stop();
		
		// Only a skip mode of 2 also moves to the last scene after stopping.
		if ( _skip != 2)
			return;
		
		PluginMM.scene.MoveToLastScene();
	}
}
}
