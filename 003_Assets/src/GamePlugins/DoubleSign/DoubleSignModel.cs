/*
 * Tracks the server's double-award state for the player and shows it as a top-menu entry with a
 * red-dot flag. OnAppInit registers handlers for three server messages and hooks role level-up and
 * function-open changes to updateIcon. RecvInfo stores the latest info packet, refreshes the icon
 * and red dot, then raises OndateUpdate. SendOperate remembers its op type in lastop so that
 * RecvOperate can tell which request a reply answers. Only a reply that follows op 2 shows a tip
 * and clears info. Claim replies show a tip naming the equipment in the reply.
 */
using System;
using System.Text;
using entity;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using mygui2;
using UnityEngine.Events;

public class DoubleSignModel : Model
{
    /// <summary>
    /// Asked by updateIcon to hide its main view when there is no award to show.
    /// </summary>
    public DoubleSignControl control;
    /// <summary>
    /// Raised at the end of RecvInfo, after the icon and red dot have been refreshed.
    /// </summary>
    public event Action OndateUpdate;
    /// <summary>
    /// Latest info packet. It is null before the first RecvInfo, after OnRestart, and after an op-2
    /// reply; award_state is checked against 0, 1 and 2.
    /// </summary>
    public PackDoubleAward.M2C_DOUBLE_AWARD_INFO info;
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_DOUBLE_AWARD_OP, new OpcodeMap.NetPackProbufCallback(this.RecvOperate), typeof(PackDoubleAward.M2C_DOUBLE_AWARD_OP));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_DOUBLE_AWARD_GET, new OpcodeMap.NetPackProbufCallback(this.RecvGetReward), typeof(PackDoubleAward.M2C_DOUBLE_AWARD_GET));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_DOUBLE_AWARD_INFO, new OpcodeMap.NetPackProbufCallback(this.RecvInfo), typeof(PackDoubleAward.M2C_DOUBLE_AWARD_INFO));

        // Both events can change the result of IsFuncOpen(227), so the icon is re-evaluated.
        PluginMM.role.model.RoleLevelUpEvent += this.updateIcon;
        PluginMM.func_open.model.OpenChangeEvent += this.updateIcon;

    }

    public override void OnRestart()
    {
        // Only clears the state; the icon and flag are not refreshed here.
        info = null;
        
    }

    //更新红点
    void updateRedflag()
    {
        // While function 227 is closed, the flag is left as it is rather than removed.
        if (!PluginMM.func_open.IsFuncOpen(227))
            return;

        //显示红点
        bool isopen = false;
        if (info != null)
        {
            if (info.award_state == 1)
            {
                // A missing begin time counts as 0, so the dot shows at once. With begin 1000,
                // server time 999 gives no dot and 1000 gives a dot.
                int begintime = info.award_begin_time ?? 0;
                int servertime = TimeUtils.GetServerTimeSec();
                isopen = servertime >= begintime;
            }
            else if (info.award_state == 0)
            {
                // State 0 always shows the dot; state 2 or any other value falls through to
                // removal.
                isopen = true;
            }
        }

        string flagid = MainUIUtils.GetMenu2FlagId(TopMenuType2.doubleaward);
        if (isopen)
        {
            mygui2.UILogic.AddFlag(flagid, mygui2.FlagType.RedDot, null, false, -17f, -17f);
        }
        else
        {
            mygui2.UILogic.RemoveFlag(flagid);
        }
    }

    void updateIcon()
    {
        var top = PluginMM.mainui.top_menu2;
        // The entry is hidden when there is no info or the state is 2; otherwise it shows only
        // while function 227 is open.
        bool b = info != null && info.award_state != 2;
        if (!b)
        {
            control.showmain(false);
            top.SetLogicOpen(TopMenuType2.doubleaward, false);
            return;
        }
        b = PluginMM.func_open.IsFuncOpen(227);
        if (b)
            top.SetLogicOpen(TopMenuType2.doubleaward, true);
        else
            top.SetLogicOpen(TopMenuType2.doubleaward, false);
    }

    //----------------------收到消息
    void RecvInfo(object obj)
    {
        info = obj as PackDoubleAward.M2C_DOUBLE_AWARD_INFO;

        updateIcon();
        updateRedflag();

        if (OndateUpdate != null)
        {
            OndateUpdate();
        }
    }

    //一个界面显示的 需要记录上一次操作
    int lastop;

    //发送操作
    public void SendOperate(int type)
    {
        lastop = type;
        PackDoubleAward.C2M_DOUBLE_AWARD_OP op = new PackDoubleAward.C2M_DOUBLE_AWARD_OP();
        op.op_type = (byte)type;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_DOUBLE_AWARD_OP, op);
    }
    //收到发送操作
    void RecvOperate(object obj)
    {
        var data = obj as PackDoubleAward.M2C_DOUBLE_AWARD_OP;
        // Replies after any other op type are ignored here.
        if (lastop != 2)
            return;

        // Reads info before it is cleared below.
        entity.EquipBase eb = DB.EquipBaseMap[info.equip_id];

        BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(283886), eb.title, info.equip_num), false, false);

        // With info null, updateIcon hides the menu entry and updateRedflag removes the dot.
        info = null;
        updateIcon();
        updateRedflag();

    }
    //发送领取奖励
    public void SendGetReward()
    {
        PackDoubleAward.C2M_DOUBLE_AWARD_GET op = new PackDoubleAward.C2M_DOUBLE_AWARD_GET();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_DOUBLE_AWARD_GET, op);
        return;
    }
    //收到领取奖励
    void RecvGetReward(object obj)
    {
        var data = obj as PackDoubleAward.M2C_DOUBLE_AWARD_GET;
        // The tip uses the equipment from the reply itself, and info is left unchanged.
        entity.EquipBase eb = DB.EquipBaseMap[data.equip_id];
        BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(283886), eb.title, data.equip_num), false, false);
    }

}
