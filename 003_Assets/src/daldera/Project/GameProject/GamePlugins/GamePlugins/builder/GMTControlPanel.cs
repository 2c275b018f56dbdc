/*
 * Draws debug rows of a control panel with Unity's immediate-mode GUILayout, so each Draw method
 * must run inside OnGUI, and a click is handled in the same frame its button reports true. Clicks
 * act directly on game singletons: function-open lookup, network connections, the download list,
 * spawned test roles and floating fight text. Spawned roles are tracked in _test_role_list, which
 * _SetTestRoleCount resizes through _AddTestRole. The head-info test is a coroutine held in
 * _task_test_head_info that feeds random texts to ShowFightText, which caches its buff table in
 * _buff_arr.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using entity;
using resource;

namespace gmt
{
	internal partial class GMTControlPanel
	{
		// ---------------------------------
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void DrawTestFuncs()
		{
			GUILayout.BeginHorizontal();
			InputField("功能ID：", ref _func_id);

			if (GUILayout.Button("开启"))
			{
				FuncOpenInfo fo = PluginMM.func_open.model.GetInfo(_func_id);
				// _func_msg is a field, so the label below keeps showing the last lookup on later
				// frames until the button is pressed again.
				_func_msg = string.Format("功能ID：{0}  {1}", _func_id, fo);
			}
			GUILayout.EndHorizontal();

			GUILayout.Label(_func_msg);
		}

		// ---------------------------------
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void DrawTestNetwork()
		{
			GUILayout.BeginHorizontal();
			if (GUILayout.Button("关闭连接"))
			{
				PluginApp.network.Close("测试");
			}

			if (GUILayout.Button("关闭战斗连接"))
			{
				PluginApp.network.ClosePK("测试");
			}

			if (GUILayout.Button("清空主动连接"))
			{
				PluginApp.network.CloseDynamicPk("测试");
			}

			if (GUILayout.Button("重启游戏"))
			{
				BaseMM.base_loader.Restart(RestartType.ReLogin, false);
			}

			if (GUILayout.Button("打印网络状态"))
			{
				Log.LogInfo( PluginMM.network.DumpNetworkStatus() );
			}
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal();
			// These controls write straight into static fields of Net.GameSocket, not into panel
			// state.
			Net.GameSocket.Debug_DisableRecv = GUILayout.Toggle(Net.GameSocket.Debug_DisableRecv, "收包测试");
			InputField("测试用网络延迟：", ref Net.GameSocket.Debug_NetDelay);
			GUILayout.EndHorizontal();
		}

		// ---------------------------------
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void DrawTestRes()
		{
			GUILayout.BeginHorizontal();
			if (GUILayout.Button("清空下载列表"))
			{
				// The list is emptied in place through its Clear call; the panel keeps no copy of
				// it.
				DownloadManager.NameList.Clear();
			}
			else if (GUILayout.Button("显示当前下载列表"))
			{
				DumpDownloadList();
			}
			GUILayout.EndHorizontal();
		}
		// ---------------------------------
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static void DumpDownloadList()
		{
			// Each name's size comes from FileManager and is summed; two files of 100 and 250 log
			// a total of 350.
			List<string> name_list = DownloadManager.NameList.List;
			StringBuilder b = new StringBuilder();
			b.AppendFormat("当前下载列表有 {0} 个文件\n", name_list.Count);

			int total = 0;
			foreach (var name in name_list)
			{
				FileInfo info = FileManager.FindFileInfo(name);
				total += info.size;

				b.AppendFormat("{0} size {1}\n", name, info.size);

			}

			b.AppendFormat("当前下载列表总大小 {0}\n", total);

			Log.LogInfo(b.ToString());
		}

		// -------------------------------
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void DrawTestFight()
		{
			// The four sub-rows are drawn in this order, which is their order on screen.
			_DrawTimeScale();

			_DrawOverDraw();

			_DrawPlayEffect();

			_DrawTestRole();
		}

		// ---------------------------------
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void _DrawTestRole()
		{
			GUILayout.BeginHorizontal();
			_test_role_random_appear = GUILayout.Toggle(_test_role_random_appear, "随机模型");

			InputField("运动范围：", ref _test_role_range);
			InputField("出现个数：", ref _test_role_count);

			if (GUILayout.Button("清空"))
			{
				// This passes the entered count rather than zero, so the list is resized to match
				// it: 0 removes every test role, and 5 trims or fills the list to exactly five.
				_SetTestRoleCount(_test_role_count);
			}
			GUILayout.EndHorizontal();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		ObjBehaviour _AddTestRole(int prof)
		{
			// The position stays at the origin when no main role data exists. With random off, the
			// appearance is copied from the main role. With random on, it comes from a random
			// entry of the role-selection list, which needs at least one entry.
			RoleAppearData app = new RoleAppearData();
			app.nick = ("测试");
			app.prof = (byte)prof;

			Vector3 pos = Vector3.zero;
			ObjData od = PluginMM.mainRole.GetMainRoleData();
			if (od != null)
			{
				if (_test_role_random_appear == false)
				{
					ReflectionUtils.SimpleCopy(od.appear, app);
				}
				pos = od.pos;
			}

			if (_test_role_random_appear == true)
			{
				List<CharacterListBase> ls = PluginMM.select_role.model.role_list;

				CharacterListBase item = ls[Random.Range(0, ls.Count)];
				RoleAppearData.FromCharacterBase(item, app);
			}

			ObjBehaviour obj = PluginMM.obj.model.AddTestRole(app, pos);

			// The new role starts acting randomly within the entered range.
			obj.Test_RoleRandomAction(_test_role_range);

			return obj;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void _SetTestRoleCount(int count)
		{
			ObjBehaviour obj;

			// Entries failing ObjUtils.IsMy are dropped before counting, so only roles that still
			// pass are counted.
			_test_role_list.RemoveAll(role=>ObjUtils.IsMy(role) == false);

			// Removal starts at index 0, oldest first, and each removed role is also removed from
			// PluginMM.obj by its aoi_id; with 3 roles and a count of 1, the two oldest go.
			while (_test_role_list.Count > count)
			{
				obj = ListUtils.GetAndRemoveAt(_test_role_list, 0);
				PluginMM.obj.RemoveObject(obj.Data.aoi_id);
			}

			while (_test_role_list.Count < count)
			{
				obj = _AddTestRole(_prof);
				_test_role_list.Add(obj);
			}
		}


		// ---------------------------------
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void DrawTestHeadInfo()
		{
			GUILayout.BeginHorizontal();
			PluginApp.fight_text_panel.DebugMode = GUILayout.Toggle(PluginApp.fight_text_panel.DebugMode, "debug模式");

			// A null task counts as not running. The task is created on the first start and reused
			// afterwards.
			bool is_running = _task_test_head_info != null ? _task_test_head_info.IsRunning : false;
			if (is_running == false)
			{
				if (GUILayout.Button("开始"))
				{
					if (_task_test_head_info == null)
					{
						_task_test_head_info = new Task(true);
					}
					_task_test_head_info.Start(_TestHeadInfo());
				}
			}
			else
			{
				if (GUILayout.Button("停止"))
				{
					_task_test_head_info.Stop();
				}
			}
			GUILayout.EndHorizontal();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		IEnumerator _TestHeadInfo()
		{
			// The loop never ends on its own; only the task's Stop call ends it. Each pass
			// re-queries targets within 100 of the main role and waits 3 seconds before each one's
			// text. The trailing yield keeps an empty target list from spinning without yielding.
			while (true)
			{
				FightTextPanel ftp = PluginApp.fight_text_panel;
				List<ObjBehaviour>members = PluginMM.obj.FindAttackTargets(PluginMM.mainRole.GetMainRole(), null, 100f, false);
				for (int i = 0; i < members.Count; i++)
				{
					yield return new WaitForSeconds(3f);

					ObjBehaviour p = members[i];
					ShowFightText(p);
				}
				yield return null;
			}
		}

		// --------------------------
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void ShowFightText(ObjBehaviour obj)
		{
			// m is 0 to 99. 95-99 shows nothing, 90-94 a combo of 1 to 9, 80-89 a miss, 70-79 up
			// text, 60-69 added time, 50-59 a buff, and 0-49 a hit.
			int m = Random.Range(0, 100);
			FightTextPanel ftp = PluginApp.fight_text_panel;
			if (m >= 95)
			{
				return;
			}
			else if (m >= 90)
			{
				ftp.ShowLianJi(Random.Range(1, 10));
			}
			else if (m >= 80)
			{
				ftp.ShowMiss(obj, null);
			}
			else if (m >= 70)
			{
				ftp.ShowUpText(obj, "增加状态");
			}
			else if (m >= 60)
			{
				ftp.ShowAddTime(obj, 99);
			}
			else if (m >= 50)
			{
				// Built once from every buff whose fight_text_id is nonzero, then reused on later
				// calls.
				if (_buff_arr == null)
				{
					List<BufferBase> buff_list = new List<BufferBase>();
					int[] buff_id_arr = DB.BufferBaseMap.GetAllKeys();
					for (int i = 0; i < buff_id_arr.Length; i++)
					{
						int buff_id = buff_id_arr[i];
						BufferBase bb = DB.BufferBaseMap[buff_id];

						if (bb.fight_text_id == 0)
						{
							continue;
						}

						buff_list.Add(bb);
					}
					_buff_arr = buff_list.ToArray();
				}

				ftp.ShowBuff(obj, MathUtils.GetRandom(_buff_arr));
			}
			else
			{
				// The hit value is fixed at -100; only t, taken from {1,5,2}, and r, taken from
				// {0,3,1,2}, vary.
				int[] t_arr = new int[] { 1, 5, 2, };
				int t = MathUtils.GetRandom(t_arr);
				int r = MathUtils.GetRandom<int>(new int[] { 0, 3, 1, 2 });

				ftp.ShowBeAttack(obj, t, -100, r);
			}
		}
	}
}
