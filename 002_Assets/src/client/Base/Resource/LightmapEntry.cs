/*
 * Hands out contiguous ranges of slots in one shared lightmap table to named entries, and rebuilds
 * Unity's LightmapSettings.lightmaps from whichever entries are visible. An entry reserves its
 * range with Create, gets LightmapData through SetData, and shifts the lightmapIndex of a loaded
 * object's mesh renderers by its range start in SetLightmapProps. SetVisible runs the static
 * Apply, which republishes the table. Destroy only frees the range; it does not republish.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;


namespace resource {
// 光照贴图数据管理类
// 
//------------------------------
// 问题:
//     LightmapSettings.lightmaps = newlightmaps;
//     设置了这时候新的ForwardBase渲染路径的静态场景下的物体，当新LightmapData所包含的Lightmap资源还没加载，或是内存中已经被卸载了，物体就黑了，Lightmap也会出问题，FrameDebugger中看到这些Renderer的_ShadowMapTexture会是空白
// 
// 思路:
//     把系统总记录的所有ld(所有由LightmapEntry占用的) ld记录下来
//     分配连续ld块为: LightmapEntry管理, 派发LightmapEntry实例;
//     每个LightmapEntry作用:
//         1> 识别和记录ld的占用情况, 管理不同场景(附件)用到的ld;
//         2> 1中的管理自动的更新系统的ld数据
//     对每个物体使用的lightmap: 记录物体的初始化location, 创建时设置 renderer.lightmapIndex += DataFirst 值(ld_index)
//
//------------------------------
// 优化:
//     原值记录不便, 这里直接记录Level级别的信息, 附属资源"挂接"到此上即可.
// 
//------------------------------
// 特定:
//     此类并不真正管理ld数据
//     1> 数据由外部传入
//     
public class LightmapEntry
{
    /// <summary>
    /// Capacity of both the shared occupancy flags and _all_datas.
    /// </summary>
    const int MAX_DATA = 254;

    string _name;
    /// <summary>
    /// Stays -1 until Create succeeds, and keeps its old value after Destroy.
    /// </summary>
    int _data_start;            // ld的开始Index
    int _data_count;            // ld的数量
    LightmapData [] _data_arr;  // 相关ld
    bool _is_created;
    bool _is_visible;


    public int DataStart {get{ return _data_start;}}
    public bool IsCreated { get{ return _is_created; } }
    public bool IsVisible { get{ return _is_visible; } }


    // num_data: 需要预分配的ld数量
    // 额外的资源挂接到当前资源中, 避免单独的挂接/包含, num_data 默认为1;
    public LightmapEntry(string name, int num_data)
    {
        // A request of zero or a negative count still reserves one slot.
        if(num_data < 1)
            num_data = 1;

        _name       = name;
        _data_start = -1;
        _data_count = num_data;
        _data_arr   = new LightmapData[num_data];
        _is_created = false;
        _is_visible = false;

    }

    public override string ToString()
    {
        return string.Format("  name:{0}, data_start:{1}, data_count:{2}, is_created:{3}, is_visible:{4}", _name, _data_start, _data_count, _is_created, _is_visible);
    }


    // 创建 _data_start, _is_created ...
    public bool Create(bool raise_error)
    {
        if (!_is_created) {
            // A negative result means no room: the entry stays uncreated and Create can be called
            // again later. On an already created entry, Create just returns true.
            _data_start = _flag_list.Find(_data_count); 
            if(_data_start >= 0) {
                _is_created = true;
                _created_list.Add(this);
                // Marking the flags is what keeps a later Create from being handed these same
                // indices.
                _flag_list.Set(_data_start, _data_count, true);
            } else if(raise_error) {
                Log.LogError("LightmapEntry.Create failed! this:{0}", this);
                Dump();
            }
        }

        return _is_created;
    }

    public void Destroy()
    {
        if (_is_created) {
            _is_created = false;
            _created_list.Remove(this);
            // Apply is not called here, so this entry's data stays in LightmapSettings.lightmaps
            // until some SetVisible call republishes the table.
            _flag_list.Set(_data_start, _data_count, false);
        }
    }

    public void SetData(int idx, LightmapData data)
    {
        if(!_is_created) {
            Log.LogError("LightmapEntry.SetData, 当前无效");
            return;
        }

        // idx is local to this entry (0 to count-1), not a global lightmap index.
        _data_arr[idx] = data;
    }

    public void SetData(int idx, LightmapDataBehaviour bhv)
    {
        // Builds a new LightmapData from the behaviour's far and near textures and stores it
        // through the checked overload.
        var data = new LightmapData();
        data.lightmapFar    = bhv.far;  // lightmapFar
        data.lightmapNear   = bhv.near; // lightmapNear
        SetData(idx, data);
    }


    public void SetVisible(bool visible)
    {
        if(!_is_created) {
            Log.LogError("LightmapEntry.Apply, 当前无效");
            return;
        }

        // Apply rebuilds the whole table, so it only runs when visibility actually changes.
        if(_is_visible != visible) {
            _is_visible = visible;
            Apply();
        }
    }


    // 由于当前只有一个level, 使用的ld都在LightmapEntry中维护, 因此对应的ld_index直接设置好了;
    // ld_index的变化主要是通过更新LightmapEntry所管理的ld时进行的, 这样外部不用在关心ld_index的调整了;
    public void SetLightmapProps(GameObject go)
    {
        if(!_is_created) {
            Log.LogError("LightmapEntry.SetLightmapProps, 当前无效");
            return;
        }

        // Fills the shared static list, inactive children included. The list is cleared afterwards
        // so it holds no renderers between calls.
        go.GetComponentsInChildren<MeshRenderer>(true, _mr_list);
        foreach(MeshRenderer mr in _mr_list) {
            // Only indices 0 to 65533 are shifted; -1 and the values above stay as baked. For
            // example, baked index 1 in an entry starting at 3 becomes 4. Calling this twice on
            // the same object shifts it twice.
            if(mr.lightmapIndex >= 0 && mr.lightmapIndex < 65534)
                mr.lightmapIndex += _data_start;
        }
        _mr_list.Clear();
    }


    // lightmap统一的使用规则:
    //    只有可见的ld才设置到LightmapSettings.lightmaps中, 其他位置使用空ld;
    static void Apply()
    {
        int first_index = -1;   // 最后一个可见的index;
        
        // 清空ld(deprecated)所占用的数据; 避免删除的ld依然残留;
        for(int i = 0; i < _all_datas.Length; ++i) {
            // Every slot is reset first, so data of hidden or destroyed entries drops out of the
            // rebuilt table.
            _all_datas[i] = _empty_data;        
        }

        // _all_data并不一定连续, 中间存在不需要的空位, 需要重新计算first_index;
        // 建议: 只加载能看到的资源, 避免其他资源的干扰;
        foreach(LightmapEntry ld in _created_list) {
            if(!ld._is_visible)
                continue;

            for(int i = 0; i < ld._data_count; ++i) {
                int idx = ld._data_start + i;
                _all_datas[idx] = ld._data_arr[i];
                if(idx > first_index)
                    first_index = idx;
            } 
        }

        // Example: visible slots 0, 1 and 5 give count 6, with slots 2 to 4 left as _empty_data.
        // With no visible entries, the array is empty.
        int count = first_index + 1;  // count为0也有效, 用于去除lightmap的设置 
        LightmapData[] new_data_arr = new LightmapData[count];
        for(int i = 0; i < count; ++i)
            new_data_arr[i] = _all_datas[i];
        LightmapSettings.lightmaps = new_data_arr;
    }


    /// <summary>
    /// These statics are shared by all entries. Apply and SetLightmapProps use them without
    /// locking.
    /// </summary>
    static FlagArray _flag_list = new FlagArray(MAX_DATA);      // 占用标记
    static List<LightmapEntry> _created_list = new List<LightmapEntry>();
    static LightmapData[] _all_datas = new LightmapData[MAX_DATA];   // 实际数据集, 就是LightmapSettings.lightmaps
    static LightmapData _empty_data = new LightmapData();
    static List<MeshRenderer> _mr_list = new List<MeshRenderer>();

    /// <summary>
    /// Logs every created entry. Create calls it when a reservation fails with raise_error set.
    /// </summary>
    public static void Dump()
    {
        StringBuilder sb = new StringBuilder();

        sb.AppendFormat("LightmapEntry.Dump\n");

        foreach (var item in _created_list) {
            sb.AppendFormat("  {0}\n", item);
        }
            
        Log.LogInfo(sb.ToString());
    }
}
}
