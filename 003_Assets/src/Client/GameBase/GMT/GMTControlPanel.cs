/*
 * Draws an in-game debug panel with Unity's immediate-mode GUI and keeps a set of its fields
 * persisted through MyPlayerPrefs. Show subscribes OnGUI to App.OnGUIEvent, resets the tab
 * selections and loads the stored fields; Hide removes the subscription and writes them back. Each
 * OnGUI pass draws a tab toolbar (or a one-button collapsed bar), a sub-toolbar for some tabs,
 * then a scroll view filled by DrawView. Rectangles captured during Repaint let HitTest report
 * whether a screen point lies over the panel, and any GUI change in a pass saves the configuration
 * at once.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using entity;

namespace gmt
{
	partial class GMTControlPanel
	{
		/// <summary>
		/// Labels for the main toolbar, indexed by the Type value; OnGUI treats button 0 as
		/// collapse and button 8 as close, so these nine entries must stay aligned with Type.
		/// </summary>
		static string[] type_names = {
			JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(214610),
			JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(214640),
			JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(214672),
			JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(214700),
			JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(214724),
			JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(214742),
			JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(214780),
			JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(214822),
			JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(214848),
		};

		/// <summary>
		/// Toolbar shown while collapsed; its single button (index 0) restores the full panel.
		/// </summary>
		static string[] type_names2 = {
			JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(214610),
		};

		static List<Texture2D> locatemempointList = new List<Texture2D>(100);

		static int locateMemNum = 0;

		/// <summary>
		/// Currently selected tab; Show resets it to Command each time the panel opens.
		/// </summary>
		Type type = Type.Command;

		/// <summary>
		/// When true, only the collapsed bar is drawn and rc_view is zeroed so HitTest ignores the
		/// view area.
		/// </summary>
		bool _is_min_size = false;

		/// <summary>
		/// Labels for the log sub-toolbar, indexed by the LogType value.
		/// </summary>
		static string[] log_type_names = {
			JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(214864),
			JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(214898),
			JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(214922),
			JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(214958),
		};

		/// <summary>
		/// Show overwrites this with LogType.Error, so this initializer only matters before the
		/// first Show.
		/// </summary>
		LogType log_type = LogType.Event;

		static bool _log_wrap = true;

		static string[] info_type_names = {
			JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(215002),
			JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(215016),
			JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(215036),
			JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(215054),
		};

		InfoType info_type = InfoType.SysInfo;

		static string[] test_type_names = {
			JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(215076),
			JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(215086),
			JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(215102),
			JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(215118),
		};

		TestType test_type = TestType.Others;

		/// <summary>
		/// Must match mipmapbias_names in length and order, since both are read with the same
		/// index.
		/// </summary>
		static float[] mipmapbias_values = {
			-2.0f, -1.0f, 0, 1.0f, 2.0f,
		};

		static string[] mipmapbias_names = {
			"-2", "-1", "0", "1", "2",
		};

		/// <summary>
		/// Index 2 selects the 0 entry of mipmapbias_values, i.e. no bias by default.
		/// </summary>
		static int mipmapbias_idx = 2;

		/// <summary>
		/// Filled only on Repaint passes in OnGUI and read by HitTest.
		/// </summary>
		Rect rc_toolbar;

		Rect rc_view;

		bool _visible;

		Vector2 spos = Vector2.zero;

		/// <summary>
		/// Eight stored command slots; LoadConfig and SaveConfig loop over exactly 8 indices and
		/// append the index to one key prefix per slot.
		/// </summary>
		string[] gm_cmd = new string[8];

		string _sys_info_str = null;

		float _sys_info_timeout = 0;

		/// <summary>
		/// Editable in the Log tab through ValueFieldButton; starts effectively unlimited.
		/// </summary>
		int log_max = int.MaxValue;

		string log_filter = null;

		string log_str = null;

		/// <summary>
		/// Reset to 0 whenever the log filter text or the log type changes in OnGUI.
		/// </summary>
		float log_time = 0;

		string trigger_id = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(185494);

		string scene_id = "";

		int tex_limit = -1;

		float terrain_scale = 1;

		int dump_aoi_id = 0;

		int qualit_level = -1;

		string _nick = null;

		GUIStyle _log_style = GUIStyle.none;

		int hour_sec = 0;

		int fun_id = 0;

		int fangchenmi_space = 0;

		string unity_adid = "";

		string keychain_key = "";

		int achivementid = 0;

		string urlvalue = "";

		bool trigger_editor = true;

		string trigger_script = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(215126);

		static int test_res_id1 = 0;
		static int test_res_id2 = 0;
		static int test_res_id = 0;

		static int test_count = 0;
		static ObjModelQuality model_quality = ObjModelQuality.Default;

		static List<ObjBehaviour> test_obj_list = new List<ObjBehaviour> ();

		int _eff_num = 0;

		static string _lua_src = "";

		static string _lua_ret = "";

		string _eff_res_id = "";

		/// <summary>
		/// Opens the panel: hooks OnGUI into the app's GUI event, enables layout, selects the
		/// Command tab with Error logs, then loads stored fields.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Show()
		{
			// Guards against a second subscription, which would make OnGUI run twice per GUI
			// event.
			if (_visible)
				return;

			_visible = true;

			App.OnGUIEvent += OnGUI;

			App.main.useGUILayout = true;

			type = Type.Command;
			log_type = LogType.Error;

			LoadConfig();
		}
		
		/// <summary>
		/// Closes the panel, mirroring Show: unhooks OnGUI, disables layout and persists the
		/// fields.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Hide()
		{
			// Without this guard a hidden panel would be unsubscribed and saved again.
			if (!_visible)
				return;

			_visible = false;

			App.OnGUIEvent -= OnGUI;

			App.main.useGUILayout = false;

			SaveConfig();
		}

		bool _eft_dump_tree = false;

		static readonly string[] _time_scale_names;

		static readonly float[] _time_scale_values;

		static readonly string[] _prof_names;

		int _prof;

		static int[] fps_values;

		static string[] fps_names;

		static int fps_idx;

		static string _time_scale_str;

		int _sleep_time_idx;

		int _func_id;

		string _func_msg;

		bool _test_role_random_appear;

		int _test_role_count;

		float _test_role_range;

		List<ObjBehaviour> _test_role_list;

		Task _task_test_head_info;

		entity.BufferBase[] _buff_arr;

		/// <summary>
		/// Reads persisted fields, falling back to empty strings or 0, except the test role count
		/// and range, which default to 10.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void LoadConfig()
		{
			for (int i = 0; i < 8; i++) {
				gm_cmd[i] = MyPlayerPrefs.GetString (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(352610) + i, "");
			}

			scene_id = MyPlayerPrefs.GetString (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(352668), "");

			dump_aoi_id = MyPlayerPrefs.GetInt (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(352696), 0);

			trigger_id = MyPlayerPrefs.GetString (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(352636), "");
			trigger_script = MyPlayerPrefs.GetString (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(352730), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(352548));

			test_res_id1 = MyPlayerPrefs.GetInt (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(352770), 0);
			test_res_id2 = MyPlayerPrefs.GetInt (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(352806), 0);

			test_count = MyPlayerPrefs.GetInt (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(352874), 0);

			_eff_res_id = MyPlayerPrefs.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(352842), "");

			_test_role_count = MyPlayerPrefs.GetInt(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(352906), 10);
			_test_role_range = MyPlayerPrefs.GetFloat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(352948), 10);
		}

		/// <summary>
		/// Writes the same fields LoadConfig reads; called on Hide and after any GUI change in
		/// OnGUI.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void SaveConfig()
		{
			for (int i = 0; i < 8; i++) {
				MyPlayerPrefs.SetString (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(352610) + i, gm_cmd[i]);
			}

			MyPlayerPrefs.SetString (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(352668), scene_id);

			MyPlayerPrefs.SetInt (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(352696), dump_aoi_id);

			MyPlayerPrefs.SetString (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(352990), trigger_id);
			MyPlayerPrefs.SetString (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(352730), trigger_script);

			MyPlayerPrefs.SetInt (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(352770), test_res_id1);
			MyPlayerPrefs.SetInt (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(352806), test_res_id2);

			MyPlayerPrefs.SetInt (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(352874), test_count);

			MyPlayerPrefs.SetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(352842), _eff_res_id);

			MyPlayerPrefs.SetInt(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(352906), _test_role_count);
			MyPlayerPrefs.SetFloat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(352948), _test_role_range);
		}

		/// <summary>
		/// Returns false while hidden; otherwise true if the point is inside the toolbar or the
		/// view. When collapsed rc_view is a zero rect, so only the toolbar can match.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool HitTest(Vector2 pos)
		{
			if (!_visible) return false;

			if (rc_toolbar.Contains (pos))
				return true;
			bool ret =  rc_view.Contains (pos);
			return ret;
		}

		int _time_scale = 0;

		bool _time_pause = false;

		[MethodImpl(MethodImplOptions.NoInlining)]
		void OnGUI()
		{
			// Layout results from GUILayoutUtility.GetLastRect are only meaningful on Repaint, so
			// rects are captured only then.
			bool have_focus = (UnityEngine.Event.current.type == EventType.Repaint);

			// Cleared here so the check at the end reflects only controls changed during this
			// pass.
			GUI.changed = false;

			GUILayout.BeginVertical ();
			{
				if (!_is_min_size)
				{
					// Button 0 collapses without changing the tab, button 8 hides the panel, and
					// any other index becomes the new tab.
					int type_type = GUILayout.Toolbar ((int)type, type_names);
					if (type_type == 0)
					{
						_is_min_size = true;
					}
					else if (type_type == 8)
					{
						Hide();
						return;
					}
					else if (type_type > 0)
					{
						type = (Type)type_type;
					}

					switch (type) {
					case Type.Log:
						{
							// The toggles below write straight into fields of App.config and
							// BaseApp.config, so they take effect without a separate apply step.
							var config = App.config;
							var base_config = BaseApp.config;

							GUILayout.BeginHorizontal();
							config.trace_game_state = GUILayout.Toggle (config.trace_game_state, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353020), new GUILayoutOption[0] {});
							config.trace_www = GUILayout.Toggle (config.trace_www, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353044), new GUILayoutOption[0] {});
							base_config.trace_autoplay = GUILayout.Toggle (base_config.trace_autoplay, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353054), new GUILayoutOption[0] {});
							base_config.trace_guide = GUILayout.Toggle (base_config.trace_guide, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353074), new GUILayoutOption[0] {});
							base_config.trace_protobuf = GUILayout.Toggle (base_config.trace_protobuf, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353088), new GUILayoutOption[0] {});

							_log_wrap = GUILayout.Toggle(_log_wrap, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353108), new GUILayoutOption[0] {});

							this.ValueFieldButton<int> (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353120), ref log_max, null);

							if (GUILayout.Button(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353140), new GUILayoutOption[0] {}))
							{
								// Copies the current log_str to the system clipboard.
								AppUtils.SetClipboard(log_str);
							}
							if (GUILayout.Button(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353152), new GUILayoutOption[0] {}))
							{
								PluginApp.ClearAllLogs();
							}

							GUILayout.Label(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353166), new GUILayoutOption[0] {});
							string log_filter_new = GUILayout.TextField(log_filter, GUILayout.Width(GUIScale.Scale(200)));
							// A changed filter also zeroes log_time, the same as a change of log
							// type below.
							if (log_filter_new != log_filter)
							{
								log_filter = log_filter_new;
								log_time = 0;
							}
							GUILayout.EndHorizontal();

							LogType new_log_type = (LogType)GUILayout.Toolbar ((int)log_type, log_type_names);
							if (new_log_type != log_type) {
								log_type = new_log_type;
								log_time = 0;
							}
						}
						break;

					case Type.Info:
						InfoType new_info_type = (InfoType)GUILayout.Toolbar ((int)info_type, info_type_names);
						info_type = new_info_type;
						break;

					case Type.Test:
						test_type = (TestType)GUILayout.Toolbar ((int)test_type, test_type_names);
						break;
					}
				}
				else
				{
					// Passing -1 leaves no button selected, so pressing the only button returns 0
					// and expands the panel.
					int min_cmd = GUILayout.Toolbar (-1, type_names2);
					if (min_cmd == 0)
					{
						_is_min_size = false;
					}
					else if (min_cmd == 1)
					{
						Hide();
						return;
					}
				}
			}
			GUILayout.EndVertical();

			if (have_focus)
			{
				rc_toolbar = GUILayoutUtility.GetLastRect();
			}

			// No view is drawn when collapsed or with no tab, and a zero rect keeps HitTest from
			// matching stale view bounds.
			if (_is_min_size || type == Type.None)
			{
				rc_view.Set(0, 0, 0, 0);
			}
			else
			{
				// spos carries the scroll offset across frames so the view does not jump back to
				// the top.
				spos = GUILayout.BeginScrollView(spos, GUI.skin.GetStyle(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(200948)));
				DrawView(type);
				// Scaled padding below the tab content.
				GUILayout.Space(GUIScale.Scale(20));
				GUILayout.EndScrollView();

				if (have_focus)
				{
					rc_view = GUILayoutUtility.GetLastRect();
				}
			}

			// Persists immediately so edits survive even if Hide is never called.
			if (GUI.changed)
			{
				SaveConfig();
			}
		}
	}
}
