/*
 * Pools released GameObjects by string key so they can be reused instead of rebuilt. Each instance
 * owns a root object under one shared, scene-persistent holder placed at (-1000,-1000,-1000). Add
 * reparents a released object there and pushes it to the front of a list, Get removes and returns
 * the first entry with a matching name, and overflow beyond the item limit destroys the entry at
 * the back. Every constructed cache registers itself in a static list, which static methods use to
 * reset counters or clear all caches; Destroy unregisters it. Debug-only helpers trace operations
 * and record misses in a bounded log list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 缓存
/// </summary>
public class GameObjectCache
{
	public event Action<GameObject> OnDestroyEvent;

	/// <summary>
	/// One cached entry: the key it was added under and the pooled object.
	/// </summary>
	class Item
	{
		public string name;
		public GameObject go;
	}

	string _name;
	GameObject _root;
	List<Item> _list;
	int _max_item;
	int _max_same;
	bool _inactive;            // 是否直接设置为inactive
	/// <summary>
	/// When true, the constructor adds a RectTransform component to the root.
	/// </summary>
	bool _has_rt;
	int _miss_count;            // 未命中计数器
	int _get_count;             // get计数器
	int _add_count;

	/// <summary>
	/// Initializes a new instance of the <see cref="GameObjectCache"/> class.
	/// </summary>
	/// <param name="name">Name.</param>
	/// <param name="max_item_low">Max item low.</param>
	/// <param name="max_same_low">Max same low.</param>
	/// <param name="max_item_hi">Max item hi.</param>
	/// <param name="max_same_hi">Max same hi.</param>
	/// <param name="inactive">If set to <c>true</c> inactive.</param>
	/// <param name="has_rt">If set to <c>true</c> has rt.</param>
	public GameObjectCache(string name, int max_item_low, int max_same_low, int max_item_hi, int max_same_hi, bool inactive = false, bool has_rt = false)
    {
        bool cache_hd = QualityUtils.IsLowMem;
		cache_hd = true;

		// 根据机型取不同的数量
		int max_item = cache_hd?max_item_low:max_item_hi;
		int max_same = cache_hd?max_same_low:max_same_hi;

        _name = name;
		_root = CreateRoot (name);
		_list = new List<Item> ();
		_max_item = max_item;
		_max_same = max_same;
        _inactive = inactive;
		_has_rt = has_rt;

		// An inactive root hides every cached child without changing each child's own active flag.
		if (inactive)
			_root.SetActive (false);
		if (has_rt)
			_root.AddComponent<RectTransform> ();

        // Registration makes the cache reachable from ClearAllCaches and GetAllCaches; only
        // Destroy removes it, so the static list holds it until then.
        s_all_caches.Add(this);
	}

	/// <summary>
	/// Uses the same limits for both memory classes; max_same of 0 disables the per-name limit in
	/// Add.
	/// </summary>
	public GameObjectCache(string name, int max_item, int max_same = 0, bool inactive = false, bool has_rt = false) : this(name, max_item, max_same,max_item,max_same, inactive, has_rt)
    {
    }

	/// <summary>
	/// Destroy this instance.
	/// </summary>
	public void Destroy() {
        s_all_caches.Remove(this);
		// Children go through ClearCache first so OnDestroyEvent fires for each before the root is
		// destroyed.
		ClearCache ();
		GameObject.Destroy (_root);
	}

	/// <summary>
	/// 未命中次数
	/// </summary>
	public int MissCount {
		get {
			return _miss_count;
		}
	}

	public int AddCount {
		get {
			return _add_count;
		}
	}

	public int GetCount {
		get {
			return _get_count;
		}
	}

	public int MaxItem {
		get {
			return _max_item;
		}
	}

	public int MaxSame {
		get{ return _max_same;}
	}

	public int CurCount {
		get {
			return _list.Count;
		}
	}

	public string Name {
		get {
			return _name;
		}
	}

	/// <summary>
	/// Resets the counter.
	/// </summary>
	public void ResetCounter() {
		_miss_count = 0;
		_add_count = 0;
		_get_count = 0;
	}


	/// <summary>
	/// Add the specified name and go.
	/// </summary>
	/// <param name="name">Name.</param>
	/// <param name="go">Go.</param>
	public void Add(string name, GameObject go)
    {
        // Unity's == treats a destroyed GameObject as null, so such objects are rejected before
        // being counted or stored.
        if (go == null || go.transform == null) {
            Log.LogError ("Add, go invalid!, name:{0}", name);
            return;
        }

		_add_count++;

        // Per-name limit: with _max_same 2 and two entries already named "x", a third "x" is
        // destroyed immediately instead of cached.
        if (_max_same > 0) {
            int sameNum = FindSameNum(name);
            if (sameNum >= _max_same) {
                this.Trace("Cache inject, cache:{0}, name:{1}, count:{2}", _name, name, _list.Count);
                DestroyGo(go, true);
                return;
            }
        }

        var wt = go.transform;

        Item cacheItem = new Item ();
		cacheItem.go = go;
		cacheItem.name = name;
		// Newest entries sit at index 0, so the oldest is at the end and Get returns the most
		// recently added match.
		_list.Insert (0, cacheItem);
        wt.SetParent(_root.transform, false);
        this.Trace("Cache add, cache:{0}, name:{1}, count:{2}", _name, name, _list.Count);

		// The list grows by at most one per Add, so removing one tail entry restores the limit;
		// with _max_item 3 a fourth Add evicts the oldest, and with _max_item 0 the object just
		// added is evicted.
		if (_list.Count > _max_item) {
			cacheItem = _list [_list.Count - 1];
			_list.Remove (cacheItem);

            this.Trace("Cache over, cache:{0}, name:{1}, count:{2}", _name, cacheItem.name, _list.Count);
            // Eviction uses deferred Destroy, unlike the immediate destroy of objects rejected by
            // the per-name limit.
            DestroyGo(cacheItem.go, false);
		}
    }

	/// <summary>
	/// Get the specified name.
	/// </summary>
	/// <param name="name">Name.</param>
	public GameObject Get(string name) {
		// Every call counts toward GetCount, hits and misses alike.
		_get_count++;

        int i = 0, n = _list.Count;
        for (; i < n; i++) {
            Item item = _list[i];

            if (item.name == name) {
                // The object is returned still parented under the cache root; reparenting and
                // activating it are left to the caller.
                _list.Remove(item);
                this.Trace("Cache get, cache:{0}, name:{1}, count:{2}", _name, name, _list.Count);
                return item.go;
            }
        }

        this.Trace("Cache miss, cache:{0}, name:{1}, count:{2}", _name, name, _list.Count);
		// AddCacheMiss is conditional on DEBUG, so in other builds only _miss_count records the
		// miss.
		AddCacheMiss (name);
        ++_miss_count;
        return null;
    }

    /// <summary>
    /// Clears the cache.
    /// </summary>
    public void ClearCache()
    {
        // Each object gets a deferred Destroy, and the list is then cleared in one step.
        for (int i = 0, n = _list.Count; i < n; i++)
        {
            Item item = _list[i];
            DestroyGo(item.go, false);
        }
        _list.Clear();
    }

    /// <summary>
    /// Finds the same number.
    /// </summary>
    public int FindSameNum(string name)
	{
		int num = 0;
		for (int i = 0, n = _list.Count; i < n; i++) {
			if (_list [i].name == name)
				num++;
		}
		return num;
	}

	/// <summary>
	/// 是否有缓存
	/// </summary>
	public bool HasCache(string name)
	{
		bool has_cache = false;
		
		for (int i = 0, n = _list.Count; i < n; i++) {
			if (_list [i].name == name) {
				has_cache = true;
				break;
			}
		}

		return has_cache;
	}

    /// <summary>
    /// Destroys the go.
    /// </summary>
    void DestroyGo(GameObject go, bool bNow)
    {
        // Skips objects already destroyed elsewhere; listeners receive the object before its
        // destruction is requested.
        if (go) {
			if (OnDestroyEvent != null) {
				OnDestroyEvent (go);
			}

            if (bNow)
                GameObject.DestroyImmediate(go);
            else
                GameObject.Destroy(go);
        }
    }

	static GameObject s_root;
	/// <summary>
	/// Creates the root.
	/// </summary>
	static GameObject CreateRoot(string name) {
		// The shared holder is created lazily by the first cache and survives scene loads, so
		// cached objects persist across scenes.
		if (s_root == null) {
			s_root = new GameObject ("Game Object Cache");
			s_root.transform.position = new Vector3 (-1000, -1000, -1000);
			GameObject.DontDestroyOnLoad (s_root);
		}

		// Each cache gets its own child of the shared holder, named after the cache.
		var go = new GameObject (name);
		go.transform.SetParent (s_root.transform, false);
		return go;
	}

    /// <summary>
    /// 重置所有技数器
    /// </summary>
    public static void ResetAllCounter()
    {
        // Applies to every cache that has been constructed and not yet destroyed.
        foreach (var c in s_all_caches)
        {
            c.ResetCounter();
        }
    }

    /// <summary>
    /// 清空所有缓存
    /// </summary>
    public static void ClearAllCaches()
    {
        foreach (var c in s_all_caches)
        {
            c.ClearCache();
        }
    }

    /// <summary>
    /// Returns the registry list itself, not a copy, so changes to it affect the static methods.
    /// </summary>
    public static List<GameObjectCache> GetAllCaches()
    {
        return s_all_caches;
    }

    static List<GameObjectCache> s_all_caches = new List<GameObjectCache>();

    //---------------------------------------------------
    // 输出日志
    //---------------------------------------------------
    public static bool EnableTrace = false;

    //---------------------------------------------------
    // miss 的log相关
    //---------------------------------------------------
    [System.Diagnostics.Conditional("DEBUG")]
    void AddCacheMiss(string name)
	{
		// Each entry records Time.time to three decimals, the cache name and the missed key.
		var sss = string.Format ("time:{0:f3}, type:{1}, name:{2}", Time.time, _name, name);
		_logs.Add (sss);
	}

    [System.Diagnostics.Conditional("DEBUG")]
    void Trace(string fmt, params object[] args) {
        // Even in DEBUG builds, tracing stays silent until EnableTrace is set.
        if (!EnableTrace)
            return;

        Log.LogInfo(fmt, args);
    }

	/// <summary>
	/// Holds miss records from all caches in one list, created with a capacity argument of 256.
	/// </summary>
	static MaxSizeList<string> _logs = new MaxSizeList<string>(256);

	/// <summary>
	/// 获取日志
	/// </summary>
	public static List<string> Logs
	{
		get {
			return _logs.List;
		}
	}

	/// <summary>
	/// 清除日志
	/// </summary>
	public static void ClearLogs()
	{
		_logs.Clear ();
	}
}
