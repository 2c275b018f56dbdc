/*
 * Pools item GameObjects that carry a UIState so List components can reuse rows instead of
 * instantiating them. Init must run first; it builds an inactive, scene-persistent root and the
 * static pool, which most methods share. Alloc takes a matching cached item, else clones a
 * registered prototype, else clones the list's item0. Free clears nested items and reparents the
 * object under the root; the Clear methods destroy cached objects.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Text;

public class ItemCache : IItemCache
{
	/// <summary>
	/// The pool state is static, so every ItemCache instance shares one root, loader and set of
	/// lists.
	/// </summary>
	static public ItemCache instance = new ItemCache();

	private const string ITEM_CACHE_NAME = "ItemCache";
	static private IResourceLoader _loader;
	static private Transform _root;
	static private List<UIState> _cache_list;
	static private Dictionary<string, ProtoInfo> _proto_list;

	public bool trace_create = false;

	public void Init(IResourceLoader loader)
	{
		_loader = loader;
		GameObject go = new GameObject(ITEM_CACHE_NAME, typeof(RectTransform), typeof(UIState));
		Object.DontDestroyOnLoad(go);
		// An inactive root leaves each cached child inactive in the hierarchy until Alloc hands it
		// out.
		go.SetActive(false);

		_root = go.transform as RectTransform;
		_cache_list = new List<UIState>();
		_proto_list = new Dictionary<string, ProtoInfo>();
	}

	class  ProtoInfo
	{
		public string proto_id;
		public int    init_count;
		public GameObject go;
	}

	public void AddProto(string proto_id, GameObject go, int init_count)
	{
        // Prefill is capped, e.g. init_count 25 creates 10 copies; a duplicate proto_id makes
        // Dictionary.Add throw before any copy is made.
        if(init_count > 10) init_count = 10;
		var info = new ProtoInfo { proto_id = proto_id, init_count = init_count, go = go };
        _proto_list.Add(proto_id, info);

		for (int i = 0; i < init_count; i++)
		{
			var state = CreateFromProto(info);
			AddToCache(state);
		}
	}

	private UIState CreateFromProto(ProtoInfo info)
	{
		var go = Object.Instantiate(info.go) as GameObject;
		var state = go.GetComponent<UIState>();

        // Tagging with ITEM_CACHE_NAME lets Alloc give this copy to any list whose item_proto_id
        // matches, not only the list that freed it.
        state.creator = ITEM_CACHE_NAME;
        state.proto_id = info.proto_id;
        state.CheckInit();
        return state;
	}

    private void AddToCache(UIState state)
    {
        var rt = state.transform;
        rt.SetParent(_root, false);
        rt.SetAsLastSibling(); // 排在后面, 目前 list 要求新增项在前面
        _cache_list.Add(state);
    }

	public UIState Alloc(List list, GameObject item0)
	{
		UIState state = null;
		string cre_from = null;

		for (int i = 0; i < _cache_list.Count; i++)
		{
			var item = _cache_list[i];
			if (item == null)
			{
				_cache_list.RemoveAt(i);
			}
			else if (item.creator == list.list_uni_id || item.creator == ITEM_CACHE_NAME && item.proto_id == list.item_proto_id)
			{
				state = item;
				_cache_list.Remove(item);
                var rt = state.transform;
                rt.localScale = Vector3.one; // 有可能是放大了再缓存
				break;
			}
		}

		if (state == null)
		{
			ProtoInfo info;
			if (_proto_list.TryGetValue(list.item_proto_id, out info))
			{
				state = CreateFromProto(info);
				cre_from = "proto";
			}
		}

        if (state != null)
        {
            // Pool hits and prototype clones go through the loader's ReloadResource; an item0
            // clone skips it.
            _loader.ReloadResource(state.gameObject);
        }
        else
        {
            // Last resort clones the list's template with creator list_uni_id and no proto_id, so
            // once freed only that list reuses it.
            var go = Object.Instantiate(item0) as GameObject;
            state = go.GetComponent<UIState>();
            cre_from = "item0";
            state.proto_id = null;
            state.creator = list.list_uni_id;
            state.CheckInit();
        }

        if (trace_create && cre_from != null)
            Log.LogInfo("ItemCache.Alloc, create from:{0}, list_id:{1}, proto_id:{2}", cre_from, list.list_uni_id, list.item_proto_id);
        if (!state.HasInit)
            Log.LogInfo("ItemCache.Alloc, not init! create from:{0}, list_id:{1}, proto_id:{2}", cre_from, list.list_uni_id, list.item_proto_id);

        return state;
	}

	public void Free(List list, GameObject go)
	{
		if (go == null) return;
        FreeNestItems(go);
        UIState.ClearTmpGo(go);

		// The object must carry a UIState; it keeps its creator tag, which decides which lists can
		// take it back.
		var state = go.GetComponent<UIState>();
        AddToCache(state);
	}

	public void ClearAll(bool clear_proto)
	{
        if(clear_proto)
        {
    		// With clear_proto false, prototypes stay registered so Alloc can still clone them
    		// after the pool is emptied.
    		_proto_list.Clear();            
        }
		for (int i = 0; i < _cache_list.Count; i++)
		{
			var item = _cache_list[i];
			if (item == null) continue;
			Object.DestroyImmediate(item.gameObject); // 用 DestroyImmediate, 若用 Destroy, 则他有可能消耗掉 DontDestroyOnLoad 的功能, 不能跨场景
		}
		_cache_list.Clear();
	}

	public void ClearByMoveScene()
	{
		ClearAll(false);
	}

	/// <param name="creator_prefix"> creator 是 obj_path, obj_path = owner_full_obj_path + "/" + name, 用 startswith 判断 </param>
	public void ClearByCreator(string creator_prefix)
	{
		for (int i = 0; i < _cache_list.Count; i++)
		{
			var item = _cache_list[i];
			// Prefix match, e.g. prefix "A/B" removes items created as "A/B/list"; i-- keeps the
			// entry shifted into slot i from being skipped.
			if (item.creator != null && item.creator.StartsWith(creator_prefix))
			{
				Object.DestroyImmediate(item.gameObject); // 用 DestroyImmediate, 若用 Destroy, 则他有可能消耗掉 DontDestroyOnLoad 的功能, 不能跨场景
				_cache_list.Remove(item);
				i--;
			}
		}
	}

	public void FreeNestItems(GameObject go)
	{
		// Breadth-first walk calling OnFreeItem on each IItemCacheListener and emptying nested
		// Lists.
		Queue<Transform> delay_search_list = new Queue<Transform>();
		delay_search_list.Enqueue(go.transform);

		while (delay_search_list.Count > 0)
		{
			var tr = delay_search_list.Dequeue();
			if (tr == null) continue;
			var handler = tr.GetComponent(typeof(IItemCacheListener)) as IItemCacheListener;
			if (handler != null)
			{
				handler.OnFreeItem();
                // OnFreeItem may destroy its own object, so Unity's null check stops further work
                // on it.
                if(tr == null) continue;
			}
			var list = tr.GetComponent<List>();
			if(list != null)
            {
                // A cloned nested List is destroyed, others are emptied; children are enqueued
                // only for non-List nodes, so a List's subtree is not walked.
                if (list.is_clone)
                {
                    Object.DestroyImmediate(tr.gameObject); 
                }
                else
                {
                    list.RemoveAllItems(false);
                }
			}
            else
            {
                for (int i = 0; i < tr.childCount; i++)
                {
                    var child = tr.GetChild(i);
                    delay_search_list.Enqueue(child);
                }
            }
		}
	}

	public string Dump()
	{
		StringBuilder sb = new StringBuilder();

		sb.AppendFormat("ItemCache.Dump\n");

		{
			sb.AppendFormat("  proto, count:{0}\n", _proto_list.Count);
			foreach (var info in _proto_list.Values)
			{
				int cc = 0;
				foreach (var state in _cache_list)
				{
					if (state.proto_id == info.proto_id) cc++;
				}
				// new_count is pooled copies beyond the prefill, e.g. init_count 5 with 7 cached
				// gives 2; it goes negative while copies are out.
				sb.AppendFormat("    {0}, init_count:{1}, cur_count:{2}, new_count:{3}\n", info.proto_id, info.init_count, cc, cc - info.init_count);
			}
		}

		{
			sb.AppendFormat("  item, count:{0}\n", _cache_list.Count);

			sb.AppendFormat("  item by creator:\n");
			var ga = from e in _cache_list orderby e.creator group e by e.creator;
			foreach (var g in ga)
			{
				int cc = g.Count();
				sb.AppendFormat("    {0}, count:{1}\n", g.Key, cc);
			}

			sb.AppendFormat("  item by proto_id:\n");
			var gb = from e in _cache_list orderby e.proto_id group e by e.proto_id;
			foreach (var g in gb)
			{
				int cc = g.Count();
				sb.AppendFormat("    {0}, count:{1}\n", g.Key, cc);
			}
		}

		return sb.ToString();
	}
	//end class
}
