/*
 * Tracks loaded asset bundles by name, each tagged with the item_id of its current owner. Unload
 * only queues a removal request in a locked dead list. Update drains that list only when
 * DownloadManager.idleCount is at least 5, and applies each request through UnloadNow. A request
 * is ignored if the bundle's owner id has changed since it was queued, so a bundle that is reused
 * shortly after an unload request survives.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System.Diagnostics;

namespace resource {
// 垃圾回收
public static class AssetBundleManager
{
    // name => info
    static Dictionary<string, Info> _infos = new Dictionary<string, Info>();
    // 很快会被卸载的ABInfo列表
    // 之所以要等一会才释放, 是因为可能下一帧就会重复下载AB
    // 例如: UIBundle中的图片, 归属当前界面使用, 切换界面的时候直接将UIBundle卸载,造成原来的ABInfo无效;
    // 然后又下载新的UIBundle, 被清空的ABInfo会重复下载, 造成不必要的开销;
    // 降低开销的方法: 要卸载的AB, 不立刻卸载, 而是放入一个"死亡列表"中, 等一会确定没被重新下载, 才真正卸载;
    static List<RemoveInfo> _dead_list = new List<RemoveInfo>();

    /// <summary>
    /// item_id records the current owner; a queued removal takes effect only if its item_id still
    /// equals this one.
    /// </summary>
    class Info {
        public string name;
        public int item_id;
        public AssetBundleInfo ab;
    }

    class RemoveInfo {
        public string name;
        public int item_id;
        public bool unload_all;
    }


    // 重用
    // 如果info已存在, 返回info的ab;
    public static AssetBundleInfo Reuse(string name, int item_id)
    {
        Info info;
        if (_infos.TryGetValue(name, out info))
        {
            // Rebinding the id here cancels pending unloads: Unload("ui", 3) is queued,
            // Reuse("ui", 4) runs before Update, so UnloadNow sees 4 != 3 and returns.
            info.item_id = item_id;
            return info.ab;
        }
        return null;
    }

    // 添加
    public static AssetBundleInfo Add(string name, int item_id, AssetBundle ab)
    {
        var info = new Info() {
            name    = name,
            item_id = item_id,
            ab      = new AssetBundleInfo(name, ab),
        };
        // Dictionary.Add throws on an existing name, so callers must try Reuse first.
        _infos.Add(name, info);
        return info.ab;
    }


    // 卸载
    // unload_all=false, 只卸载AB, 不卸载obj,
    // unload_all=tru时, 对AB及obj都卸载
    public static void Unload(string name, int item_id, bool unload_all)
    {
        var info = new RemoveInfo(){
            name        = name,
            item_id     = item_id,
            unload_all  = unload_all,
        };
        lock (_dead_list) {
            // The bundle stays in _infos and usable until Update processes this request.
            _dead_list.Add(info);
        }
    }


    public static void Update()
    {
        // 空闲下载数不足时不执行卸载; 降低帧压力
        if(DownloadManager.idleCount < 5)
            return;

        RemoveInfo[] arr = null;

        lock (_dead_list) {
            if (_dead_list.Count > 0) {
                arr = _dead_list.ToArray();
                _dead_list.Clear();
            }
        }

        if(arr == null)
            return;

        // 移除
        foreach(var info in arr) {
            UnloadNow(info.name, info.item_id, info.unload_all);
        }
    }


    static void UnloadNow(string name, int item_id, bool unload_all)
    {
        Info info;
        if(_infos.TryGetValue(name, out info))
        {
            // Also covers the case where the entry was removed and re-added under a new id.
            if(info.item_id != item_id)
                return;

            var ab = info.ab;
            if (unload_all) {
                // Only a full unload drops the entry; with unload_all false the entry stays, so
                // Reuse can still return its AssetBundleInfo.
                _infos.Remove(name);
                // unity的AB.Unload负责卸载文件数据, Resources.UnloadAsset卸载Obj资源;
                // 只调用其中一个, 另一个忘记卸载, 会导致重复加载;
                ab.UnloadAB(true, true);
                ab.UnloadObjs();
            } else {
                ab.UnloadAB(false, true);
            }
        }
    }


    public static void Clear()
    {
        // 由于不需要文件图形但obj已失效, 所以不能只单纯清空字典
        foreach (var info in _infos.Values) {
            // Every entry is unloaded regardless of item_id; removal requests still queued later
            // find no entry and do nothing.
            info.ab.UnloadAB(true, false);
            info.ab.UnloadObjs();
        }
        _infos.Clear();
    }


    public static void Dump(StringBuilder sb, string prefix)
    {
        string pf = prefix + "    ";
        sb.AppendFormat("{0}AssetBundleManager\n", prefix);

        AssetBundleInfo ab_info;
        foreach (var info in _infos.Values) {
            ab_info = info.ab;
            sb.AppendFormat("{0}  name:{1}, has_ab:{2}, has_obj:{3}\n", prefix, info.name, ab_info.HasAB, ab_info.HasObj);

            if(ab_info.HasObj) {
                // Objects are listed only for bundles that report HasObj, one indent level deeper.
                ab_info.DumpObjs(sb, pf);
            }
        }
    }

    [Conditional("UNITY_EDITOR")]
    static void Trace(string fmt, params object[] args)
    {
    }
}
}
