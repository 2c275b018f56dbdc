/*
 * Hands out bundle objects by config name and keeps them in per-type caches. Their sizes are
 * chosen in Init, smaller when QualityUtils.IsLowMem is set. GetBundle sends SceneBundle2 requests
 * to a separate scene dictionary and every other type to the cache keyed by its type name,
 * creating the bundle on a miss. Init must run before any other method here, because both
 * containers start as null. Shared textures and shader bundles registered here stay referenced in
 * _share_items, and textures are looked up by name through _share_texs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;


namespace resource { 
// 资源集合的管理
public static class BundleManager
{
    public static void Init()
    {
        // 低端机, 减少缓存数量
        // 最好只保留3个场景：当前背景场景; 上一个场景(前进后退可能用到); 加载进来的场景(可能在当前场景中要重复使用)
        bool is_low = QualityUtils.IsLowMem;

        // Keys must match the type names used in GetBundle; a type with no entry here makes the
        // lookup there throw KeyNotFoundException.
        caches = new Dictionary<string, ManagedCache<string, BaseBundle>>();
        caches["AnimatBundle"]      = new ManagedCache<string, BaseBundle>(is_low ? 5   : 10);
        caches["PrefabBundle"]      = new ManagedCache<string, BaseBundle>(is_low ? 10  : 20);
        caches["ScenePrefabBundle"] = new ManagedCache<string, BaseBundle>(is_low ? 10  : 20);
        caches["AnimClipBundle"]    = new ManagedCache<string, BaseBundle>(is_low ? 25  : 50);
        caches["AudioBundle"]       = new ManagedCache<string, BaseBundle>(is_low ? 10  : 20);
        caches["SingleBundle"]      = new ManagedCache<string, BaseBundle>(is_low ? 10  : 20);  // 此类数量也要差不多
        caches["UIBundle2"]         = new ManagedCache<string, BaseBundle>(is_low ? 8   : 10);  // 按理说应该只剩当前界面就得了, 实际也不多; 本是为了给缓冲区用的

        // 不能大于2
        scene_bundles  = new CachedDictionary<string, SceneBundle2>(is_low ? 2 : 2);
        // OnRemoveSceneBundle destroys each SceneBundle2 that the dictionary reports through
        // OnRemoveEvent.
        scene_bundles.OnRemoveEvent += OnRemoveSceneBundle;
    }

    // 在部分需要断线重登的情况下(Reconnectable==true), 防止看到挑战准备界面背景发生切换(即使界面没关闭)
    // 因此临时性的修改scene_bundles的Max大小使得场景Bundle不会被回收
    public static void SetSceneCacheSizeNew()
    {
        bool is_low = QualityUtils.IsLowMem;
        scene_bundles.SetMax(is_low ? 1 : 2);
    }

    public static void CollectResUse(ResUseMap map)
    {
        string node_name;
        ResUseInfo info; 
        foreach (var kv in caches) {
            // Each cache and each scene gets its own named node in the map, e.g.
            // "BundleManager.cache(PrefabBundle)".
            node_name = string.Format("BundleManager.cache({0})", kv.Key);
            info = map.GetOrCreate(node_name);
            List<BaseBundle> lst = kv.Value.GetAllValues();
            foreach(var sb in lst) {
                sb.CollectResUse(info);
            }
        }

        foreach(var sb in scene_bundles.GetAllValues()) {
            node_name = string.Format("BundleManager.scene({0})", sb.Name);
            info = map.GetOrCreate(node_name);
            sb.CollectResUse(info);
        }
    }

    static void OnRemoveSceneBundle(SceneBundle2 sb)
    {
        sb.Destroy();
    }

    // 获取空场景
    public static SceneBundle2 GetSceneBundle_Empty(string scene_name)
    {
        // This bundle is never added to scene_bundles, so the cache never destroys it; the caller
        // owns it.
        SceneBundle2 sb = new SceneBundle2(scene_name, false);
        sb.dont_create_go = true;
        return sb;
    }

    public static SceneBundle2 GetSceneBundle(string scene_name, bool is_fastest)
    {
        var sb = scene_bundles.Get(scene_name);
        if (sb == null) {
            // 将可见的作为最近的访问过
            SceneBundle2[] tmp_bundles = scene_bundles.GetAllValues();
            // Visible scenes are touched through Use before the new one is added, so they rank as
            // most recently accessed when the dictionary applies its limit.
            foreach (var item in tmp_bundles) {
                if(item.Visible) {
                    scene_bundles.Use(item.Config);
                }
            }
            // is_fastest only matters when the scene is created; an existing scene bundle gets no
            // Speedup call, unlike the path in GetBundle.
            sb  = new SceneBundle2(scene_name, is_fastest);
            scene_bundles.Add(scene_name, sb);
        }
        return sb;
    }

    public static BaseBundle GetBundle(string config, bool is_fastest, Type type, string type_name = null)
    {
        // 这里特殊处理, 需要管理SceneBundle2
        if(type == typeof(SceneBundle2)) {
            return GetSceneBundle(config, is_fastest);
        } else {
            if (type_name == null)
            type_name = type.Name;  // GameObject.name不一定等于type.Name, 因为可能被程序被修改, 所以有type_name参数

            // 其他一般AB
            var cache = caches[type_name];
            BaseBundle bundle = cache.Get(config);
            if (bundle == null) {
                // The type needs a public (string, bool) constructor; the as cast yields null for
                // a non-BaseBundle type.
                bundle = Activator.CreateInstance(type, new object[] { config, is_fastest}) as BaseBundle;
                cache.Add(config, bundle);
            }
            else if (is_fastest)
            {
                // A cache hit requested as fastest is promoted through Speedup rather than
                // recreated.
                bundle.Speedup();
            }
            return bundle;
        }
    }

    // 创建指定类型Bundle
    public static T GetBundle<T>(string config, bool is_fastest = false) where T : BaseBundle
    {
        return GetBundle(config, is_fastest, typeof(T)) as T;
    }


    public static void DumpBundles(StringBuilder sb, string prefix)
    {
        sb.AppendFormat("{0}DumpBundles\n", prefix);
        foreach (var kv in caches) {
            sb.AppendFormat("{0}  {1}:\n", prefix, kv.Key);

            List<BaseBundle> lst = kv.Value.GetAllValues();
            foreach(var item in lst) {
                sb.AppendFormat("{0}    {1}\n", prefix, item.Config);
            }
        }

        foreach(var item in scene_bundles.GetAllValues()) {
            sb.AppendFormat("{0}  {1}\n", prefix, item.Config);
        }
    }


    public static void TestSceneBundleMemory()
    {
        // Runs the measurement as a Task coroutine; the calling frame does not wait for it.
        Task.Run(_TestSceneBundleMemory());
    }

    static IEnumerator _TestSceneBundleMemory()
    {
        yield return Task.Call(MySystemInfo.UnloadAndGC());

        long mem_0  = GC.GetTotalMemory(false); // 无法获取Unity的真实Managed, 目前查看ProfilerWindow, 信息是完全错的, 此文档可以参考 http://docs.unity3d.com/ScriptReference/Profiling.Profiler-usedHeapSize.html
        // Both baselines are taken after MySystemInfo.UnloadAndGC, so later deltas measure only
        // what removing scenes releases.
        long heap_0 = Profiler.usedHeapSize;
        StringBuilder sb  = new StringBuilder();
        sb.AppendFormat("_TestSceneBundleMemory, init, gc:{0:N0}, heap:{1:N0}", mem_0, heap_0);
        sb.AppendLine();

        var arr = scene_bundles.GetAllKeys();
        foreach (var key in arr) {
            var sb1 = scene_bundles.Get(key);
            // Hidden scenes are removed one at a time with a collection after each, so every
            // line's deltas against the baseline add up across the scenes removed so far.
            if (!sb1.Visible) {
                scene_bundles.Remove(key);
                yield return Task.Call(MySystemInfo.UnloadAndGC());

                long mem_1  = GC.GetTotalMemory(false);
                long heap_1 = Profiler.usedHeapSize;

                sb.AppendFormat("  remove scene:{0}, gc:{1:N0}({2:N0}), heap:{3:N0}({4:N0})", key, mem_1, mem_1 - mem_0, heap_1, heap_1 - heap_0);
                sb.AppendLine();
            }
        }

        Log.LogInfo(sb.ToString());
    }


    // 清空缓存
    public static void ClearCache(bool clearScene)
    {
        foreach (var kv in caches) {
            // Type caches are always emptied; scene bundles are touched only when clearScene is
            // true, and even then the visible ones are kept.
            kv.Value.Clear();
        }
        if (clearScene) {
            ClearHiddenSceneBundles();
        }
    }

    public static void ClearHiddenSceneBundles()
    {
        var arr = scene_bundles.GetAllKeys();
        foreach (var key in arr) {
            var sb = scene_bundles.Get(key);
            // Visible scenes stay, so the one on screen is never removed here.
            if(!sb.Visible) {
                scene_bundles.Remove(key);
            }
        }
    }

    static Dictionary<string, ManagedCache<string, BaseBundle>>  caches = null;
    static CachedDictionary<string, SceneBundle2> scene_bundles = null;


    // 共享资源相关
    //------------------------------
    static Dictionary<string, Texture2D> _share_texs = new Dictionary<string, Texture2D>();
    /// <summary>
    /// Created on first AddShareItem; nothing in this class removes items from it.
    /// </summary>
    static List<DownloadItem> _share_items = null;

    public static void AddShareTexs(DownloadItem item)
    {
        AddShareItem(item);

        // 记录到_share_texs中
        StringBuilder sb = new StringBuilder();
        sb.AppendFormat("AddShareTexs, rel_pathname:{0}\n", item.RelPathname);

        foreach(var obj in item.AllObjs) {
            var tex = obj as Texture2D;
            if (tex != null) {
                // Keyed by texture name, so a later texture with the same name replaces the
                // earlier one.
                _share_texs[tex.name] = tex;
                sb.AppendFormat("  {0}\n", tex);
            }
        }
        Log.LogInfo(sb.ToString());
    }

    // 通过name获取共享图集
    public static Texture2D GetShareTexture(string name)
    {
        Texture2D tex = null;
        // On a miss the error is logged and null is returned.
        if(!_share_texs.TryGetValue(name, out tex)) {
            Log.LogError("GetShareTexture, cant find name:{0}", name);
        }
        return tex;
    }


    public static void AddShareItem(DownloadItem item)
    {
        if(_share_items == null)
            _share_items = new List<DownloadItem>();
        _share_items.Add(item);
    }
}

}
