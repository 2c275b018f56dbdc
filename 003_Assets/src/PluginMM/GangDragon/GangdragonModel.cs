/*
 * Holds gang dragon battle state taken from server messages and keeps the menu red dot. OnAppInit
 * binds four server opcodes and subscribes updateNotify to function-open, counter and leave-gang
 * changes. The info message resets per-battle fields, starts control and shows its top panel. Harm
 * updates copy progress and raise OnHarmUpdate. The finish message stores results and opens the
 * result panel. control must be set before info or finish messages arrive.
 */
using System;
using UnityEngine;
using PackGangDragon;
using mygui2;
using PackCounters;

public class GangdragonModel : Model
{
    /// <summary>
    /// Listeners receive the harm value from before the update.
    /// </summary>
    public event Action<float> OnHarmUpdate;
    public GangdragonControl control;
    public long game_endtime = 0;
    //伤害
    public long harm = 0;
    //金币
    public int get_gold = 0;
    //倍数
    public int multi_times = 0;
    //副本进度
    public int dragon_level = 0;
    /// <summary>
    /// Filled only by the finish message.
    /// </summary>
    public long leftharm = 0;
    /// <summary>
    /// Taken from battle_time in the info message.
    /// </summary>
    public long interval_time = 0;
    /// <summary>
    /// rank and addsec become 0 when the message leaves them unset.
    /// </summary>
    public int rank = 0;
    public int addsec = 0;

    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_DRAGON_ENTRY, RecvEnter, typeof(B2C_GANG_DRAGON_ENTRY));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_GANG_DRAGON_INFO, RecvGameInfo, typeof(M2C_GANG_DRAGON_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_GANG_DRAGON_HARM, RecvGameUpdate, typeof(M2C_GANG_DRAGON_HARM));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_GANG_DRAGON_FINISH, RecvGameFinish, typeof(M2C_GANG_DRAGON_FINISH));

        //红点
        PluginMM.func_open.model.OpenChangeEvent += updateNotify;
        PluginMM.counter.model.CountersChangeEvent += updateNotify;
        PluginMM.gang.model.OnLeaveGang += updateNotify;
    }

    /// <summary>
    /// The red dot is shown only if function 76 is open, the role is in a gang, and counters 107
    /// and 108 both exist with now_storeup_count above count. For example, 107 at 2/1 with 108 at
    /// 1/1 removes the dot.
    /// </summary>
    private void updateNotify()
    {
        bool notused=PluginMM.func_open.IsFuncOpen(76);
        string flag = "";
        

        flag = "IsGangDragonRedDot_" + DailyWanfaUILogic.GetItemName(DailyActiveDef.GangDragon);
        if (notused && PluginMM.role.model.role.gang_id != 0)
        {
            PackCounters.counter gangdragon_counter_storeup = PluginMM.counter.GetCounter(108);
            PackCounters.counter gangdragon_counter = PluginMM.counter.GetCounter(107);
            bool result = !(gangdragon_counter_storeup == null || gangdragon_counter == null);
            if (result &&
                (gangdragon_counter.now_storeup_count > gangdragon_counter.count) && (gangdragon_counter_storeup.now_storeup_count > gangdragon_counter_storeup.count))
            {
                mygui2.UILogic.AddFlag(flag);
            }
            else
            {
                mygui2.UILogic.RemoveFlag(flag);
            }
        }
        else
        {
            mygui2.UILogic.RemoveFlag(flag);
        }
    }

    public void SendEnter()
    {
        C2B_GANG_DRAGON_ENTRY msg = new C2B_GANG_DRAGON_ENTRY();
        //请求
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_DRAGON_ENTRY, msg);
    }

    void RecvEnter(System.Object obj)
    {
        B2C_GANG_DRAGON_ENTRY msg = obj as B2C_GANG_DRAGON_ENTRY;
    }
    // 地图状态更新
    void RecvGameInfo(System.Object obj)
    {

        M2C_GANG_DRAGON_INFO msg = obj as M2C_GANG_DRAGON_INFO;
        rank = (int)(msg.gang_battle_rank ?? 0);
        addsec = (int)(msg.gang_battle_add_time ?? 0);
        interval_time = msg.battle_time; //结算时间
        game_endtime = 0;  //0表示不在战斗状态
        // With end time 0, isOuttime stays false, so control allows action right away.
        control.gamestart = true;
        harm = 0;
        get_gold = 0;
        multi_times = 1;
        dragon_level = (int)msg.level;
        control.ShowtopPanel();
    }
    void RecvGameUpdate(System.Object obj)
    {
        M2C_GANG_DRAGON_HARM msg = obj as M2C_GANG_DRAGON_HARM;
        // The old harm is kept to pass to listeners after the fields are overwritten.
        long SaveHarm = harm;
        harm = msg.harm;
        get_gold = (int)msg.dragon_gold;
        dragon_level = (int)msg.level;
        game_endtime = msg.end_time;
        // The fields above are updated even when nobody listens.
        if (OnHarmUpdate == null)
            return;
        OnHarmUpdate(SaveHarm);
    }

    public void SendFininsh()
    {
        C2M_GANG_DRAGON_FINISH msg = new C2M_GANG_DRAGON_FINISH();
        //请求
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GANG_DRAGON_FINISH, msg);
    }

    private void RecvGameFinish(System.Object obj)
    {
        M2C_GANG_DRAGON_FINISH msg = obj as M2C_GANG_DRAGON_FINISH;
        
        get_gold = (int)msg.dragon_gold;
        harm = msg.harm;
        dragon_level = (int)msg.level;
        leftharm = msg.left_harm;
        // reward_radix replaces the multiplier that the info message reset to 1.
        multi_times = msg.reward_radix;
        // is_up becomes the result panel's growup.
        control.ShowResPanel(msg.is_up);
    }
}
