/*
 * Draws the body of the debug control panel for one selected tab, using Unity's immediate-mode
 * GUILayout, so DrawView runs on every GUI event and rebuilds its controls from scratch each time.
 * Most controls read a value and write the result straight back to a static or shared field, so
 * the game sees a change as soon as the user clicks. Per-instance fields hold state that must
 * outlive one GUI pass: the command texts, the cached system info and log text, the scene id and
 * the trigger script. Every Begin layout call is matched by an End call before each return, which
 * GUILayout requires.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

using UnityEngine;

using Object = UnityEngine.Object;

namespace gmt
{
	internal partial class GMTControlPanel
	{
		/// <summary>
		/// Chooses one view by the tab type and returns after drawing it; a type that matches no
		/// branch draws nothing. The Info and Test tabs branch again on info_type and test_type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawView(GMTControlPanel.Type type)
		{
			if (type == GMTControlPanel.Type.Config)
			{
				// Config and BaseConfig are two separate objects, so each toggle below writes to
				// the object that owns its flag.
				Config config = App.config;
				BaseConfig config2 = BaseApp.config;
				// The horizontal group holds two vertical columns: the flags and limits on the
				// left, the layer switches on the right.
				GUILayout.BeginHorizontal(new GUILayoutOption[0]);
				GUILayout.BeginVertical(new GUILayoutOption[0]);
				// Each toggle is given the current value and its result is assigned back, so the
				// flag only changes when the user clicks it.
				Log.Enable = GUILayout.Toggle(Log.Enable, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353182), new GUILayoutOption[0]);
				config.trace_game_state = GUILayout.Toggle(config.trace_game_state, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353206), new GUILayoutOption[0]);
				config2.trace_small_map = GUILayout.Toggle(config2.trace_small_map, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353242), new GUILayoutOption[0]);
				MainRoleControl.EnableTraceInput = GUILayout.Toggle(MainRoleControl.EnableTraceInput, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353276), new GUILayoutOption[0]);
				CoinDozerModel.OpenCoinInApp = GUILayout.Toggle(CoinDozerModel.OpenCoinInApp, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353304), new GUILayoutOption[0]);
				SdkToolControl.DebugFlag = GUILayout.Toggle(SdkToolControl.DebugFlag, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353346), new GUILayoutOption[0]);
				SdkToolControl.SelteNorChargeOpenFlag = GUILayout.Toggle(SdkToolControl.SelteNorChargeOpenFlag, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353368), new GUILayoutOption[0]);
				config2.show_other_appear = GUILayout.Toggle(config2.show_other_appear, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353412), new GUILayoutOption[0]);
				config2.show_other_attack = GUILayout.Toggle(config2.show_other_attack, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353450), new GUILayoutOption[0]);
				config2.show_alliance = GUILayout.Toggle(config2.show_alliance, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353488), new GUILayoutOption[0]);
				config2.show_fps = GUILayout.Toggle(config2.show_fps, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353518), new GUILayoutOption[0]);
				config2.show_ex_effect = GUILayout.Toggle(config2.show_ex_effect, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353538), new GUILayoutOption[0]);
				config2.show_scene_things = GUILayout.Toggle(config2.show_scene_things, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353570), new GUILayoutOption[0]);
				PluginMM.voucher.model.testGoogleBill = GUILayout.Toggle(PluginMM.voucher.model.testGoogleBill, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353608), new GUILayoutOption[0]);
				mygui2.UIChain.HideUI = GUILayout.Toggle(mygui2.UIChain.HideUI, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353642), new GUILayoutOption[0]);
				resource.FileManager.IsLoadAllFileSync = GUILayout.Toggle(resource.FileManager.IsLoadAllFileSync, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353660), new GUILayoutOption[0]);
				resource.FileManager.IsLoadAllAnimSync = GUILayout.Toggle(resource.FileManager.IsLoadAllAnimSync, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353692), new GUILayoutOption[0]);
				resource.FileManager.IsLoadAllImageSync = GUILayout.Toggle(resource.FileManager.IsLoadAllImageSync, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353724), new GUILayoutOption[0]);
				// Passes each limit by ref, so any new value from ValueFieldButton lands directly
				// in the field, for example the download manager's remote and local loading
				// limits.
				this.ValueFieldButton<int>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353758), ref config2.max_3d_model, null);
				this.ValueFieldButton<int>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353786), ref resource.DownloadManager.maxLoadingRemote, null);
				this.ValueFieldButton<int>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353816), ref resource.DownloadManager.maxLoadingLocal, null);
				GUILayout.EndVertical();
				GUILayout.BeginVertical(new GUILayoutOption[0]);
				// Calls ConfigLayerVisible once for each of these layers, in this fixed order.
				ConfigLayerVisible(ObjLayer.Default);
				ConfigLayerVisible(ObjLayer.Scene);
				ConfigLayerVisible(ObjLayer.Building);
				ConfigLayerVisible(ObjLayer.Tree);
				ConfigLayerVisible(ObjLayer.Monster);
				ConfigLayerVisible(ObjLayer.Terrain);
				ConfigLayerVisible(ObjLayer.Water);
				ConfigLayerVisible(ObjLayer.Grass);
				ConfigLayerVisible(ObjLayer.Npc);
				ConfigLayerVisible(ObjLayer.Role);
				ConfigLayerVisible(ObjLayer.TransparentFX);
				ConfigLayerVisible(ObjLayer.Pet);
				ConfigLayerVisible(ObjLayer.Item);
				ConfigLayerVisible(ObjLayer.Drop);
				ConfigLayerVisible(ObjLayer.Effect);
				ConfigLayerVisible(ObjLayer.Shadow);
				PluginMM.camera.Overdraw = GUILayout.Toggle(PluginMM.camera.Overdraw, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(247566), new GUILayoutOption[0]);
				GUILayout.EndVertical();
				GUILayout.EndHorizontal();
				return;
			}

			// Draws eight rows of saved GM commands, each with its own text field and send button.
			if (type == GMTControlPanel.Type.Command)
			{
				// The bound of 8 is fixed, so gm_cmd must hold at least eight entries, and none of
				// them may be null because StartsWith is called on each one.
				for (int i = 0; i < 8; i++)
				{
					GUILayout.BeginHorizontal(new GUILayoutOption[0]);
					GUILayout.Label(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353846), new GUILayoutOption[]
					{
						GUILayout.ExpandWidth(true)
					});
					string text = this.gm_cmd[i];
					// Makes every entry begin with one of the two accepted prefixes before it is
					// shown.
					if (!text.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(249306)) && !text.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(200122)))
					{
						// When neither prefix matches, the first two characters are dropped and
						// the first prefix is put in front; an entry shorter than two characters
						// becomes just that prefix.
						text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(249306) + ((text.Length >= 2) ? text.Substring(2) : "");
					}
					// The field is scaled through GUIScale so its 200-unit width keeps up with the
					// panel's scaling.
					text = GUILayout.TextField(text, new GUILayoutOption[]
					{
						GUILayout.Width((float)GUIScale.Scale(200))
					});
					if (GUILayout.Button(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353864), new GUILayoutOption[0]))
					{
						// Sends the text as returned by the field during this same pass, so an
						// edit is sent even before it is stored.
						PluginMM.chat.GMTSendCmd(text);
					}
					// Writing the text back keeps the edit for the next GUI pass; without it every
					// keystroke would be lost.
					this.gm_cmd[i] = text;
					GUILayout.EndHorizontal();
				}
				return;
			}

			if (type == GMTControlPanel.Type.Info)
			{
				// The account page reads the platform, account, timer, server and proxy models and
				// shows each value as one labelled row.
				if (this.info_type == GMTControlPanel.InfoType.Account)
				{
					PlatformInfo platform = MM.game_loader.model.platform;
					LabelField(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353874), platform.name);
					AccountInfoRegion account_region = BaseMM.base_loader.model.account_region;
					LabelField(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353894), account_region.account);
					LabelField(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353912), PluginMM.timer.model.online_seconds);
					LabelField(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353942), PluginMM.timer.model.online_status);
					LabelField(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353972), PluginMM.timer.model.last_tip_time);
					LabelField(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354002), PluginMM.timer.model.hour_sec);
					LabelField(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(139016), account_region.pid);
					LabelField(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354022), SceneResPack.LessPreload.ToString());
					ServerInfoRegion server_region = BaseMM.base_loader.model.server_region;
					LabelField(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354050), server_region.title);
					LabelField(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354066), server_region.server_id);
					LabelField(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354088), server_region.id);
					ServerInfoProxy server_proxy = BaseMM.base_loader.model.server_proxy;
					LabelField(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354120), server_proxy.product_id);
					LabelField(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354144), server_proxy.aid);
					LabelField(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354154), server_proxy.voucher_aid);
					LabelField(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354180), server_proxy.proxy_host);
					LabelField(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354204), server_proxy.proxy_ips);
					LabelField(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(147508), server_proxy.port);
					LabelField(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354226), server_proxy.data_path);
					// These two remote ini files supply the file-list versions and DLL versions
					// for the two rows below.
					RemoteIniFile inner_empty_ini = AppLoader.remote_version_info1;
					RemoteIniFile outer_empty_ini = BaseAppLoader.remote_version_info2;
					LabelField(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354248), FormatVersion(inner_empty_ini.GetFlistVer()));
					LabelField(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354272), FormatVersion(outer_empty_ini.GetFlistVer()));
					GUILayout.BeginHorizontal(new GUILayoutOption[0]);
					// Each DLL row gets its own horizontal group so the version label and its
					// switch button share one line.
					LabelField(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354296), GetDllVer(inner_empty_ini, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354316), BaseApp.is_debug));
					// The button only appears while the matching is_debug flag is false; true
					// switches the base side and false the plugin side.
					if (!BaseApp.is_debug && GUILayout.Button(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354336), new GUILayoutOption[0]))
					{
						UseDebugDll(true);
					}
					GUILayout.EndHorizontal();
					GUILayout.BeginHorizontal(new GUILayoutOption[0]);
					LabelField(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354366), GetDllVer(outer_empty_ini, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354386), PluginApp.is_debug));
					if (!PluginApp.is_debug && GUILayout.Button(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354336), new GUILayoutOption[0]))
					{
						UseDebugDll(false);
					}
					GUILayout.EndHorizontal();
					// Returns early when there is no role yet, so the name, id and level rows are
					// skipped while there is no role.
					entity.Character character = PluginMM.role.model.role;
					if (character == null)
					{
						return;
					}
					LabelField(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18962), character.nick);
					LabelField(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22122), character.gcid);
					LabelField(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13566), character.level);
					return;
				}

				if (this.info_type == GMTControlPanel.InfoType.SysInfo)
				{
					// Rebuilds the system info text at most once every three seconds of Time.time
					// and otherwise reuses the cached string; the first pass always builds it
					// because the cache starts out null.
					if (this._sys_info_str == null || Time.time > this._sys_info_timeout)
					{
						StringBuilder sysinfo = new StringBuilder();
						MySystemInfo.GetAllInfo(sysinfo);
						this._sys_info_str = sysinfo.ToString();
						this._sys_info_timeout = Time.time + 3f;
					}
					// The text-area style is made once and kept in _log_style, which the log view
					// also uses.
					if (this._log_style == null)
					{
						this._log_style = new GUIStyle(GUI.skin.textArea);
					}
					GUILayout.Label(this._sys_info_str, this._log_style, new GUILayoutOption[0]);
					return;
				}

				if (this.info_type == GMTControlPanel.InfoType.MemoryInfo)
				{
					GUILayout.BeginHorizontal(new GUILayoutOption[0]);
					// Integer division by 1048576 turns bytes into whole mebibytes, discarding the
					// remainder; 52,428,800 bytes shows as 50.
					LabelField(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354412), (GC.GetTotalMemory(false) / 1048576L).ToString() + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354434));
					// Puts allocated and reserved memory on one line, both in mebibytes, with a
					// separator string between them.
					LabelField(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354444), string.Concat(new object[]
					{
						Profiler.GetTotalAllocatedMemory() / 1048576u,
						JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(200122),
						Profiler.GetTotalReservedMemory() / 1048576u,
						JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354434)
					}));
					GUILayout.EndHorizontal();
					GUILayout.BeginHorizontal(new GUILayoutOption[0]);
					// The buttons in this row and the next each run one cleanup or dump call when
					// clicked, on the pass in which the click is seen.
					if (GUILayout.Button(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354472), new GUILayoutOption[0]))
					{
						Resources.UnloadUnusedAssets();
					}
					if (GUILayout.Button(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354510), new GUILayoutOption[0]))
					{
						GC.Collect();
					}
					if (GUILayout.Button(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354518), new GUILayoutOption[0]))
					{
						// Hands whatever BaseApp.UnloadUnusedAndGC returns to Task.Run, rather
						// than calling the two steps separately as the buttons before it do.
						Task.Run(BaseApp.UnloadUnusedAndGC());
					}
					if (GUILayout.Button(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354556), new GUILayoutOption[0]))
					{
						MySystemInfo.DumpLeakMemory();
					}
					if (GUILayout.Button(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354578), new GUILayoutOption[0]))
					{
						MySystemInfo.DumpResInfo();
					}
					if (GUILayout.Button(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354608), new GUILayoutOption[0]))
					{
						MemoryProfile.Dump();
					}
					GUILayout.EndHorizontal();
					GUILayout.BeginHorizontal(new GUILayoutOption[0]);
					// This row clears caches of different kinds: bundles, hidden scene bundles,
					// object and item caches, UI preloads, the DB and all plugin caches.
					if (GUILayout.Button(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354642), new GUILayoutOption[0]))
					{
						resource.BundleManager.ClearCache(false);
					}
					if (GUILayout.Button(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354670), new GUILayoutOption[0]))
					{
						resource.BundleManager.ClearHiddenSceneBundles();
					}
					if (GUILayout.Button(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354696), new GUILayoutOption[0]))
					{
						GameObjectCache.ClearAllCaches();
					}
					if (GUILayout.Button(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354732), new GUILayoutOption[0]))
					{
						ItemCache.instance.ClearAll(false);
					}
					if (GUILayout.Button(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354766), new GUILayoutOption[0]))
					{
						mygui2.UILogic.ClearPreload();
					}
					if (GUILayout.Button(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354796), new GUILayoutOption[0]))
					{
						DBUtils.ClearDB();
					}
					if (GUILayout.Button(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354818), new GUILayoutOption[0]))
					{
						PluginApp.ClearAllCaches();
					}
					GUILayout.EndHorizontal();
					GUILayout.BeginHorizontal(new GUILayoutOption[0]);
					GUILayout.Label(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354840), new GUILayoutOption[0]);
					// The trace toggle and the reset and clear buttons act on every
					// GameObjectCache at once; the rows below act on one cache each.
					GameObjectCache.EnableTrace = GUILayout.Toggle(GameObjectCache.EnableTrace, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354886), new GUILayoutOption[0]);
					if (GUILayout.Button(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354900), new GUILayoutOption[0]))
					{
						GameObjectCache.ResetAllCounter();
					}
					if (GUILayout.Button(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354818), new GUILayoutOption[0]))
					{
						GameObjectCache.ClearAllCaches();
					}
					GUILayout.EndHorizontal();
					// Adds one row per cache: a formatted line with its name, limits and counters,
					// then buttons that reset or clear only that cache.
					using (List<GameObjectCache>.Enumerator enumerator = GameObjectCache.GetAllCaches().GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							GameObjectCache current = enumerator.Current;
							GUILayout.BeginHorizontal(new GUILayoutOption[0]);
							// The format string takes seven arguments in this order: name,
							// MaxItem, MaxSame, CurCount, AddCount, GetCount and MissCount.
							string arg = string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354922), new object[]
							{
								current.Name,
								current.MaxItem,
								current.MaxSame,
								current.CurCount,
								current.AddCount,
								current.GetCount,
								current.MissCount
							});
							GUILayout.Label(arg, new GUILayoutOption[0]);
							if (GUILayout.Button(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(355068), new GUILayoutOption[0]))
							{
								current.ResetCounter();
							}
							if (GUILayout.Button(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(353152), new GUILayoutOption[0]))
							{
								current.ClearCache();
							}
							GUILayout.EndHorizontal();
						}
					}
					// Returns without the preload line when GetPreloadNames gives null; otherwise
					// the names are joined into one label.
					List<string> list2 = mygui2.UILogic.GetPreloadNames();
					if (list2 == null)
					{
						return;
					}
					GUILayout.Label(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(355082) + string.Join(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226936), list2.ToArray()), new GUILayoutOption[0]);
					return;
				}

				// Shows one formatted line each for the app id, the working paths, the resource
				// URL, the save and cache paths, and the lost and cached counts.
				if (this.info_type == GMTControlPanel.InfoType.PathInfo)
				{
					GUILayout.Label(string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(355120), BuilderConfig.GetAppId()), new GUILayoutOption[0]);
					// Path.GetFullPath resolves the given relative path against the process's
					// current directory.
					GUILayout.Label(string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(355144), Path.GetFullPath(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226508))), new GUILayoutOption[0]);
					GUILayout.Label(string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(355172), Application.dataPath), new GUILayoutOption[0]);
					GUILayout.Label(string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(355200), Application.streamingAssetsPath), new GUILayoutOption[0]);
					GUILayout.Label(string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(355250), Application.temporaryCachePath), new GUILayoutOption[0]);
					GUILayout.Label(string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(355298), Application.persistentDataPath), new GUILayoutOption[0]);
					GUILayout.Label(string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(355346), Config.res_url), new GUILayoutOption[0]);
					GUILayout.Label(string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(355372), BaseMM.base_loader.model.server_proxy.data_path), new GUILayoutOption[0]);
					GUILayout.Label(string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(355414), App.GetLocalSavePath(null)), new GUILayoutOption[0]);
					GUILayout.Label(string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(355458), resource.CacheManager.GetAssetPath()), new GUILayoutOption[0]);
					GUILayout.Label(string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(355494), resource.CacheManager.GetLostNum(), resource.CacheManager.GetCachedNum()), new GUILayoutOption[0]);
					return;
				}

				// Walks every SkinnedMeshRenderer under the object root and builds a text report,
				// one line per renderer.
				if (this.info_type == GMTControlPanel.InfoType.AnimatInfo)
				{
					GameObject root = PluginMM.obj.GetRoot();
					SkinnedMeshRenderer[] componentsInChildren = root.GetComponentsInChildren<SkinnedMeshRenderer>();
					StringBuilder sysinfo = new StringBuilder();
					int heavy_count = 0;
					int light_count = 0;
					SkinnedMeshRenderer[] array = componentsInChildren;
					for (int j = 0; j < array.Length; j++)
					{
						SkinnedMeshRenderer val = array[j];
						// Each renderer must have an ObjBehaviour among its parents, because its
						// Data supplies the aoi id and type printed at the start of the line.
						ObjBehaviour componentInParent = val.GetComponentInParent<ObjBehaviour>();
						ObjData data = componentInParent.Data;
						sysinfo.AppendFormat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(355554), data.aoi_id, ObjUtils.AoiType2Name(data.aoi_type), data.aoi_type);
						// The bone count decides the class below and is also printed with the
						// mesh's vertex count.
						int bone_count = val.bones.Length;
						Mesh sharedMesh = val.sharedMesh;
						sysinfo.AppendFormat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(355616), val.name, bone_count, sharedMesh.vertexCount);
						// Fewer than 30 bones counts as light and 30 or more as heavy, so 29 bones
						// is light and 30 is heavy.
						if (bone_count < 30)
						{
							light_count++;
						}
						else
						{
							heavy_count++;
						}
						sysinfo.AppendLine();
					}
					// The summary shows the total, light and heavy counts; the light and heavy
					// counts add up to the total.
					GUILayout.Label(string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(355682), componentsInChildren.Length, light_count, heavy_count), new GUILayoutOption[0]);
					GUILayout.Label(sysinfo.ToString(), new GUILayoutOption[0]);
				}
				return;
			}

			if (type == GMTControlPanel.Type.Log)
			{
				// Upper bound on the characters shown, so a long log does not produce a huge
				// label.
				int max_length = 16384;
				// Rebuilds the text at most once per second of unscaled time, so the refresh keeps
				// running when the game's time scale is zero.
				if (Time.unscaledTime - this.log_time > 1f)
				{
					this.log_time = Time.unscaledTime;
					// Each log type reads from its own source list; all of them are cut down by
					// GetLastLines using the current filter and log_max.
					if (this.log_type == GMTControlPanel.LogType.Error)
					{
						this.log_str = StringUtils.GetLastLines(MyExpception.ErrorList, this.log_filter, this.log_max);
					}
					else if (this.log_type == GMTControlPanel.LogType.Warning)
					{
						this.log_str = StringUtils.GetLastLines(MyExpception.WarningList, this.log_filter, this.log_max);
					}
					else if (this.log_type == GMTControlPanel.LogType.Info)
					{
						this.log_str = StringUtils.GetLastLines(MyExpception.InfoList, this.log_filter, this.log_max);
					}
					else if (this.log_type == GMTControlPanel.LogType.Network)
					{
						this.log_str = StringUtils.GetLastLines(Log.NetLogList, this.log_filter, this.log_max);
					}
					else if (this.log_type == GMTControlPanel.LogType.Guide)
					{
						this.log_str = StringUtils.GetLastLines(task_guide.GuideManager.GetLogs(), this.log_filter, this.log_max);
					}
					else if (this.log_type == GMTControlPanel.LogType.Trigger)
					{
						this.log_str = StringUtils.GetLastLines(scenario.TriggerManager.Logs, this.log_filter, this.log_max);
					}
					else if (this.log_type == GMTControlPanel.LogType.Cache)
					{
						this.log_str = StringUtils.GetLastLines(GameObjectCache.Logs, this.log_filter, this.log_max);
					}
					else if (this.log_type == GMTControlPanel.LogType.Download)
					{
						this.log_str = StringUtils.GetLastLines(resource.DownloadManager.NameList.List, this.log_filter, this.log_max);
					}
					// Keeps only the tail: a 20,000-character log gives Substring(3616), which
					// keeps the last 16,384 characters.
					if (this.log_str.Length > max_length)
					{
						this.log_str = this.log_str.Substring(this.log_str.Length - max_length);
					}
				}
				if (this._log_style == null)
				{
					this._log_style = new GUIStyle(GUI.skin.textArea);
				}
				// Word wrap follows the static _log_wrap flag on every pass, so changing the flag
				// takes effect on the next draw.
				this._log_style.wordWrap = GMTControlPanel._log_wrap;
				GUILayout.Label(this.log_str, this._log_style, new GUILayoutOption[0]);
				return;
			}

			if (type == GMTControlPanel.Type.Test)
			{
				// Hands drawing to the DrawTest method that matches test_type; a test type with no
				// branch here draws nothing.
				if (this.test_type == GMTControlPanel.TestType.Animat)
				{
					this.DrawTestAnimat();
				}
				else if (this.test_type == GMTControlPanel.TestType.Effect)
				{
					this.DrawTestEffect();
				}
				else if (this.test_type == GMTControlPanel.TestType.Timer)
				{
					this.DrawTestTimer();
				}
				else if (this.test_type == GMTControlPanel.TestType.Gui)
				{
					this.DrawTestGui();
				}
				else if (this.test_type == GMTControlPanel.TestType.Fight)
				{
					this.DrawTestFight();
				}
				else if (this.test_type == GMTControlPanel.TestType.Res)
				{
					this.DrawTestRes();
				}
				else if (this.test_type == GMTControlPanel.TestType.Network)
				{
					this.DrawTestNetwork();
				}
				else if (this.test_type == GMTControlPanel.TestType.Funcs)
				{
					this.DrawTestFuncs();
				}
				else if (this.test_type == GMTControlPanel.TestType.Others)
				{
					this.DrawTestOthers();
				}
				return;
			}

			if (type == GMTControlPanel.Type.Scenario)
			{
				// The scene header line is only drawn while GetCurrentPack returns a pack.
				SceneResPack currentPack = PluginMM.scene.GetCurrentPack();
				if (currentPack != null)
				{
					string arg2 = string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(355754), currentPack.scene_id, currentPack.tri_bundle);
					GUILayout.Label(arg2, new GUILayoutOption[0]);
				}
				GUILayout.BeginHorizontal(new GUILayoutOption[0]);
				if (GUILayout.Button(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(355808), new GUILayoutOption[0]))
				{
					PluginMM.scenario.DebugDump();
				}
				if (GUILayout.Button(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(355838), new GUILayoutOption[0]))
				{
					// Writes the trigger logs out through Log.LogInfo as one block of lines.
					Log.LogInfo(StringUtils.ToLines(scenario.TriggerManager.Logs), new object[0]);
				}
				if (GUILayout.Button(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(355860), new GUILayoutOption[0]))
				{
					PluginMM.scenario.DebugReloadTriggers();
				}
				GUILayout.EndHorizontal();
				// These toggles write straight to TriggerManager's static EnableLog and SkipTalk
				// flags.
				scenario.TriggerManager.EnableLog = GUILayout.Toggle(scenario.TriggerManager.EnableLog, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(355894), new GUILayoutOption[0]);
				scenario.TriggerManager.SkipTalk = GUILayout.Toggle(scenario.TriggerManager.SkipTalk, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(355918), new GUILayoutOption[0]);
				GUILayout.BeginHorizontal(new GUILayoutOption[0]);
				GUILayout.Label(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(355940), new GUILayoutOption[0]);
				// The scene id is kept as raw text between passes and is only parsed when the
				// button is pressed.
				this.scene_id = GUILayout.TextField(this.scene_id, new GUILayoutOption[0]);
				if (GUILayout.Button(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(355958), new GUILayoutOption[0]))
				{
					int num4 = 0;
					// Only a valid integer is sent; text such as "12a" fails TryParse and the
					// click does nothing.
					if (int.TryParse(this.scene_id, out num4))
					{
						PluginMM.chat.GMTSendCmd(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(355970) + num4);
					}
				}
				if (GUILayout.Button(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(356000), new GUILayoutOption[0]))
				{
					PluginMM.scene.MoveToLastScene();
				}
				GUILayout.EndHorizontal();
				// The script editor is only drawn while trigger_editor is on; turning it off
				// returns here.
				this.trigger_editor = GUILayout.Toggle(this.trigger_editor, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(356014), new GUILayoutOption[0]);
				if (!this.trigger_editor)
				{
					return;
				}
				GUILayout.BeginHorizontal(new GUILayoutOption[0]);
				// The script text persists in trigger_script, so the editor keeps its contents
				// while hidden.
				this.trigger_script = GUILayout.TextArea(this.trigger_script, new GUILayoutOption[]
				{
					GUILayout.Width(500f),
					GUILayout.Height(200f)
				});
				// Runs the whole text in the area through DebugRunScript each time the button is
				// clicked.
				if (GUILayout.Button(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(356026), new GUILayoutOption[]
				{
					GUILayout.Width(100f),
					GUILayout.Height(60f)
				}))
				{
					PluginMM.scenario.DebugRunScript(this.trigger_script);
				}
				GUILayout.EndHorizontal();
				return;
			}

			// Quality is the last tab handled; any other type returns without drawing.
			if (type != GMTControlPanel.Type.Quality)
			{
				return;
			}
			// QualitySettings.masterTextureLimit is only set when ValueFieldButton returns true,
			// not on every pass.
			if (this.ValueFieldButton<int>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(356034), ref this.tex_limit, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(356074)))
			{
				QualitySettings.masterTextureLimit = this.tex_limit;
			}
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			GUILayout.Label(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(356084), new GUILayoutOption[0]);
			// The toolbar returns the selected index, and mipmapbias_names and mipmapbias_values
			// are read at that same index, so the two arrays must be in the same order.
			int selected = GUILayout.Toolbar(GMTControlPanel.mipmapbias_idx, GMTControlPanel.mipmapbias_names, new GUILayoutOption[0]);
			// Applies the bias only when the selection changes, not on every GUI pass.
			if (selected != GMTControlPanel.mipmapbias_idx)
			{
				GMTControlPanel.mipmapbias_idx = selected;
				QualityUtils.DebugSetMipmapBias(GMTControlPanel.mipmapbias_values[selected]);
			}
			GUILayout.EndHorizontal();
			// The toggle is on only while tex_quality is exactly 1; any other value shows as off.
			bool flag = App.config.tex_quality == 1;
			bool flag2 = GUILayout.Toggle(flag, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(356108), new GUILayoutOption[0]);
			// Writes only after a click changes the toggle: on stores 1 and off stores 2, so a
			// stored value other than 1 or 2 stays until the user changes the toggle.
			if (flag != flag2)
			{
				App.config.tex_quality = (flag2 ? 1 : 2);
				Log.LogGameState(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(356118), new object[]
				{
					App.config.tex_quality
				});
			}
		}
	}
}
