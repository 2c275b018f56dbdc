/*
 * Handles scene transitions. EnterScene and EnterLocalScene check the move and pass a request to
 * the model. OnRecvEnterScene runs DoMoveScene inside _task_enter_scene, and
 * WaitEnterSceneComplete waits for that task to finish. LeaveScene tears down the current scene in
 * a fixed order. TraceDownload is compiled only under TRACE_DOWNLOAD and writes a summary of the
 * previous scene's download list to a shared log buffer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using entity;

/// <summary>
/// 管理场景的切换, 离开, 进入(进入前要做初始化), 资源卸载, 以及动态物件的加载进入
/// </summary>
internal partial class SceneControl : Control
{
	/// <summary>
	/// 按传送关卡跳转
	/// </summary>
	public void EnterScene(int transfer_sceneaoi_id, int dst_index)
	{
		// The method returns silently when CheckMoveScene refuses the move.
		if (!CheckMoveScene())
			return;

		var tf = DBUtils.GetTransferBaseBySceneAoiId(transfer_sceneaoi_id);
		if (tf == null)
		{
			Log.LogError("找不到传送点配置" + transfer_sceneaoi_id);
			return;
		}
		// dst_index must be below the number of configured destinations; with two entries, only 0
		// and 1 pass.
		bool ok = tf.dest_scenes != null && tf.dest_scenes.Count > dst_index;
		if (!ok)
		{
			Log.LogError("传送点传送目标配置错误" + dst_index);
			return;
		}
		var args = tf.dest_scenes[dst_index] as System.Collections.ArrayList;
		// The first element of the chosen destination entry is read as the destination AOI id.
		int dst_aoi_id = System.Convert.ToInt32(args[0]);

		model.SendMoveScene(transfer_sceneaoi_id, dst_index, dst_aoi_id);
	}

	public void EnterLocalScene(int scene_id)
	{
		if (!CheckMoveScene())
			return;
		Log.LogGameState("==== EnterLocalScene[{0}] ====", scene_id);
		model.EnterLocalScene(scene_id);
	}

	/// <summary>
	/// 由 ProtoCenter 调用
	/// </summary>
	public IEnumerator WaitEnterSceneComplete()
	{
		// Yields one frame at a time until the enter-scene task stops running.
		while (_task_enter_scene.IsRunning)
			yield return 0;
	}

	public void DumpDownload()
	{
	}

	[Conditional("TRACE_DOWNLOAD")]
	void TraceDownload()
	{
		var old_scene = model.prev_scene_base;			// 旧场景
		if (old_scene != null)
		{
			var dl_list = resource.DownloadManager.NameList.List;	// 这个场景所需要的下载列表

			ListUtils.SortAndRemoveDuplicate(dl_list);

			int http_bundle = 0;
			int http_bytes = 0;
			int cache_preview = 0;
			int cache_bundle = 0;
			int cache_bytes = 0;
			int local_bundle = 0;
			int local_bytes = 0;

			foreach (var file_path in dl_list)
			{
				if (file_path.StartsWith("http"))
				{
					if (file_path.EndsWith(".unity3d"))
						http_bundle++;
					else if (file_path.EndsWith(".bytes"))
						http_bytes++;
				}
				else if (file_path.StartsWith("file://"))
				{
					if (file_path.EndsWith("_preview.unity3d"))
						cache_preview++;
					else if (file_path.EndsWith(".assetbundle"))
						cache_bundle++;
					else if (file_path.EndsWith(".bytes"))
						cache_bytes++;
				}
				else if (file_path.StartsWith("jar:file://"))
				{
					if (file_path.EndsWith(".unity3d"))
						local_bundle++;
					else if (file_path.EndsWith(".bytes"))
						local_bytes++;
				}
			}

			var out_buffer = _trace_download_logs;
			out_buffer.AppendFormat("=== 场景资源检查 ===\n");
			out_buffer.AppendFormat("旧场景[{0}] {1}\n", old_scene.id, old_scene.title);
			out_buffer.AppendFormat("  包内 资源[{0}] 数据[{1}]\n", local_bundle, local_bytes);
			out_buffer.AppendFormat("  下载 资源[{0}] 数据[{1}]\n", http_bundle, http_bytes);
			out_buffer.AppendFormat("  已缓存 预览[{0}] 资源[{1}] 数据[{2}]\n", cache_preview, cache_bundle, cache_bytes);

			foreach (var file_path in dl_list)
			{
				out_buffer.AppendFormat("  [{0}]\n", file_path);
			}
			out_buffer.Append("\n");
		}

		// This runs even when there is no previous scene, so caches and the download list are
		// reset either way.
		PluginApp.ClearAllCaches();
		resource.DownloadManager.NameList.Clear();
	}

	/// <summary>
	/// 离开当前场景
	/// </summary>
	void LeaveScene(ISceneBehavior new_behaviour, bool stop_enter_scene)
	{
		Log.LogGameState("==== LeaveScene ====");
		// The ready flag is cleared before the rest of teardown runs.
		model.is_ready = false;

		if (gup != null)
			gup();

		_LeaveBehaviour(new_behaviour);
		SceneTask.Stop();
		BaseApp.simpleEffect.LeaveScene();
		mygui2.MyPanel2.HideByLeaveScene();

		PluginMM.obj.LeaveScene();

		resource.DownloadManager.NameList.Clear();

		ClearMap();

		// The caller decides whether a running enter-scene task is stopped.
		if (stop_enter_scene)
			_task_enter_scene.Stop();

		_added_scene_aoi_ids = null;
		_goal_info = null;

		ClearPreload(true, true);

		HideSceneLight();
		if (_cur_bundle != null)
		{
			_cur_bundle.Visible = false;
			_cur_bundle = null;
		}
	}

	public void OnRecvEnterScene()
	{
		// Only one DoMoveScene run is allowed at a time; an overlapping request is logged and
		// dropped.
		if (IsEntering)
		{
			Log.LogError("有其他场景复位操作在执行");
			return;
		}

		_task_enter_scene.Start(DoMoveScene());
	}

	public List<ObjBehaviour> Transmits
	{
		get { return _transmit_list; }
	}

}
