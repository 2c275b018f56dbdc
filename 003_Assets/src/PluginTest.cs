/*
 * Editor debug hooks for the game. Update turns function-key presses into state dumps, panel and
 * mini-game entry calls, game-end calls and a resource report, and turns number keys into skill
 * casts while the skill bar is on top. OnGUI draws a mouse-position inspector and a performance
 * panel, depending on config flags. Private coroutines and helpers time asset-bundle loads, sum
 * download sizes and look for missing prefab references, writing results through Log.LogInfo. All
 * state they touch lives in shared static managers such as PluginMM, BaseApp, DownloadManager and
 * FileManager.
 */
using resource;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;
using FileInfo = resource.FileInfo;

static class PluginTest
{
	static int _f7_count;
	public static void Update()
	{
		// Returning here outside the editor disables every key below in player builds.
		if (!Application.isEditor)
		{
			return;
		}
		// Each function-key branch returns, so only the first pressed key in F2..F12 order acts,
		// and the skill keys are skipped that frame.
		if (Input.GetKeyDown(KeyCode.F2))
		{
			Log.LogInfo(StringUtils.ToLines(Log.NetLogList), new object[0]);
			Log.LogInfo(StringUtils.ToLines(scenario.TriggerManager.Logs), new object[0]);
			Log.LogInfo(PluginMM.scene.DebugDumpTempBlocks(), new object[0]);
			Log.LogInfo(mygui2.UIManager.Dump(), new object[0]);
			return;
		}
		if (Input.GetKeyDown(KeyCode.F3))
		{
			return;
		}
		if (Input.GetKeyDown(KeyCode.F4))
		{
			PluginMM.gmt.ShowControlPanel(true);
			return;
		}
		if (Input.GetKeyDown(KeyCode.F6))
		{
			return;
		}
		if (Input.GetKeyDown(KeyCode.F7))
		{
			PluginMM.goddness_date.model.EnterSimi();
			return;
		}
		if (Input.GetKeyDown(KeyCode.F8))
		{
			PluginMM.horse_race.model.Enter();
			return;
		}
		if (Input.GetKeyDown(KeyCode.F9))
		{
			PluginMM.g2v2.GameEnd(false);
			return;
		}
		if (Input.GetKeyDown(KeyCode.F10))
		{
			PluginMM.eventscene.EndGame();
			return;
		}
		if (Input.GetKeyDown(KeyCode.F11))
		{
			return;
		}
		if (Input.GetKeyDown(KeyCode.F12))
		{
			PrintResInfo();
			return;
		}
		// Skill keys act only when the skill bar exists and is the topmost active UI.
		if (PluginMM.mainui.skill_bar == null || !PluginMM.mainui.skill_bar.IsTopActive)
		{
			return;
		}
		// Alpha1 uses GetKey, so it casts on every frame the key is held; the other keys cast once
		// per press. Key 1 maps to slot list 0 entry 0, keys 2 to 4 to list 1 entries 0 to 2, and
		// key 5 to list 2 entry 0.
		if (Input.GetKey(KeyCode.Alpha1))
		{
			PluginMM.mainRole.UseSkill(PluginMM.skill.model.GetSlotList(0)[0].id);
		}
		else if (Input.GetKeyDown(KeyCode.Alpha2))
		{
			PluginMM.mainRole.UseSkill(PluginMM.skill.model.GetSlotList(1)[0].id);
		}
		else if (Input.GetKeyDown(KeyCode.Alpha3))
		{
			PluginMM.mainRole.UseSkill(PluginMM.skill.model.GetSlotList(1)[1].id);
		}
		else if (Input.GetKeyDown(KeyCode.Alpha4))
		{
			PluginMM.mainRole.UseSkill(PluginMM.skill.model.GetSlotList(1)[2].id);
		}
		else if (Input.GetKeyDown(KeyCode.Alpha5))
		{
			PluginMM.mainRole.UseSkill(PluginMM.skill.model.GetSlotList(2)[0].id);
		}
		else if (Input.GetKeyDown(KeyCode.Alpha6))
		{
			if (Application.isEditor)
			{
				PluginMM.scenario.DebugWinForAll();
			}
		}
	}
	/// <summary>
	/// Builds a DownloadItem for the same file twice, with a ClearAll in between, and logs whether
	/// "pfb stones" still loads after the clear. Yielding a plain int waits one frame in a Unity
	/// coroutine.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	static IEnumerator TestLoadItem()
	{
		FileInfo file;
		DownloadItem di;
		UnityEngine.Object obj;
		string name = "speedup.txt";
		file = FileManager.FindFileInfo(name);
		di = new DownloadItem(file, false);
		yield return 100;
		obj = di.LoadObj("pfb stones");
		Log.LogInfo("pfb:{0}", obj);
		di.ClearAll();
		di = new DownloadItem(file, false);
		yield return 100;
		obj = di.LoadObj("pfb stones");
		Log.LogInfo("pfb again:{0}", obj);
	}
	/// <summary>
	/// Sums the sizes of every name in DownloadManager.NameList and logs the total with the names.
	/// For example, sizes 100 and 250 log "all:350". The list is cleared afterwards, so the next
	/// F12 reports only names added since.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	static void PrintResInfo()
	{
		int count;
		ulong size;
		StringBuilder sb;
		bool flag0;
		string name;
		FileInfo fi;

		size = 0;
		sb = new StringBuilder();
		count = 0;
		flag0 = count < DownloadManager.NameList.List.Count;
		while (flag0)
		{
			name = DownloadManager.NameList.List[count];
			fi = FileManager.FindFileInfo(name);
			size = size + (ulong)fi.size;

			sb.Append(string.Format("{0}\n", name));
			count = count + 1;
			flag0 = count < DownloadManager.NameList.List.Count;
		}
		Log.LogInfo("all:{0},\n{1}", size, sb);
		DownloadManager.NameList.Clear();
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	static IEnumerator TestColorEffect()
	{
		yield break;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	static void TestCall()
	{
		Log.LogError("test call");
	}

	/// <summary>
	/// Shows sample fight text with a random number type, source id and a negative value from -9999
	/// to -99, since Range's int upper bound is exclusive.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	static void ShowRandomFightText()
	{
		bool[] unCritList = new bool[2];
		unCritList[0] = true;
		bool[] critList = unCritList;
		int[] rmNumList = { 1, 2, 5 };
		int[] fromIDList = { 3, 0, 1, 2 };

		bool isCrit = ArrayUtils.GetRandom(critList);
		int numType = ArrayUtils.GetRandom(rmNumList);
		int fromId = ArrayUtils.GetRandom(fromIDList);

		int value = -UnityEngine.Random.Range(99, 10000);

		ObjBehaviour role = PluginMM.mainRole.GetMainRole();

		PluginApp.fight_text_panel.ShowBeAttack(
			role,
			numType,
			value,
			fromId);

		// Range(0,100) <= 30 holds for 31 of 100 values, giving about a 31% chance of a combo
		// count from 2 to 9.
		if (UnityEngine.Random.Range(0, 100) <= 30)
		{
			PluginApp.fight_text_panel.ShowLianJi(UnityEngine.Random.Range(2, 10));
		}

		// This second roll is independent of the first, so the buff text shows in about 31% of
		// calls.
		if (UnityEngine.Random.Range(0, 100) > 30)
		{
			return;
		}

		int[] buffList = new int[2];
		buffList[0] = 10204111;
		buffList[1] = 10307111;
		var buffId = ArrayUtils.GetRandom(buffList);

		var buff = DB.BufferBaseMap[buffId];

		PluginApp.fight_text_panel.ShowBuff(
			role,
			buff);
	}
	/// <summary>
	/// The mouse inspector needs both the editor and its flag; the FPS panel needs only show_fps,
	/// so it can also appear in builds.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void OnGUI()
	{
		if (Application.isEditor && BaseApp.config.show_mouse_pos)
		{
			DrawMousePos();
		}
		if (BaseApp.config.show_fps)
		{
			DrawFps();
		}
	}

	/// <summary>
	/// After scaling, x is overwritten so the box's right edge sits 10 px from the screen's right.
	/// On a 1920-wide screen with a scaled width of 300, x is 1610.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	static void DrawFps()
	{
		Rect r;
		string a;
		r = GUIScale.Scale(new Rect(0, 100, 300, 160));
		r.x = Screen.width - r.width - 10;
		a = GetFpsDesc();
		GUI.Box(r, GUIContent.none);
		GUI.Label(r, a);
	}

	/// <summary>
	/// Times two synchronous loads through TestLoad1, then an asynchronous load of the second
	/// bundle. The asynchronous load is polled every frame until IsDone, and the elapsed seconds
	/// are appended before the bundle is unloaded and the whole report is logged.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	static IEnumerator TestLoadWWW()
	{
		StringBuilder sb;
		float startTime;
		DownloadItem di;

		string firstName = "b.unity3d";
		string name = "a.unity3d";
		sb = new StringBuilder();
		sb.AppendFormat("\nsync load:", new object[0]);
		TestLoad1(firstName, sb);
		TestLoad1(name, sb);
		sb.AppendFormat("\nasync load:", new object[0]);
		startTime = Time.time;
		di = DownloadManager.GetDownload(name, false);
		while (!di.IsDone)
		{
			yield return null;
		}
		sb.AppendFormat("{0} s", Time.time - startTime);
		di.UnloadAssetbundle();
		Log.LogInfo(sb.ToString(), new object[0]);
	}
	/// <summary>
	/// The parameters are typed object but must be a string and a StringBuilder. The stopwatch is
	/// never reset, so each ms figure is cumulative from the start of the call.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	static void TestLoad1(object name, object sb)
	{
		FileInfo file;
		string path;
		byte[] buf;
		AssetBundle ab;
		System.Diagnostics.Stopwatch sw;

		((StringBuilder)sb).AppendFormat("load ({0}) back:", name);
		sw = new System.Diagnostics.Stopwatch();
		sw.Start();
		file = FileManager.GetFileList().GetFileInfo((string)name);
		path = file.GetDownloadUrl().Replace("file://", null);
		((StringBuilder)sb).AppendFormat("path:{0} ms,", sw.ElapsedMilliseconds);
		buf = File.ReadAllBytes(path);
		((StringBuilder)sb).AppendFormat("read:{0} ms,", sw.ElapsedMilliseconds);
		ab = AssetBundle.CreateFromMemoryImmediate(buf);
		((StringBuilder)sb).AppendFormat("memory:{0} all:{1} ms", ab, sw.ElapsedMilliseconds);
		ab.Unload(true);
	}
	/// <summary>
	/// Builds the multi-line text for DrawFps. Each section starts with a newline, so the text
	/// opens with a blank line.
	/// </summary>
	static string GetFpsDesc()
	{
		StringBuilder sb;
		FpsEx fpsEx;
		BandwidthStat stat;
		DataStatistics send, recv;
		int div;
		string desc;

		sb = new StringBuilder();
		fpsEx = BaseApp.fps;

		sb.AppendFormat("\nFps:{0},AvgFps:{1}", fpsEx.Fps, fpsEx.AvgFps);
		sb.AppendFormat("\nMin:{0} Max:{1}", fpsEx.MinFps, fpsEx.MaxFps);

		stat = PluginMM.network.GetBandwidthStat();
		send = stat.SendStat;
		recv = stat.RecvStat;

		sb.AppendFormat("\ndelay:{0} send:{1} recv:{2} max send:{3} max recv:{4}",
						TimeUtils.NetDelay,
						send.LastValue,
						recv.LastValue,
						send.MaxValue,
						recv.MaxValue);

		// 1048576 bytes is one MiB, and integer division truncates, so 5.9 MiB shows as 5.
		// SystemInfo.graphicsMemorySize is already in megabytes.
		div = 1048576;
		sb.AppendFormat("\nGC:{0} Heap:{1} Reserve:{2} Graph:{3}",
						GC.GetTotalMemory(false) / div,
						Profiler.GetTotalAllocatedMemory() / div,
						Profiler.GetTotalReservedMemory() / div,
						SystemInfo.graphicsMemorySize);

		sb.AppendFormat("\ntime:{0} timeScale:{1}",
						(int)Time.realtimeSinceStartup,
						Time.timeScale);

		sb.AppendFormat("\n{0}", TimeUtils.ToDateTimeStr(TimeUtils.GetServerTimeAsDateTime()));

		sb.AppendFormat("\nerr count:{0}", MyExpception.ErrorCount);

		sb.AppendFormat("\nloading:Remote:{0} Local:{1}",
						DownloadManager.GetLoadingRemoteCount(),
						DownloadManager.GetLoadingLocalCount());

		sb.AppendFormat("\nmax objs:{0},now objs:{1}",
						PluginMM.obj.GetVisibleAppearCount(),
						PluginMM.obj.GetObjCount());

		desc = sb.ToString();
		return desc;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static void DrawMousePos()
	{
		Vector3 pos;
		Vector2 pos2;
		string desc;
		GameObject hitGameObject;
		string go_name;
		mygui2.UILogic logic;
		Vector3? world;
		findpath.AStarCell cell;
		GUIContent content;
		Vector2 size;
		Vector2 minPos;
		Rect r;
		pos = Input.mousePosition;
		// Input.mousePosition has its origin at the bottom left and IMGUI at the top left, so y is
		// flipped for the terrain lookup and the box placement. The UI hit test still uses the raw
		// position.
		pos2 = new Vector2(pos.x, Screen.height - pos.y);
		desc = null;
		hitGameObject = mygui2.UIManager.HitTest((Vector2)pos);
		if (hitGameObject != null)
		{
			go_name = hitGameObject.name;
			// Hits on these two names are treated as no UI hit, which lets the terrain lookup
			// below describe the point instead.
			if (go_name != "$bg" && go_name != "TerrainEx_Render")
			{
				desc = string.Format("go:{0}\nisInputed:{1}\npos:{2}",
									 go_name,
									 mygui2.UIManager.IsCanInput(hitGameObject),
									 GameObjectUtils.GetLocation(hitGameObject, 3));
				logic = mygui2.UILogic.FindLogic(hitGameObject);
				if (logic != null)
				{
					desc += string.Format("\ntype:{0}, touch:{1}", logic.GetType().Name, logic.GetBelongResId());
				}
			}
		}
		// The terrain cell is shown only when no UI description was built and the scene has a map
		// mask.
		if (desc == null && PluginMM.scene.HasMapMask)
		{
			world = PluginMM.scene.Screen2Terrain(pos2);
			if (world.HasValue)
			{
				cell = PluginMM.scene.GetAstarCell((int)world.Value.x, (int)world.Value.z);
				if (cell != null)
				{
					desc = string.Format("x:{0},z:{1}, mask:{2}", world.Value.x, world.Value.z, cell.mask);
				}
			}
		}
		if (desc == null)
		{
			return;
		}
		content = new GUIContent(desc);
		size = GUI.skin.box.CalcSize(content);
		// The box is sized to fit the text, and CalculateMenuPos chooses its corner from the
		// cursor position and that size.
		minPos = GuiUtils2.CalculateMenuPos(pos2, size);
		r = new Rect(minPos.x, minPos.y, size.x, size.y);
		GUI.Box(r, content);
	}

	/// <summary>
	/// Opens every .unity3d bundle in the file list and parses its "txts" text asset as key=value
	/// lines. Each value ending in ".prefab" that the file list cannot resolve is reported, as is a
	/// bundle or "txts" asset that loads as null.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	static void FindErrorPrefab()
	{
		StringBuilder sb;
		FileList fl;
		string path;
		Dictionary<string, string> kv;
		TextAsset text;
		AssetBundle ab;
		byte[] bytes;
		bool flag1;

		sb = new StringBuilder();
		sb.AppendFormat("\n");
		fl = FileManager.GetFileList();

		foreach (FileInfo fi in fl.FindFiles(".unity3d"))
		{
			// Only names ending in unity3d are processed, whatever else FindFiles returned.
			if (fi.rel_pathname.EndsWith("unity3d"))
			{
				path = fi.basepath + fi.rel_pathname;
				path = path.Replace("file://", "").Replace("!/", "");
				bytes = File.ReadAllBytes(path);
				ab = AssetBundle.CreateFromMemoryImmediate(bytes);
				flag1 = ab == null;
				if (flag1)
				{
					sb.AppendFormat("\n{0} is null", path);
				}
				else
				{
					text = ab.Load("txts") as TextAsset;
					flag1 = text == null;
					if (flag1)
					{
						sb.AppendFormat("\n{0} is null", path);
						ab.Unload(true);
					}
					else
					{
						kv = TextParser.ParseIni(text.text, null, '=', false);
						foreach (string name in kv.Values)
						{
							flag1 = name.EndsWith(".prefab");
							if (flag1)
							{
								flag1 = fl.GetFileInfo(name) == null;
								if (flag1)
								{
									sb.AppendFormat("\n{0} not find {1}", fi.rel_pathname, name);
								}
							}
						}
						// The bundle is unloaded on both the missing-text and the parsed paths, so
						// bundles do not pile up across the loop.
						ab.Unload(true);
					}
				}
			}
		}
		Log.LogInfo(sb.ToString(), new object[0]);
	}
}
