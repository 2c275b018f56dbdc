/*
 * Client-side state and requests for the Babel mode. OnAppInit registers handlers for six server
 * replies, and the public methods send request packets through PluginApp.network. Replies store
 * the Babel snapshot they carry in one shared field, read through SelfInfo, and then raise
 * EventSelfInfoUpdate so listeners can refresh. Entering and finishing a level also raise their
 * own events. OnAppInit must run before any reply arrives, or that reply finds no handler here.
 */
using PackBabel;
using System;
using System.Collections.Generic;
using task_guide;

public class BabelModel : Model {
    public BabelControl control;

    public Action EventSelfInfoUpdate;

    public override void OnAppInit() {
        OpcodeMap.AddCallback(typeof(M2C_BABEL_RAID_QUICK_FIN), ON_M2C_BABEL_RAID_QUICK_FIN);

        OpcodeMap.AddCallback(typeof(M2C_BABEL_GET_CH_INFO), ON_M2C_BABEL_GET_CH_INFO);

        OpcodeMap.AddCallback(typeof(M2C_BABEL_RESET), ON_M2C_BABEL_RESET);

        OpcodeMap.AddCallback(typeof(M2C_BABEL_GET_BATTLE_INFO), ON_M2C_BABEL_GET_BATTLE_INFO);

        OpcodeMap.AddCallback(typeof(M2C_BABEL_RAID), ON_M2C_BABEL_RAID);

        OpcodeMap.AddCallback(typeof(M2C_BABEL_FINISH), ON_M2C_BABEL_FINISH);
    }

    private Babel _self_info;

    public Babel SelfInfo {
        get { return _self_info; }
    }

    #region ask

    public void AskInfo() {
        C2M_BABEL_GET_CH_INFO pak = new C2M_BABEL_GET_CH_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BABEL_GET_CH_INFO, pak);
    }

    /// <summary>
    /// Asks the server for fresh info only when a raid cooldown is set and has run out. For
    /// example, with cd_expire 1000 and server time 1001000 ms, left_time is 1000 - 1001 = -1, so
    /// AskInfo is sent. A cd_expire of 0, or a left_time of 0 or more, returns without sending.
    /// </summary>
    public void CheckIsRaidEnd() {
        if (SelfInfo == null) {
            return;
        }

        if (SelfInfo.raid_info == null) {
            return;
        }

        bool skip = false;
        if (SelfInfo.raid_info.cd_expire != 0) {
            // Server time is in milliseconds, so dividing by 1000 gives seconds to compare with
            // cd_expire.
            int left_time = (int)SelfInfo.raid_info.cd_expire - (int)(TimeUtils.GetServerTimeMs() / 1000);
            skip = left_time >= 0;
        } else {
            skip = true;
        }

        if (skip) {
            return;
        }

        AskInfo();
    }

    private void ON_M2C_BABEL_GET_CH_INFO(object obj) {
        M2C_BABEL_GET_CH_INFO msg = (M2C_BABEL_GET_CH_INFO)obj;

        // When the reply has no babel, the previous snapshot is kept, but the update event still
        // fires.
        if (msg != null && msg.babel != null) {
            _self_info = msg.babel;
        }

        if (EventSelfInfoUpdate != null) {
            EventSelfInfoUpdate();
        }
    }

    public void StartPk(bool use_gold = false) {
        C2M_BABEL_ENTRY pak = new C2M_BABEL_ENTRY();
        pak.is_use_gold = use_gold;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BABEL_ENTRY, pak);
    }

    public Action<int> EventOnEnterBabel;

    private void ON_M2C_BABEL_GET_BATTLE_INFO(object obj) {
        M2C_BABEL_GET_BATTLE_INFO msg = (M2C_BABEL_GET_BATTLE_INFO)obj;

        // The snapshot is replaced before EventOnEnterBabel runs, so enter listeners already see
        // the new SelfInfo.
        _self_info = msg.babel;

        if (EventOnEnterBabel != null) {
            EventOnEnterBabel(msg.babel_id);
        }

        if (EventSelfInfoUpdate != null) {
            EventSelfInfoUpdate();
        }
    }

    public Action<M2C_BABEL_FINISH> EventCurrentLevelPass;

    /// <summary>
    /// A loss also marks the direct gift as failed and completes the BabelFight guide. The
    /// attribute check string is attached whether the level was won or lost.
    /// </summary>
    public void PassLevel(bool is_win) {
        C2M_BABEL_FINISH pak = new C2M_BABEL_FINISH();
        pak.is_win = is_win;
        if (!is_win) {
            PluginMM.direct_gift.SetFailed(1);
            if (!GuideManager.IsComplete(GuideId.BabelFight)) {
                GuideManager.SetComplete(GuideId.BabelFight);
            }
        }
        pak.attrib_check = PluginMM.role.model.GetAttribCheckStr();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BABEL_FINISH, pak);
    }

    private void ON_M2C_BABEL_FINISH(object obj) {
        M2C_BABEL_FINISH msg = (M2C_BABEL_FINISH)obj;
        // The update event fires before EventCurrentLevelPass, which receives the whole reply
        // message.
        _self_info = msg.babel;
        if (EventSelfInfoUpdate != null) {
            EventSelfInfoUpdate();
        }

        if (EventCurrentLevelPass != null) {
            EventCurrentLevelPass(msg);
        }
    }

    /// <summary>
    /// The BabelReset guide is marked complete as soon as the request is sent, without waiting for
    /// the server's reply.
    /// </summary>
    public void Reset(int price) {
        C2M_BABEL_RESET pak = new C2M_BABEL_RESET();
        pak.gold_num = price;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BABEL_RESET, pak);

        GuideManager.SetComplete(GuideId.BabelReset);
    }

    private void ON_M2C_BABEL_RESET(object obj) {
        M2C_BABEL_RESET msg = (M2C_BABEL_RESET)obj;

        _self_info = msg.babel;
        if (EventSelfInfoUpdate != null) {
            EventSelfInfoUpdate();
        }
    }

    public void SaoDang() {
        C2M_BABEL_RAID pak = new C2M_BABEL_RAID();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BABEL_RAID, pak);
    }

    private void ON_M2C_BABEL_RAID(object obj) {
        M2C_BABEL_RAID msg = (M2C_BABEL_RAID)obj;

        _self_info = msg.babel;
        if (EventSelfInfoUpdate != null) {
            EventSelfInfoUpdate();
        }
    }

    public void ClearSaoDangTime() {
        C2M_BABEL_RAID_QUICK_FIN pak = new C2M_BABEL_RAID_QUICK_FIN();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BABEL_RAID_QUICK_FIN, pak);
    }

    private void ON_M2C_BABEL_RAID_QUICK_FIN(object obj) {
        M2C_BABEL_RAID_QUICK_FIN msg = (M2C_BABEL_RAID_QUICK_FIN)obj;

        _self_info = msg.babel;
        if (EventSelfInfoUpdate != null) {
            EventSelfInfoUpdate();
        }

        // Reward equips are turned into EquipItem entries, and the shared reward panel is shown
        // only when the reply lists equips.
        if (msg.equips != null) {
            List<entity.EquipItem> rewardList = new List<entity.EquipItem>();
            foreach (Equip e in msg.equips) {
                entity.EquipItem equip = new entity.EquipItem();
                equip.equip_id = e.equip_id;
                equip.stack_num = e.equip_num;
                rewardList.Add(equip);
            }
            CommonRewardPanel.ShowRewardPanel("", rewardList, "", null, true, () => {
                
            }, false);
        }

    }

    #endregion

    #region toplist

    public void AskTopList() {
        PluginMM.toplist.model.SendGetToplist(6, false, false);
    }
    #endregion
}
