/*
 * Loads the plugin's data files in three batches in a fixed order: select-role, create-role, then
 * enter-game. A single static list of names shared across the batches keeps any file from being
 * parsed twice. Each batch goes to BaseAppLoader.LoadAndParseDatas, which calls back into
 * ParsePrivateData for decompressed text and ParsePrivateAsset for loaded assets. ParsePrivateData
 * sends each file to its consumer by path prefix or suffix. The remaining methods look up a
 * scene's preview xml entry and update it when it is marked OutOfPreview.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

using entity;
using resource;
using UnityEngine.UI;

internal static class PluginAppLoader
{
	/// <summary>
	/// Null until LoadPluginDatas runs; after that it holds every name handed to a batch, so
	/// earlier batches win.
	/// </summary>
	static List<string> _loaded_data_names;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static void RemoveLoadedNames(List<string> list)
	{
		list.RemoveAll(x => _loaded_data_names.Contains((string)x));
		_loaded_data_names.AddRange(list);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static IEnumerator LoadPluginDatas()
	{
		// Runs once only; a second call fails this assertion because the shared list already
		// exists.
		Assert.AssertTrue(_loaded_data_names == null, null);

		_loaded_data_names = new List<string>();

		var filelist = FileManager.GetFileList();

		Log.LogGameState("加载ab中的csv开始");

		var plugin_select_load = GetSelectRoleDataNames(filelist);
		RemoveLoadedNames(plugin_select_load);

		// Each batch is awaited before the next list is built, so later batches see the names
		// taken by earlier ones.
		yield return Task.Call(BaseAppLoader.LoadAndParseDatas(plugin_select_load, ParsePrivateData, ParsePrivateAsset, "plugin_sl"));

		Log.LogGameState("加载ab中的csv 1创建结束");

		var plugin_create_load = GetCreateRoleDataNames(filelist);
		RemoveLoadedNames(plugin_create_load);

		yield return Task.Call(BaseAppLoader.LoadAndParseDatas(plugin_create_load, ParsePrivateData, ParsePrivateAsset, "plugin_cr"));

		Log.LogGameState("加载ab中的csv 2创建角色界面人物进场景结束");

		var plugin_enter_load = GetEnterGameDataNames(filelist);
		RemoveLoadedNames(plugin_enter_load);

		yield return Task.Call(BaseAppLoader.LoadAndParseDatas(plugin_enter_load, ParsePrivateData, ParsePrivateAsset, "plugin_en"));
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static List<string> GetSelectRoleDataNames(FileList filelist)
	{
		var list = new List<string>();

		foreach (var fileInfo in filelist.FindFiles(ClientResMgr._ResFolder))
		{
			if (fileInfo.rel_pathname.StartsWith("producedata1/"))
			{
				list.Add(fileInfo.rel_pathname);
			}
			else if (fileInfo.rel_pathname.StartsWith("producedata2/") ||
				fileInfo.rel_pathname.StartsWith("producedata3/") ||
				fileInfo.rel_pathname.StartsWith("producedata4/") ||
				fileInfo.rel_pathname.StartsWith("producedata5/") ||
				fileInfo.rel_pathname.StartsWith("producedata6/") ||
				fileInfo.rel_pathname.StartsWith("producedata7/") ||
				fileInfo.rel_pathname.StartsWith("producedata18/"))
			{
				list.Add(fileInfo.rel_pathname);
			}
		}

		return list;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static List<string> GetCreateRoleDataNames(FileList filelist)
	{
		var list = new List<string>();

		foreach (var fileInfo in filelist.FindFiles(ClientResMgr._ResFolder))
		{
			if (fileInfo.rel_pathname.StartsWith("producedata8/") ||
				fileInfo.rel_pathname.StartsWith("producedata9/") ||
				fileInfo.rel_pathname.StartsWith("producedata10/") ||
				fileInfo.rel_pathname.StartsWith("producedata11/") ||
				fileInfo.rel_pathname.StartsWith("producedata12/") ||
				fileInfo.rel_pathname.StartsWith("producedata13/") ||
				fileInfo.rel_pathname.StartsWith("producedata14/") ||
				fileInfo.rel_pathname.StartsWith("producedata15/") ||
				fileInfo.rel_pathname.StartsWith("producedata16/"))
			{
				list.Add(fileInfo.rel_pathname);
			}
		}

		// Added even if the file list lacks it. It starts with producedata1/, so if the select
		// batch already took it, RemoveLoadedNames removes it from this batch.
		list.Add("producedata1/assets/.../skillvo.xml");

		return list;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static List<string> GetEnterGameDataNames(FileList filelist)
	{
		var list = new List<string>();
		var mismatch_list = new List<string>();

		foreach (var fileInfo in filelist.FindFiles(ClientResMgr._ResFolder))
		{
			// Files from earlier batches also match here; RemoveLoadedNames drops them afterwards.
			if (fileInfo.rel_pathname.EndsWith(".xml"))
			{
				var type_name = GetCsvTypeName(fileInfo.rel_pathname);

				if (DB.HasCSV(type_name))
				{
					list.Add(fileInfo.rel_pathname);
				}
				else if (!fileInfo.rel_pathname.StartsWith("producedata3/"))
				{
					mismatch_list.Add(fileInfo.rel_pathname);
				}
			}
		}

		if (mismatch_list.Count > 0)
		{
			var files = string.Join(",\r\n", mismatch_list.ToArray());
			Log.LogWarning("以下xml匹配csv类型失败:{0}", files);
		}

		// The //entertype suffix makes ParsePrivateData send this file to UIResPool.AddLang
		// instead of the xml/CSV branch.
		list.Add("producedata0/assets/.../meta.xml//entertype");
		return list;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static void ParsePrivateData(object rel_pathname, object data)
	{
		var text = ZipUtils.Decompress2((byte[])data, System.Text.Encoding.UTF8);

		// Order of the checks matters. producedata3/ and producedata12/ come before the .xml test,
		// so xml files under them never reach the DB. Files under producedata8/ without "petcard"
		// in the path are skipped with no error.
		if (((string)rel_pathname).StartsWith("producedata8/"))
		{
			if (((string)rel_pathname).Contains("petcard"))
			{
				PetCardRender.config = TextParser.ParseIni(text, null, '=');
			}
		}
		else if (((string)rel_pathname).EndsWith("//entertype"))
		{
			var dict = TextParser.ParseIni(text, null, '=');

			mygui2.UIResPool.AddLang(dict);
		}
		else if (((string)rel_pathname).StartsWith("producedata3/"))
		{
			Lang.LoadString(text);
		}
		else if (((string)rel_pathname).StartsWith("producedata12/"))
		{
			PluginMM.serverMsgControl.model.ParseErrorData(text);
		}
		else if (((string)rel_pathname).EndsWith(".xml"))
		{
			var csv_type_name = GetCsvTypeName(rel_pathname);

			DB.ParseAndInitCsvData(csv_type_name, text);
		}
		else
		{
			Log.LogError("无法识别的数据文件:{0}", rel_pathname);
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static void ParsePrivateAsset(DownloadItem item)
	{
		var item_name = item.BaseName;
		// All other assets need no handling here.
		if (item_name != "producedata1/assets/.../skillvo.xml")
		{
			return;
		}
		SkillConfigManager.Init(item.AllObjs);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static string GetCsvTypeName(object rel_pathname)
	{
		var filename = Path.GetFileName((string)rel_pathname);

		int idx = filename.IndexOf("_producedata0");
		if(idx < 0)
		{
			idx = filename.IndexOf('.');
		}

		var ret = filename;
		if (idx > 0)
		{
			ret = filename.Substring(0, idx);
		}

		return ret;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static string GetSceneXmlName(SceneBase sbase)
	{
		// The name is lower-cased, so "Town" maps to "producedata4/scene-pre/xml/town.xml".
		var n = sbase.res_name.ToLower();
		return "producedata4/scene-pre/xml/" + n + ".xml";
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static bool pv_IsOutOfPreview(SceneBase sbase)
	{
		var path = GetSceneXmlName(sbase);
		var file = FileManager.FindFileInfo(path);
		var pv = file.lost_type == LostType.OutOfPreview;
		return pv;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static IEnumerator pv_UpdateRes(SceneBase sbase, Action callback = null)
	{
		var path = GetSceneXmlName(sbase);

		var file = FileManager.FindFileInfo(path);

		if (file.lost_type != LostType.OutOfPreview)
		{
			yield break;
		}

		Log.LogInfo("更新版本, 取消预加载 {0}", path);

		// Read before the background download is stopped, then passed on as the pv_only flag.
		var pv_only = PluginMM.scene.HasPostFirstEnterScene;

		PluginMM.plugin_loader.StopBackDownload();

		yield return Task.Call(BaseAppLoader.pv_UpdateRes(file.pv, pv_only));

		// lost_type is read again after the update. The callback runs only if it is now None;
		// otherwise it is skipped silently.
		if(file.lost_type == LostType.None && callback != null)
		{
			callback();
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static int GetPreviewVersion()
	{
		// Reads the preview version from the xml entry of scene 10001; the lookup needs that key
		// to be present in SceneBaseMap.
		var sbase = DB.SceneBaseMap[10001];
		var path = GetSceneXmlName(sbase);
		var file = FileManager.FindFileInfo(path);

		return file.pv;
	}
}
