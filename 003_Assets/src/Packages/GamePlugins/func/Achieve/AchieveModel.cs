/*
 * Keeps the player's achievement-stamp state in step with the server and derives per-item and
 * overall red-dot flags from it. OnAppInit registers handlers for the info and reward replies and
 * subscribes to counter and function-open changes. An info reply fills my_achieve_list and
 * rebuilds achieve_typeDic, which groups DB.AchieveStampList rows by top_type into AchieveItem
 * lists; a reward reply updates one item in place. After either reply the left-panel flag
 * "ACHIEVE_STAMP_FLAG" is recomputed and listeners are notified. Static helpers map a level to
 * card quality and star count for display.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using entity;
using PackAchieveStamp;
using PackCounters;

public class AchieveModel : Model
{
    public AchieveControl control;
    /// <summary>
    /// Keyed by top_type. It is null until initDic runs and is reset to null on restart, and
    /// several methods treat null as "no data yet".
    /// </summary>
    public Dictionary<int, AchieveTypeInfo> achieve_typeDic;
    public int my_achieve_value;
    public int my_rank;
    public List<one_achieve> my_achieve_list;
    /// <summary>
    /// Cached result of CanGetReward; while it is false, updateRedflag reports no flag at all.
    /// </summary>
    public bool can_getFlag;
    public event Action OnDataUpdate;
    public event Action<AchieveItem, int, bool> OnLevelUpResp;
    
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_ACHIEVESTAMP_INFO, RecvInfo, typeof(B2C_ACHIEVESTAMP_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_ACHIEVESTAMP_GET_REWARD, RecvReward, typeof(B2C_ACHIEVESTAMP_GET_REWARD));

        // Counter changes recompute can_getFlag, while function-open changes also re-evaluate
        // every item's open_flag.
        PluginMM.counter.model.CountersChangeEvent += updateNormal;
        PluginMM.func_open.model.OpenChangeEvent += udpateAllRedflag;
    }

    public void udpateAllRedflag() 
    {
        // Passing true makes updateRedflag re-run updateItemInfo on items, so open_flag reflects
        // newly opened functions before the flags are read.
        updateRedflag(true);
    }

    public void updateNormal() 
    {
        can_getFlag = CanGetReward();
        updateRedflag();
    }
    
    void updateRedflag(bool updateFunction = false)
    {
        var flag = false;
        // If function 191 is closed, there is no dictionary yet, or can_getFlag is false, the
        // panel flag is turned off and the per-type flags are left as they were.
        if (!PluginMM.func_open.IsFuncOpen(191) || null == achieve_typeDic || !can_getFlag)
        {
            MainRolePanel.AddLeftFlags("ACHIEVE_STAMP_FLAG", flag);
            return ;
        }
        foreach (AchieveTypeInfo item in achieve_typeDic.Values)
        {
            AchieveItem _roleiteminfo;
            // Each type's flag is cleared, then set by its first flagged item. The break also ends
            // the refresh pass for that type, so later items keep their previous values.
            item.redflag = false;
            for (int i = 0; i < item.itemlist.Count; i++)
            {
                _roleiteminfo = item.itemlist[i];
                if (updateFunction)
                {
                    updateItemInfo(_roleiteminfo, _roleiteminfo.baseinfo, _roleiteminfo.has_get_reward, _roleiteminfo.score, _roleiteminfo.level);
                }
                if (_roleiteminfo.redflag)
                {
                    flag = true;
                    item.redflag = true;
                    break;
                }
            }
        }
        MainRolePanel.AddLeftFlags("ACHIEVE_STAMP_FLAG", flag);
        
    }

    public bool CanGetReward()
    {
        // Rewards are claimable unless counter 173 exists and its now_storeup_count is at most its
        // count; when the counter is missing, claiming is allowed.
        PackCounters.counter count_info = PluginMM.counter.GetCounter(173);
        if (count_info != null)
        {
            if (count_info.now_storeup_count <= count_info.count)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Stars cycle through three per band of levels: level 1 gives 0, 2 gives 1, 4 gives 3, 5 gives
    /// 1 and 7 gives 3. Level 9 gives (8 % 3) = 2, raised to 3 only once its reward is taken.
    /// </summary>
    public static int GetStarnum(int level, bool havereward)
    {
        int _starnum = (level - 1) % 3;
        if (level > 1 && 0 == _starnum)
        {
            _starnum = 3;
        }
        if (9 == level && havereward)
        {
            _starnum = 3;
        }
        return _starnum;
    }

    /// <summary>
    /// Sets the quality sprite and the card art from achieve_card_icon/&lt;achieveid&gt;. Each
    /// child "1/sp" to "3/sp" under ach_card_star_bg is shown only while its index is within the
    /// star count.
    /// </summary>
    public static void SetAchieveBoxGo(UnityEngine.GameObject achieveboxGo, int level, bool have_reward, int achieveid)
    {
        int quality = GetAchieveQulity(level);
        mygui_ext.SetSprite(achieveboxGo, "quality_img_img" + quality);
        mygui_ext.SetRawImage(mygui_ext.FindChild(achieveboxGo, "bg" , false, true), "achieve_card_icon/" + achieveid);
        int _starnum = GetStarnum(level, have_reward);
        GameObject _starbg = mygui_ext.FindChild(achieveboxGo, "ach_card_star_bg", false, true);
        GameObject _s = null;
        int index = 1;
        while (index <= 3)
        {
            _s = mygui_ext.FindChild(_starbg, index + "/sp", false, true);
            bool show = index <= _starnum;
            if (show)
            {
                _s.SetActive(true);
            }
            else
            {
                _s.SetActive(false);
            }
            index++;
        }
    }

    //获取成就卡背景
    public static int GetAchieveQulity(int level)
    {
        // Levels up to 4 map to 1, levels 5 to 7 map to 2, and level 8 and above map to 3; the
        // result becomes the suffix of "quality_img_img".
        int quality = 1;
        if (level > 7)
        {
            quality = 3;
        }
        else if (level > 4)
        {
            quality = 2; 
        }
        return quality;
    }
    
    public void initDic()
    {
        // The dictionary is assigned before the null check, so even on failure GetTypeDic gets
        // back an empty, non-null dictionary and does not rebuild.
        achieve_typeDic = new Dictionary<int, AchieveTypeInfo>();
        if (null == my_achieve_list)
        {
            Log.LogError("my_achieve_list is null");
            return;
        }
        AchieveTypeInfo roleinfo;
        AchieveItem _roleiteminfo;
        for (int i = 0; i < DB.AchieveStampList.Count; i++)
        {
            AchieveStamp achievebaseinfo = DB.AchieveStampList[i];
            // A type entry is created for each top_type in the DB, even without a matching player
            // record, so a type can have an empty itemlist.
            if (false == achieve_typeDic.TryGetValue(achievebaseinfo.top_type, out roleinfo))
            {
                roleinfo = new AchieveTypeInfo();
                roleinfo.itemlist = (new List<AchieveItem>());
                roleinfo.name = achievebaseinfo.type_name;
                roleinfo.type_id = (int)achievebaseinfo.top_type;
                achieve_typeDic.Add(achievebaseinfo.top_type, roleinfo);
            }

            // A DB row becomes an item only when the player has a record with the same achieve_id
            // and achieve_lv; rows for other levels are skipped.
            one_achieve oneAchieve = my_achieve_list.Find(x => x.achieve_id == achievebaseinfo.achieve_id && x.achieve_lv == achievebaseinfo.achieve_lv);
            if (null == oneAchieve)
            {
                continue;
            }

            _roleiteminfo = new AchieveItem();
            updateItemInfo(_roleiteminfo, achievebaseinfo, oneAchieve.has_get_reward, oneAchieve.score, oneAchieve.achieve_lv);
            roleinfo.itemlist.Add(_roleiteminfo);
        }
    }

    public Dictionary<int, AchieveTypeInfo> GetTypeDic()
    {
        // Built lazily on first access. After OnRestart, the next call rebuilds it from
        // my_achieve_list, which logs an error if no info reply has arrived.
        if (null != achieve_typeDic)return achieve_typeDic;
        initDic();
        return achieve_typeDic;
    }

    void updateItemInfo(AchieveItem roleiteminfo, AchieveStamp achievebaseinfo, bool has_get_reward, int score, int level)
    {
        // open_flag stays true when open_function_id is 0.
        roleiteminfo.open_flag = true;
        
        roleiteminfo.level = level;
        roleiteminfo.baseinfo = achievebaseinfo;
        roleiteminfo.has_get_reward = has_get_reward;
        roleiteminfo.score = score;
        bool uncondition = 0 == achievebaseinfo.open_function_id;
        if (false == uncondition)
        {
            roleiteminfo.open_flag = (PluginMM.func_open.IsFuncOpen((int)achievebaseinfo.open_function_id));
        }
        
        // Example: cond_value 100, score 120 and reward not taken give can_uplevel true; redflag
        // additionally requires open_flag.
        roleiteminfo.can_uplevel = achievebaseinfo.cond_value <= roleiteminfo.score && false == roleiteminfo.has_get_reward;
        roleiteminfo.redflag = roleiteminfo.can_uplevel && roleiteminfo.open_flag;
    }

    public override void OnRestart()
    {
        achieve_typeDic = null;
        my_achieve_list = null;
    }

    public void SendInfo()
    {
        C2B_ACHIEVESTAMP_INFO data = new C2B_ACHIEVESTAMP_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_ACHIEVESTAMP_INFO, data);
    }

    void RecvInfo(object obj)
    {
        var data = obj as B2C_ACHIEVESTAMP_INFO;
        my_achieve_list = data.achieves;
        my_achieve_value = data.achieve_value;
        my_rank = data.rank;
        
        // A rank at or above 1000000 is stored as 0.
        if ( my_rank >= 1000000)
        {
            my_rank = 0;
        }
        // The order matters: initDic needs my_achieve_list, and updateRedflag needs both the
        // dictionary and can_getFlag.
        initDic();
        can_getFlag = CanGetReward();
        updateRedflag();
        
        if (null == OnDataUpdate)
        {
            return;
        }
        
        OnDataUpdate();
    }

    public void SendReward(int achieveid)
    {
        C2B_ACHIEVESTAMP_GET_REWARD data = new C2B_ACHIEVESTAMP_GET_REWARD();
        data.achieve_id = achieveid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_ACHIEVESTAMP_GET_REWARD, data);
    }

    void RecvReward(object obj)
    {
        var data = obj as B2C_ACHIEVESTAMP_GET_REWARD;
        // A reward reply that arrives before the first info reply is dropped with an error.
        if (null == achieve_typeDic)
        {
            Log.LogError("achieve_typeDic is null");
            return;
        }
        // The row is looked up by the reply's id and level, so the item's baseinfo moves to that
        // level's DB row.
        AchieveStamp achievebaseinfo = DB.AchieveStampList.Find(x => x.achieve_id == data.achieve.achieve_id && x.achieve_lv == data.achieve.achieve_lv);
        if (null == achievebaseinfo)
        {
            Log.LogError("recv server data for achieveid({0},{1}), but not found DB info!", data.achieve.achieve_id, data.achieve.achieve_lv);
            return;
        }
        
        AchieveTypeInfo roleinfo;
        if (false == achieve_typeDic.TryGetValue(achievebaseinfo.top_type, out roleinfo))
        {
            Log.LogError("not found top_type = {0}", achievebaseinfo.top_type);
            return;
        }

        // The item is matched by achieve_id only, because its stored level may differ from the
        // reply's.
        AchieveItem _roleiteminfo = roleinfo.itemlist.Find(x => x.baseinfo.achieve_id == achievebaseinfo.achieve_id);
        if (null == _roleiteminfo)
        {
            Log.LogError("find AchieveItem fail, achieveid = {0}", achievebaseinfo.achieve_id);
            return;
        }
        
        // The old level and reward state are captured before the update so OnLevelUpResp listeners
        // can compare them with the new values.
        var old_level = _roleiteminfo.level;
        var old_havereward = _roleiteminfo.has_get_reward;
        updateItemInfo(_roleiteminfo, achievebaseinfo, data.achieve.has_get_reward, data.achieve.score, data.achieve.achieve_lv);
        
        // The raw list is kept in step so a later initDic rebuild reflects this reply; an unknown
        // id is appended.
        one_achieve oa = my_achieve_list.Find(x => x.achieve_id == data.achieve.achieve_id);
        if (null != oa)
        {
            oa.achieve_lv = data.achieve.achieve_lv;
            oa.has_get_reward = data.achieve.has_get_reward;
            oa.score = data.achieve.score;
        }
        else
        {
            my_achieve_list.Add(data.achieve);
        }
        
        my_achieve_value = data.achieve_value;
        my_rank = data.rank;
        if (my_rank >= 1000000)
        {
            my_rank = 0;
        }
        // can_getFlag is not recomputed here; the cached value from the last counter change or
        // info reply is used.
        updateRedflag();
        
        if (null != OnLevelUpResp)
        {
            OnLevelUpResp(_roleiteminfo, old_level, old_havereward);
        }
        
        if (null == OnDataUpdate)
        {
            return;
        }
        
        OnDataUpdate();
    }
}
