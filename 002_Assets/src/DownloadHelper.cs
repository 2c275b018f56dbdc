/*
 * Bridges asynchronously loading bundles, resource packs and download items to callbacks. Each
 * Wait/Add method calls its callback at once when the item already reports IsDone. Otherwise it
 * hands a polling enumerator to Task.Run, which yields until IsDone turns true and then calls the
 * callback. DelayAddGameObject builds on WaitBundle to build a prefab bundle and parent it under a
 * given object once it has loaded. The remaining static helpers scan lists for completion, summed
 * progress, the first error or a name match, and read every text asset of an asset bundle into a
 * dictionary.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// UI bundle下载辅助
/// </summary>
public static class DownloadHelper
{
    public delegate void WaitBundleCallback(resource.BaseBundle bundle, object param);

    /// <summary>
    /// 等待bundle加载完成后回调
    /// </summary>
	/// <param name="b">bundle.</param>
	/// <param name="callback">callback.</param>
	/// <param name="param">param.</param>
    public static void WaitBundle(resource.BaseBundle b, WaitBundleCallback callback, object param)
    {
        // Checking IsDone first makes the callback synchronous for bundles that are already
        // loaded, so callers cannot assume it runs after WaitBundle returns.
        if (b.IsDone)
        {
            callback(b, param);
        }
        else
        {
            Task.Run(WaitBundleLoop(b, callback, param));
        }
    }

	/// <summary>
	/// Re-checks IsDone after every yield and calls the callback once, when the loop exits; if the
	/// bundle never finishes, the callback is never called.
	/// </summary>
	static IEnumerator WaitBundleLoop(resource.BaseBundle b, WaitBundleCallback callback, object param)
    {
        while (!b.IsDone)
        {
            yield return 100;
        }

        callback(b, param);
    }

    /// <summary>
    /// 延迟添加资源
    /// </summary>
	/// <param name="parent_go">Parentgo.</param>
	/// <param name="child_bundle">child bundle.</param>
	public static void DelayAddGameObject(GameObject parent_go, resource.BaseBundle child_bundle)
	{
		// The parent object travels as the untyped param and is cast back in
		// DelayAddGameObjectCallback.
		WaitBundle (child_bundle, DelayAddGameObjectCallback, parent_go);
	}

	/// <summary>
	/// 延迟添加资源
	/// </summary>
	/// <param name="parent_go">Parentgo.</param>
	/// <param name="res_id">res id.</param>
	public static void DelayAddGameObject(GameObject parent_go, string res_id)
	{
		// Resolves the resource id to a bundle name, fetches that prefab bundle and defers to the
		// bundle overload.
		string res_name = resource.PrefabBundle.GetResName (res_id);
		var bundle = resource.BundleManager.GetBundle<resource.PrefabBundle> (res_name, false);
		DelayAddGameObject (parent_go, bundle);
	}

	static void DelayAddGameObjectCallback(resource.BaseBundle child_bundle, object param)
	{
		// If the parent was destroyed while waiting, Unity's bool conversion on the GameObject is
		// false, and nothing is built.
		var parent_go = param as GameObject;
		if (parent_go)
		{
			// Build's result is cast with as, so a result that is not a GameObject is treated like
			// a failed build and only logged.
			var go = child_bundle.Build () as GameObject;
			if (go) {
				// Passing false for worldPositionStays keeps the child's local transform values
				// relative to the new parent.
				go.transform.SetParent (parent_go.transform, false);
				go.SetActive (true);
			} else {
				Log.LogError ("DelayAddGameObjectCallback, failed:" + child_bundle.Config);
			}
		}
	}

	/// <summary>
	/// Uses the same immediate-or-poll pattern as WaitBundle, with a parameterless callback.
	/// </summary>
	public static void WaitPack(ResPack pack, Action callback)
    {
        if (pack.IsDone)
        {
            callback();
        }
        else
        {
            Task.Run(WaitPackLoop(pack, callback));
        }
    }

	static IEnumerator WaitPackLoop(ResPack pack, Action callback)
    {
        while (!pack.IsDone)
        {
            yield return 100;
        }

        callback();
    }

    #region add item
    public delegate void AddSingleWWWCallback(resource.DownloadItem item, object context);
    public static void AddSingleWWW(string name, AddSingleWWWCallback callback, object context)
	{
		// Fetches the download item by name; the same immediate-or-poll pattern then delivers it
		// with the caller's context.
		var item = resource.DownloadManager.GetDownload (name, false);

		if (item.IsDone) {
			callback (item, context);
		} else {
			Task.Run (AddSingleWWWLoop (item, callback, context));
		}
	}

	static IEnumerator AddSingleWWWLoop(resource.DownloadItem item, AddSingleWWWCallback callback, object context)
	{
		while (!item.IsDone) {
			yield return 100;
		}

		callback (item, context);
	}
	#endregion

	#region load assetbundle
	public delegate void LoadAssetBundleCallback(resource.DownloadItem item, object param);


    #endregion

	#region load resources

	public delegate void AddHeadPicCallback(Texture2D tex, object param);

	public delegate void AddPicListCallback(List<Texture2D> picList, object param);

	#endregion



	public delegate void AddAnimationCallback(AnimationClip clip, object param);


	/// <summary>
	/// 异步设置texture
	/// </summary>
	public delegate void AsyncSetTextureCallback(Texture2D tex);

    /// <summary>
    /// 检查downloaditem是否下载OK.
    /// </summary>
    public static bool IsAllDone(List<resource.DownloadItem> list)
    {
        // Returns false at the first unfinished item; an empty list counts as all done and returns
        // true.
        for (int i = 0; i < list.Count; ++i)
        {
            var item = list[i];
            if (!item.IsDone)
            {
                return false;
            }
        }
        return true;
    }

	public static bool IsAllDone(List<resource.PrefabBundle> list)
	{
		for (int i = 0; i < list.Count; ++i)
		{
			var item = list[i];
			if (!item.IsDone)
			{
				return false;
			}
		}
		return true;
	}


    /// <summary>
    /// 获取已下载的大小
    /// </summary>
    public static float GetLoaded(List<resource.DownloadItem> list)
    {
        // Sums GetLoaded over every item as floats, e.g. items reporting 300 and 700 give 1000;
        // divided by GetTotal this gives overall progress.
        float v = 0;
        for (int i = 0; i < list.Count; ++i)
        {
            var item = list[i];
            v += item.GetLoaded();
        }

        return v;
    }

    /// <summary>
    /// 获取所下载列表的bytes
    /// </summary>
    public static float GetTotal(List<resource.DownloadItem> list)
    {
        float v = 0;
        for (int i = 0; i < list.Count; ++i)
        {
            var item = list[i];
            v += item.GetTotal();
        }

        return v;
    }

    /// <summary>
    /// Gets the error item.
    /// </summary>
    public static resource.DownloadItem GetErrorItem(List<resource.DownloadItem> list)
    {
        // Only the first item with HasError in list order is returned; null means no item has an
        // error or the list is empty.
        for (int i = 0; i < list.Count; ++i)
        {
            var item = list[i];
            if (item.HasError)
            {
                return item;
            }
        }

        return null;
    }

    /// <summary>
    /// 是否有错误
    /// </summary>
    public static bool HasError(List<resource.DownloadItem> list)
    {
        return GetErrorItem(list) != null;
    }
    /// <summary>
    /// 查找Item
    /// </summary>
    public static resource.DownloadItem FindItem(List<resource.DownloadItem> list, string name)
    {
        for (int i = 0; i < list.Count; ++i)
        {
            var item = list[i];
            // Compares BaseName with ordinal string equality and returns the first match, or null
            // after the loop.
            if (item.BaseName == name)
            {
                return item;
            }
        }

        return null;
    }

    #region asset bundle related

    /// <summary>
    /// 加载所有TextAsset
    /// </summary>
    public static Dictionary<string, string> LoadAllTextAssets(AssetBundle ab)
    {
        var dict = new Dictionary<string, string>();

        // Loads every object in the bundle and keeps only TextAssets, keyed by object name;
        // Dictionary.Add throws if two text assets share a name.
        var objs = ab.LoadAll();
        foreach (var a in objs)
        {
            if (a is TextAsset)

                dict.Add(a.name, (a as TextAsset).text);
        }

        return dict;
    }



    #endregion

}
