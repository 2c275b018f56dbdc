/*
 * Loads a fixed list of UI asset bundles one at a time in the background and registers each
 * bundle's "root" GameObject with ItemCache as a prototype with a given count. Preload starts the
 * coroutine at most once, guarded by the shared _load_state, and IsDone reports when every entry
 * has been handled. CollectResUse reports the kept download handles under the "UIPreloader" key.
 * After the last entry, the coroutine logs a summary and calls UILogic.Preload.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using resource;
using System.Runtime.CompilerServices;

/**
 * UI功能预加载
 */
static class UIPreloader
{
	// 预加载列表
	static readonly PreloadInfo[] preload_list = new PreloadInfo[]
	{
		new PreloadInfo { name = "handbook_page_entry.assetbundle", count = 20 },
		new PreloadInfo { name = "handbook_page_text2.assetbundle", count = 20 },
		new PreloadInfo { name = "handbook_page_atlas.assetbundle", count = 100 },
		new PreloadInfo { name = "Item1001.assetbundle", count = 20 },
		new PreloadInfo { name = "Building2001.assetbundle", count = 20 },
		new PreloadInfo { name = "Short_info.assetbundle", count = 20 },
		new PreloadInfo { name = "InfiniteList2.assetbundle", count = 20 },
		new PreloadInfo { name = "atlas_icon_106.assetbundle", count = 20 },
		new PreloadInfo { name = "atlas_icon_109.assetbundle", count = 20 },
		new PreloadInfo { name = "atlas_icon_108.assetbundle", count = 20 },
		new PreloadInfo { name = "uilogic.assetbundle", count = 28 },
		new PreloadInfo { name = "recipes.assetbundle", count = 10 },
		new PreloadInfo { name = "LogisticsItem.assetbundle", count = 10 },
		new PreloadInfo { name = "LogisticsItemRequest.assetbundle", count = 10 },
		new PreloadInfo { name = "LogisticsItemSupply.assetbundle", count = 10 },
		new PreloadInfo { name = "InfiniteList1.assetbundle", count = 10 },
		new PreloadInfo { name = "LogisticsDroneDetail.assetbundle", count = 10 },
		new PreloadInfo { name = "LogisticsShipDetail.assetbundle", count = 10 },
		new PreloadInfo { name = "LogisticsItemAll.assetbundle", count = 6 },
		new PreloadInfo { name = "LogisticsItemAì.assetbundle", count = 8 },
		new PreloadInfo { name = "LogisticsItemAmount.assetbundle", count = 9 },
		new PreloadInfo { name = "LogisticsTreeNode.assetbundle", count = 6 },
		new PreloadInfo { name = "LogisticsTreeToolTipPanel.assetbundle", count = 10 },
		new PreloadInfo { name = "LogisticsTreeConsumerToolTipPanel.assetbundle", count = 10 },
		new PreloadInfo { name = "LogisticsTreePlayerDetail.assetbundle", count = 4 },
		new PreloadInfo { name = "Chart.assetbundle", count = 8 },
		new PreloadInfo { name = "atlas_icon_105.assetbundle", count = 20 },
		new PreloadInfo { name = "Part.assetbundle", count = 20 },
	};

	/// <summary>
	/// One entry: a bundle file name (looked up under "ui/") and the count handed to
	/// ItemCache.AddProto.
	/// </summary>
	class PreloadInfo
	{
		public string name;
		public int count;
	}

	/// <summary>
	/// Preload sets this to 1 and _Preload sets it to 2. Nothing shown resets it.
	/// </summary>
	static int _load_state = 0;			// 0: 未开始， 1: 加载中， 2: 已完成
	/// <summary>
	/// Stays null until _Preload has waited out its delay, so CollectResUse does nothing before
	/// then.
	/// </summary>
	static List<DownloadItem> _item_list;
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void Preload(float delay)
	{
		// These early returns leave the state at 0, so a later call can still start loading.
		if (QualityUtils.IsLowMem)
			return;
		if (BaseApp.IsPreview)
			return;
		if (_load_state != 0)
			return;

		// Set before starting, so repeated calls return early.
		_load_state = 1;
		Task.Run(_Preload(delay));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void CollectResUse(object map)
	{
		if (_item_list == null)
			return;

		// The map must be a ResUseMap, or the cast throws.
		ResUseInfo use = ((ResUseMap)map).GetOrCreate("UIPreloader");
		foreach (DownloadItem di in _item_list)
		{
			di.CollectResUse(use);
		}
	}

	public static bool IsDone
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return _load_state == 2; }
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static IEnumerator _Preload(float delay)
	{
		// Yields the delay as whole milliseconds, truncated: 0.25 s gives 250.
		yield return (int)(delay * 1000f);

		var sb = new StringBuilder();
		sb.AppendFormat("UIPreloader:\n", new object[0]);
		_item_list = new List<DownloadItem>();
		int total = 0;

		foreach (PreloadInfo info in preload_list)
		{
			string name = info.name;
			int count = info.count;
			DownloadItem di = DownloadManager.GetDownload("ui/" + name, false);
			// The do-while yields at least once, even if the download is already done.
			do
			{
				yield return null;
			}
			while (!di.IsDone);

			// A failed bundle is not added to the total or the log and is not kept in _item_list.
			if (di.HasError)
				continue;

			total += count;
			sb.AppendFormat("  {0} x{1}\n", name, count);
			// The prototype is read out before the bundle is unloaded, and the download handle is
			// kept for CollectResUse.
			GameObject go = di.LoadObj("root") as GameObject;
			ItemCache.instance.AddProto(name, go, count);
			di.UnloadAssetbundle();
			_item_list.Add(di);
		}

		// Set before the log and UILogic.Preload, so IsDone is already true while they run.
		_load_state = 2;
		sb.AppendFormat("total: {0}", total);
		Log.LogInfo(sb.ToString(), new object[0]);
		mygui2.UILogic.Preload();
	}
}
