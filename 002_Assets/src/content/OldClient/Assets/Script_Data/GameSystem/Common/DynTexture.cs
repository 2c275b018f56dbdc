/*
 * Keeps a Texture that follows a res id loaded through BundleManager and tells listeners each time
 * a load completes. Load either finishes at once from a bundle that is already done or registers
 * OnLoadComplete on the download item. OnLoadComplete ignores items that do not belong to the
 * current bundle, so switching ids drops stale results.
 */
using UnityEngine;
using resource;

// 动态Texture
public class DynTexture : IDynTexture
{
    event System.Action _event;

    /// <summary>
    /// 加载的RES ID
    /// </summary>
    string _res_id;

    /// <summary>
    /// 当前的Bundle
    /// </summary>
    SingleBundle _bundle;

    /// <summary>
    /// Texture
    /// </summary>
    Texture _tex;

    /// <summary>
    /// ToString方法
    /// </summary>
    public override string ToString()
	{
		return string.Format("DynTexture, res_id:{0}, tex:{1}", _res_id, _tex);
	}

    public DynTexture()
    {
    }

    /// <summary>
    /// 构建的同时加载
    /// </summary>
    public DynTexture(string res_id)
    {
        Load(res_id,false);
    }

    /// <summary>
    /// 加载
    /// </summary>
    public void Load(string res_id, bool is_fastest = false)
    {
        // 和上次加载一样的路径
        if (_res_id == res_id)
        {
            // Reloading the same id re-notifies only if its bundle is already done; if it is still
            // loading, the callback registered earlier will handle it.
            if (_bundle != null && _bundle.IsDone)
            {
                OnLoadComplete(_bundle.item);
            }
        }
        else
        {
            _res_id = res_id;
            _bundle = BundleManager.GetBundle<SingleBundle>(res_id, is_fastest);
            if (_bundle.IsDone)
            {
                OnLoadComplete(_bundle.item);
            }
            else
            {
                _bundle.item.SetCallback(OnLoadComplete);
                // Clears the previous texture so Texture returns null, not the old image, while
                // the new one loads.
                _tex = null;
            }
        }
    }

	void OnLoadComplete(DownloadItem item)
	{
		// A finished download from an earlier res id no longer matches _bundle.item and is
		// ignored.
		if (_bundle != null && _bundle.item != item)
			return;

		// On error _tex is left unchanged, yet listeners below are still notified, so they should
		// check Texture for null.
		if (item.HasError == false) {
			// 动态加入的图片，直接使用
			if (item.IsDynamicAdded) {
				_tex = item.DynamicTexture;
			}
			// 正常加载的图片，从MainObj拿
			else {
				_tex = item.MainObj as Texture;
			}
		}

		if (_event != null)
			_event ();
	}

	#region interface of IDynTexture

	public string res_id
	{
		get {
			return _res_id;
		}
	}

	public Texture Texture
	{
		get {
			return _tex;
		}
	}

	public void AddListener(System.Action callback)
	{
		_event += callback;
	}

	public void RemoveListener(System.Action callback)
	{
		_event -= callback;
	}

	public bool IsDone
	{
		get {
			return _bundle != null && _bundle.IsDone;
		}
	}


	#endregion
}
