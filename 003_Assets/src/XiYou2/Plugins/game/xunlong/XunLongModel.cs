/*
 * Client-side state for the dragon-train activity. Callbacks registered in OnAppInit store the
 * latest server message of each kind in a public field, then raise the matching event so panels
 * and scene controls can redraw. AskInfo and Enter only send requests and update nothing here.
 * GetDragon reads a per-type cache that it fills lazily from the data table; role messages
 * overwrite entries in that cache. OnRestart clears every stored message and the cache.
 */
using System;
using System.Collections.Generic;

public class XunLongModel : Model
{
    public XunLongControl control;

    public Action EventDragonInfoUpdate;
    public Action EventSceneInfoUpdate;
    public Action EventSelfRankUpdate;
    public Action EventResultUpdate;
    public Action EventTimeUpdate;

    public PackDragonTrain.M2C_DRAGONTRAIN_ROLE DragonInfo;                 // 当前乘坐龙的信息
    public PackDragonTrain.M2C_DRAGONTRAIN_INFO TimeInfo;                   // 时间信息
    public PackDragonTrain.M2C_DRAGONTRAIN_GLOBAL_INFO SceneInfo;           // 场景信息
    public PackDragonTrain.M2C_DRAGONTRAIN_SELF_INFO SelfRank;              // 自己的信息信息
    public PackDragonTrain.M2C_DRAGONTRAIN_FINISH Result;                   // 结果

    /// <summary>
    /// Cache keyed by dragon_type. GetDragon fills it with the star-1 table entry, and role
    /// messages overwrite it with the dragon the server reports. It is null after a restart.
    /// </summary>
    Dictionary<int, entity.DragonTrain> _dragon_list;
    /// <summary>
    /// Id of the highest-star dragon in the last role message. It stays 1 until such a message
    /// arrives.
    /// </summary>
    public int MaxStarDragonId;

    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(typeof(PackDragonTrain.M2C_DRAGONTRAIN_ROLE), ON_M2C_DRAGONTRAIN_ROLE);
        OpcodeMap.AddCallback(typeof(PackDragonTrain.M2C_DRAGONTRAIN_INFO), ON_M2C_DRAGONTRAIN_INFO);
        OpcodeMap.AddCallback(typeof(PackDragonTrain.M2C_DRAGONTRAIN_GLOBAL_INFO), ON_M2C_DRAGONTRAIN_GLOBAL_INFO);
        OpcodeMap.AddCallback(typeof(PackDragonTrain.M2C_DRAGONTRAIN_SELF_INFO), ON_M2C_DRAGONTRAIN_SELF_INFO);
        OpcodeMap.AddCallback(typeof(PackDragonTrain.M2C_DRAGONTRAIN_FINISH), ON_M2C_DRAGONTRAIN_FINISH);
    }

    public override void OnRestart()
    {
        DragonInfo = null;
        TimeInfo = null;
        SceneInfo = null;
        Result = null;
        SelfRank = null;
        MaxStarDragonId = 1;
        _dragon_list = null;
    }

    /// <summary>
    /// Returns the cached dragon for a type, or else the first star-1 entry of that type in
    /// DB.DragonTrainList. The lookup below expects one of the two to exist.
    /// </summary>
    public entity.DragonTrain GetDragon(int type)
    {
        if (_dragon_list == null)
        {
            _dragon_list = new Dictionary<int, entity.DragonTrain>();
        }
        // An entry already in the cache is kept, so a higher-star dragon from a role message is
        // not replaced by the star-1 default.
        if (!_dragon_list.ContainsKey(type))
        {
            foreach (var tmp in DB.DragonTrainList)
            {
                if (tmp.dragon_type == type && tmp.dragon_star == 1)
                {
                    _dragon_list[type] = tmp;
                    break;
                }
            }
        }
        var d = _dragon_list[type];
        Assert.AssertTrue(d != null, null);
        return d;
    }

    /// <summary>
    /// Sends an empty request; the state changes only when replies reach the registered callbacks.
    /// </summary>
    public void AskInfo()
    {
        PackDragonTrain.C2B_DRAGONTRAIN_INFO info = new PackDragonTrain.C2B_DRAGONTRAIN_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_DRAGONTRAIN_INFO, info);
    }

    void ON_M2C_DRAGONTRAIN_ROLE(object obj)
    {
        PackDragonTrain.M2C_DRAGONTRAIN_ROLE info = (PackDragonTrain.M2C_DRAGONTRAIN_ROLE)obj;
        DragonInfo = info;
        // 这里需要做一个修正，就是info里面龙的星数可能比data里面的龙星数高，这时候要同步一点过去
        var max_star = 1;
        foreach (var id in info.dragon_train_ids)
        {
            var dragon = DB.DragonTrainMap[id];
            // The cache may not exist yet if GetDragon has not run since the last restart.
            if (_dragon_list == null)
            {
                _dragon_list = new Dictionary<int, entity.DragonTrain>();
            }
            // Replaces the default for this type, so later GetDragon calls return the server's
            // dragon.
            _dragon_list[dragon.dragon_type] = dragon;
            if (dragon.dragon_star >= max_star)
            {
                MaxStarDragonId = dragon.id;
                max_star = dragon.dragon_star;
            }
        }
        // Raised after the cache and MaxStarDragonId are updated, so handlers see both.
        if (EventDragonInfoUpdate != null)
        {
            EventDragonInfoUpdate();
        }
    }

    void ON_M2C_DRAGONTRAIN_INFO(object obj)
    {
        PackDragonTrain.M2C_DRAGONTRAIN_INFO info = (PackDragonTrain.M2C_DRAGONTRAIN_INFO)obj;
        TimeInfo = info;
        if (EventTimeUpdate != null)
        {
            EventTimeUpdate();
        }
    }

    public void Enter(int dragon_id)
    {
        PackDragonTrain.C2B_DRAGONTRAIN_ENTRY val = new PackDragonTrain.C2B_DRAGONTRAIN_ENTRY();
        // The id is sent as given, without checking it against the cache or the table.
        val.selected_train_dragon_id = dragon_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_DRAGONTRAIN_ENTRY, val);
    }

    void ON_M2C_DRAGONTRAIN_GLOBAL_INFO(object obj)
    {
        PackDragonTrain.M2C_DRAGONTRAIN_GLOBAL_INFO info = (PackDragonTrain.M2C_DRAGONTRAIN_GLOBAL_INFO)obj;
        SceneInfo = info;
        if (EventSceneInfoUpdate != null)
        {
            EventSceneInfoUpdate();
        }
    }

    void ON_M2C_DRAGONTRAIN_SELF_INFO(object obj)
    {
        PackDragonTrain.M2C_DRAGONTRAIN_SELF_INFO info = (PackDragonTrain.M2C_DRAGONTRAIN_SELF_INFO)obj;
        SelfRank = info;
        if (EventSelfRankUpdate != null)
        {
            EventSelfRankUpdate();
        }
    }

    void ON_M2C_DRAGONTRAIN_FINISH(object obj)
    {
        PackDragonTrain.M2C_DRAGONTRAIN_FINISH info = (PackDragonTrain.M2C_DRAGONTRAIN_FINISH)obj;
        Result = info;
        if (EventResultUpdate != null)
        {
            EventResultUpdate();
        }
    }
}
