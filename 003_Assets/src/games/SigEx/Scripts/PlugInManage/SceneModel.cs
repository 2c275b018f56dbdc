/*
 * Tracks the client-side state of one sub-instance run. At app start it registers handlers for two
 * server messages: the finish message and the guaranteed-reward message. RecvFinish stores the
 * win/lose result, pass time and reward table, raises FinishEvent and can open the reward panel.
 * ShowRewards merges the stored reward table with any guaranteed item saved by RecvNowBaoDiReward,
 * so that message must arrive before the panel is built. Clear resets all of this on restart.
 */
using System;
using System.Collections;
using PackSubline;

/// <summary>
/// 子副本-数据
/// </summary>
class SublineModel:Model
{
    public SublineControl control;

    public int result = 0;

    public Hashtable rewards;

    public int pass_time;

    public event Action FinishEvent;

    public override void OnAppInit()
    {
        // Each callback is paired with the packet type its message is decoded into.
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_SUBLINE_FINISH, RecvFinish, typeof(M2C_SUBLINE_FINISH));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_SUBLINE_BAODI_REWARD_NOW, RecvNowBaoDiReward, typeof(B2C_SUBLINE_BAODI_REWARD_NOW));
    }

    public override void OnRestart()
    {
        Clear();
    }

    public void Clear()
    {
        result = 0;
        rewards = null;
        need_show_rewards = false;

        _now_baodi_reward_info = null;
    }

    public System.Collections.Generic.List<entity.ActiveSubBase> GetSublineList(bool check_level,int game_id)
    {
        //---check level---
        int check_role_level = 0;
        // With check_level false, 0 is passed to the query in place of the role level.
        if (check_level)
        {
            check_role_level = PluginMM.role.model.role.level;
        }
        //---------

        System.Collections.Generic.List<entity.ActiveSubBase> baseList = DBUtils.GetActiveSubBaseEx(entity.ActiveDefs.ACTIVE_LABEL_ID_SUBLINE,game_id, check_role_level);
        //按照开启等级排序
        baseList.Sort(delegate(entity.ActiveSubBase a, entity.ActiveSubBase b)
        {
            // Subtracting the open levels sorts ascending, so a level-10 entry comes before a
            // level-30 one.
            return (a as entity.ActiveSubBase).sub_active_open_level - (b as entity.ActiveSubBase).sub_active_open_level;
        });
        return baseList;
    }

    #region 保底相关
    /// <summary>
    /// 保存当前保底奖励
    /// </summary>
    private B2C_SUBLINE_BAODI_REWARD_NOW _now_baodi_reward_info;
    #endregion

    public void ShowRewards()
    {
        entity.SceneBase sbase = PluginMM.scene.model.scene_base;
        // This lookup yields null when no configured entry matches the current scene.
        entity.ActiveSubBase subbase = DB.ActiveSubBaseList.Find(delegate(entity.ActiveSubBase x)
        {
            return x.scene_id == sbase.id;
        });

        System.Collections.Generic.List<entity.EquipItem> equips = new System.Collections.Generic.List<entity.EquipItem>();

        //加载副本通关奖励
        bool has_loaded = false;//是否有奖励在副本奖励列表中
        // The rewards field must already be set by RecvFinish. Its keys and values are cast to
        // int, so the table has to hold boxed ints.
        foreach (DictionaryEntry entry in rewards)
        {
            entity.EquipItem equip = new entity.EquipItem();
            equip.equip_id = (int)entry.Key;
            equip.stack_num = (int)entry.Value;
            equips.Add(equip);
            // Once any reward id appears in the scene's configured reward list, the flag stays
            // true and the lookup stops.
            if (!has_loaded)
            {
                //奖励列表中有此奖励
                has_loaded = ArrayUtils.Contains<int>(subbase.reward_equip_ids, equip.equip_id);
            }
        }

        int scene_id = PluginMM.scene.model.scene_id;
        //尝试取保底物品
        if (!has_loaded && _now_baodi_reward_info != null && _now_baodi_reward_info.scene_id == scene_id && _now_baodi_reward_info.baodi_equip_id.HasValue)
        {
            entity.EquipItem equipItem = new entity.EquipItem();
            equipItem.equip_id = _now_baodi_reward_info.baodi_equip_id.Value;
            equipItem.stack_num = _now_baodi_reward_info.baodi_equip_num ?? 1;
            equips.Add(equipItem);
        }
        // The saved packet is discarded whichever branch ran, so it cannot be applied to a later
        // run.
        _now_baodi_reward_info = null;

        // Any result other than WIN shows the fail panel. Both panels get LeaveCurrentBehaviour as
        // their closing action.
        if (result == (int)EM_CONTENT_RESULT.WIN)
        {
            //关卡通关界面
            TollgatePassOKPanel.Show(scene_id, pass_time, equips, new Action(PluginMM.scene.LeaveCurrentBehaviour));
            return;
        }
        //关卡失败界面
        TollgatePassFailPanel.Show(scene_id, equips, new Action(PluginMM.scene.LeaveCurrentBehaviour), null);
    }

    public float GetBaoDiRate(entity.ActiveSubBase abase2)
    {
        // A zero threshold returns 0 instead of dividing by it.
        if (abase2.baodi_fail_times == 0)
        {
            Log.LogError("没获取到子玩法[{0}]保底计数器, 检查客户端counters.admin表与服务端是否一致", abase2.child_game_title);
            return 0f;
        }
        PackCounters.counter counter = PluginMM.counter.GetCounter(abase2.baodi_counter_id);
        // The counter's count is divided by the threshold, e.g. 3 / 10 gives 0.3. A count above
        // the threshold gives more than 1.
        return ((float)counter.count ) / abase2.baodi_fail_times;
    }
    #region send
    public void SendFinish(bool is_win)
    {
        C2M_SUBLINE_FINISH packet = new C2M_SUBLINE_FINISH();
        packet.is_win = is_win;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SUBLINE_FINISH, packet);        
    }
    #endregion
    #region recv

    private void RecvFinish(object obj)
    {
        M2C_SUBLINE_FINISH packet = (M2C_SUBLINE_FINISH)obj;
        result = packet.is_win ? (int)EM_CONTENT_RESULT.WIN : (int)EM_CONTENT_RESULT.LOSE;
        // A missing pass time is stored as 0.
        pass_time = packet.passed_use_time??0;
        rewards = packet.rewards;
        // Subscribers run after result, pass_time and rewards are updated, and before any panel
        // opens.
        if (FinishEvent != null)
        {
            FinishEvent();
        }
        if(need_show_rewards)
        {
            ShowRewards();
        }
    }

    /// <summary>
    /// 接收子玩法实现保底的消息
    /// </summary>
    /// <param name="obj"></param>
    private void RecvNowBaoDiReward(object obj)
    {
        B2C_SUBLINE_BAODI_REWARD_NOW packet = (B2C_SUBLINE_BAODI_REWARD_NOW)obj;
        //保存保底数据
        _now_baodi_reward_info = packet;
    }
    #endregion

    /// <summary>
    /// When this is true, RecvFinish opens the reward panel itself. Clear resets it to false.
    /// </summary>
    public bool need_show_rewards = false;
}
