/*
 * Connects the charm-ranking activity's model events to its panels, tips and voice recording, and
 * gates every action on the status number returned by model.GetGlobalStatus. Server replies arrive
 * only through the model events subscribed in OnAppInit; the handlers hide panels, finish pending
 * flower requests or show result tips. Sending flowers to a player given by id takes two steps: a
 * pending target is stored, role info is requested, and OnGetOtherInfo completes it. Joining and
 * changing voice also take two steps: a recorder starts, then the voice chat plugin's send-OK
 * event is dispatched by the record button's name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

internal class GlobalCharmControl : Control
{
    public GlobalCharmModel model;
    Global_CharmMainPanel _main_panel;
    /// <summary>
    /// Created on first use in ShowSendFlowersPanel and reused afterwards; its target is replaced
    /// on each show.
    /// </summary>
    Global_CharmSendFlowersPanel _send_flowers_panel;
    /// <summary>
    /// Time.time before which SendFlowers ignores calls; set to now plus one second when a send is
    /// confirmed and reset to 0 when the server's give reply arrives.
    /// </summary>
    float _time_next_send_flowers;
    /// <summary>
    /// Pending target between the id-based ShowSendFlowersPanel and OnGetOtherInfo; any role-info
    /// reply clears it.
    /// </summary>
    PackPkCharm.CharmRank _want_send_flower_target;


    public override void OnAppInit()
    {
        // These subscriptions are the only route by which server replies reach this controller, so
        // OnAppInit must run before any request is sent.
        model.OnGetGlobalInfoEvent += OnGetGlobalInfo;
        model.OnGiveFlowersEvent += OnGiveFlowers;
        PluginMM.voice_chat.onVoiceDataSendOK += OnVoiceRecord;
        model.OnGetOtherInfoEvent += OnGetOtherInfo;
    }

    /// <summary>
    /// A status update only hides panels whose show condition no longer holds; it never opens one.
    /// </summary>
    void OnGetGlobalInfo()
    {
        if (!CanShowMainPanel())
        {
            PlayHide(_main_panel);
        }
        if (!CanShowSendFlowersPanel(false))
        {
            PlayHide(_send_flowers_panel);
        }
    }

    public void ShowMainPanel()
    {
        // One synchronous reconnect is tried; if it still fails, the error is logged and no panel
        // or tip is shown.
        if (PluginMM.globak_pk.IsConnected == false)
        {
            PluginMM.globak_pk.TryConnectPkServer();
            if (PluginMM.globak_pk.IsConnected == false)
            {
                Log.LogError("连接失败");
                return;
            }
        }

        if (CanShowMainPanel())
        {
            ShowPanel(ref _main_panel);
        }
        else
        {
            BaseMM.notice.ShowTip(Lang.GetString("GLOBAL_DUNGEONS_HAVENOACTIVIRYOPEN_TXT"), false);
        }
    }

    public void ShowSendFlowersPanel(CharmRankItem target)
    {
        // Passing false keeps this overload silent when status is not 2.
        if (!CanShowSendFlowersPanel(false)) return;
        if (_send_flowers_panel == null)
        {
            _send_flowers_panel = new Global_CharmSendFlowersPanel();
        }
        // The target is set before Show so the panel can read it.
        _send_flowers_panel.target = target;
        _send_flowers_panel.Show();
    }

    public void ShowSendFlowersPanel(ulong gcid, string nick, int prof, int gender)
    {
        if (!CanShowSendFlowersPanel(true)) return;
        // Rank and charm value start at 0; charm value is overwritten with the server's number in
        // OnGetOtherInfo.
        _want_send_flower_target = new PackPkCharm.CharmRank()
        {
            gcid = gcid,
            nick = nick,
            charm_value = 0,
            prof = (byte)prof,
            rank = 0,
            gender = (byte)gender,
        };
        model.SendGetRoleInfo(gcid);
    }

    void OnGetOtherInfo(PackPkCharm.PKB2C_CHARM_ROLE_INFO info)
    {
        PackPkCharm.CharmRank data = _want_send_flower_target;
        // Cleared before the check, so a reply for a different gcid drops the request and the user
        // must ask again.
        _want_send_flower_target = null;
        if (data == null || data.gcid != info.gcid)
        {
            return;
        }
        // The server's unique_key is what SendGiveFlowers later uses to address the receiver.
        data.unique_key = info.unique_key;
        data.charm_value = info.charm_value;
        // Only join_status 2 continues; any other value shows the not-playing tip.
        bool is_play = info.join_status == 2;
        if (!is_play)
        {
            BaseMM.notice.ShowTip(Lang.GetString("GLOBAL_DATING_PLAYER_NOT_PLAYING"), false);
            return;
        }
        CharmRankItem item = new CharmRankItem(data);
        // The item overload re-checks that status is 2, since it may have changed while waiting.
        ShowSendFlowersPanel(item);
    }

    public void ShowHelp(bool show_reward)
    {
        string show_text = Lang.GetString("GLOBAL_DATING_RULE_TXT5");
        List<BossHomeHelpPanel.PanelRewardInfo> reward_info = CharmUtils.GetRewardInfoList();

        BossHomeHelpPanel.ShowHelp(reward_info, show_text, show_reward);
    }
    /// <summary>
    /// 获取NPC说话文本
    /// </summary>
    public string GetNpcTalkTips(entity.NpcBase npc_base)
    {
        int status = model.GetGlobalStatus();
        // Only statuses 1 to 3 have NPC text; outside them null is returned.
        bool is_start_end = status < 1 || status > 3;
        if (!is_start_end)
        {
            string key = "GLOBAL_DATING_NPC_ACTIVE_TXT" + status;
            string text = Lang.GetString(key);
            // For example, status 2 reads key GLOBAL_DATING_NPC_ACTIVE_TXT2; its text holds
            // alternatives separated by '|', one is picked at random and its braces are filled by
            // GetNpcDialogValue.
            string[] texts = text.Split('|');
            string text_r = StringUtils2.ReplaceBraceAndGetRandom(texts, GetNpcDialogValue);
            return text_r;
        }
        else
        {
            return null;
        }
    }
    /// <summary>
    /// 获取NPC面板数据
    /// </summary>
    public void GetNpcDialigInfo(entity.NpcBase npc_base, out string dialog, out bool show_entry)
    {
        // This default stays when status is outside 1 to 3 or when brace substitution returns
        // null.
        dialog = Lang.GetString("GLOBAL_DATING_NPC_ACTIVE_TXT");
        PackPkCharm.B2C_CHARM_GLOBAL_INFO_PK info = model.global_info;
        // Unlike GetNpcTalkTips, global_info is read directly and a null info counts as outside
        // the range.
        bool is_start_end = info == null || info.status < 1 || info.status > 3;
        if (!is_start_end)
        {
            string key = string.Concat("GLOBAL_DATING_NPC_ACTIVE_TXT", info.status);
            bool has_name = !string.IsNullOrEmpty(info.first_nick);
            // For status 1 or 3 with no first_nick, a further suffix is appended so a different
            // text is looked up.
            if ((info.status == 1 || info.status == 3) && !has_name)
            {
                key += "GLOBAL_DATING_GONGSHUANG_TXT";
            }
            string value = Lang.GetString(key);
            string r_value = StringUtils2.ReplaceBrace(value, GetNpcDialogValue);
            if (r_value != null)
            {
                dialog = r_value;
            }
            else
            {
                Log.LogError("GetNpcDialigInfo error,status:{0}, first_nick:{1}, key:{2}, text:{3}",
                    info.status, info.first_nick, key, value);
            }
        }
        // Computed independently of the dialog, by the same rule that allows the main panel.
        show_entry = CanShowMainPanel();
    }
    /// <summary>
    /// Resolves the placeholders "name", "time2" and "time3"; any other name, or a null
    /// global_info, yields null.
    /// </summary>
    public string GetNpcDialogValue(string name)
    {
        PackPkCharm.B2C_CHARM_GLOBAL_INFO_PK info = model.global_info;
        string r = null;
        if (info == null)
        {
            return r;
        }
        if (name == "name")
        {
            r = info.first_nick;
        }
        else if (name == "time2")
        {
            r = GetTimeStr(info.now_endtime);
        }
        else if (name == "time3")
        {
            r = GetTimeStr(info.next_starttime);
        }
        return r;
    }

    static string GetTimeStr(int? server_time_sec)
    {
        // A missing server time gives a null placeholder value.
        if (server_time_sec == null) return null;
        return TimeUtils.Format_DateTime_ServerSec(server_time_sec.Value);
    }

    public List<entity.EquipBase> GetFlowersList()
    {
        // The three flower ids are added in this fixed order.
        List<entity.EquipBase> equip_list = new List<entity.EquipBase>();
        AddFlower(equip_list, 21010260);
        AddFlower(equip_list, 21010261);
        AddFlower(equip_list, 21010262);
        return equip_list;
    }

    void AddFlower(List<entity.EquipBase> list, int equip_id)
    {
        entity.EquipBase ebase = DB.EquipBaseMap[equip_id];
        // An id whose lookup gives null is skipped, so the list can be shorter than three.
        if (ebase != null)
        {
            list.Add(ebase);
        }
    }

    public bool CanShowSendFlowersPanel(bool show_msg)
    {
        bool result = false;
        int status = model.GetGlobalStatus();
        // Only status 2 allows sending; show_msg decides whether a refusal also shows a tip.
        if (status == 2)
        {
            result = true;
        }
        else
        {
            if (show_msg)
            {
                BaseMM.notice.ShowTip(Lang.GetString("GLOBAL_DUNGEONS_NOT_SEND_FLOWERS"), false);
            }
        }
        return result;
    }

    public bool CanShowMainPanel()
    {
        bool result = false;
        int status = model.GetGlobalStatus();
        if (status == 2 || status == 3)
        {
            result = true;
        }
        return result;
    }

    public bool CanJoin(bool show_msg)
    {
        bool result = false;

        entity.Character role = PluginMM.role.model.role;

        // Checks run in order, so a wrong gender tip takes priority over the status tip; an
        // already joined role returns false with no tip.
        if (role.gender != 2)
        {
            if (show_msg)
            {
                BaseMM.notice.ShowTip(Lang.GetString("GLOBAL_DUNGEONS_CHANGEXINGBIE_TXT"), false);
            }
        }
        else if (model.GetGlobalStatus() != 2)
        {
            if (show_msg)
            {
                BaseMM.notice.ShowTip(Lang.GetString("GLOBAL_DUNGEONS_HAVENOACTIVIRYOPEN_TXT"), false);
            }
        }
        else if (!model.HasJoin())
        {
            result = true;
        }

        return result;
    }

    public bool CanChangeVoice(bool show_msg)
    {
        bool result = false;
        int status = model.GetGlobalStatus();
        // The reverse of CanJoin's last check: the role must already have joined, and not having
        // joined returns false silently.
        if (status != 2)
        {
            if (show_msg)
            {
                BaseMM.notice.ShowTip(Lang.GetString("GLOBAL_DUNGEONS_HAVENOACTIVIRYOPEN_TXT"), false);
            }
        }
        else if (model.HasJoin())
        {
            result = true;
        }

        return result;
    }

    public bool CanByFlower(int equip_id)
    {
        // Of the three flowers in GetFlowersList, only the second and third can be bought with
        // gold.
        bool result = equip_id == 21010261 || equip_id == 21010262;
        return result;
    }

    public void SendFlowers(entity.EquipBase ebase, CharmRankItem target)
    {
        if (!CanShowSendFlowersPanel(true)) return;
        // A send within the throttle window is dropped with no tip.
        if (Time.time < _time_next_send_flowers) return;

        int use_gold = 0;
        int count = PluginMM.packageControl.model.GetEquipNumberByID(ebase.id, false);
        // With none owned, the flower must be buyable, VIP function 20 must be open, and the
        // role's gold must cover the equip price; use_gold then holds that price.
        if (count <= 0)
        {
            if (!CanByFlower(ebase.id))
            {
                Log.LogError("SendFlowers: no flower to send");
                return;
            }
            bool b = PluginMM.vip.IsVipFuncOpen(20);
            if (!b)
            {
                int charge_open_lvl = PluginMM.vip.GetVipFuncOpenLevel(20);
                // The tip shows the VIP level at which the function opens.
                BaseMM.notice.ShowTip(Lang.GetString("GLOBAL_DUNGEONS_SENGFLOWER_VIPFIRST_TXT", charge_open_lvl), false);
                return;
            }
            use_gold = PluginMM.equipControl.model.GetEquipPrice(ebase.id);
            if (PluginMM.role.model.role.gold < use_gold)
            {
                BaseMM.notice.ShowTip(Lang.GetString("GLOBAL_DUNGEONS_GOLD_NOT_ENOUGH_TXT"), false);
                return;
            }
        }

        // Only 21010260 with two or more owned asks for a quantity; every other case confirms
        // exactly one. Owning 5 of 21010260 opens the number input; owning 5 of 21010261 still
        // sends one per confirm.
        if (ebase.id != 21010260 || count <= 1)
        {
            string target_text = HtmlUtils.SetColor(target.data.nick, TextStyleId.Blue_576bb9);
            string colorequiptext = HtmlUtils.SetColor(ebase.title, TextStyleId.Orange_d97f28);
            string contxt;
            if (use_gold <= 0)
            {
                contxt = Lang.GetString("GLOBAL_DUNGEONS_SENGFLOWER_SURE_TXT", target_text, colorequiptext);
            }
            else
            {
                string gold_text = HtmlUtils.SetColor(use_gold.ToString(), TextStyleId.Warning_d7ae78);
                contxt = Lang.GetString("OPENSHAKE_USE_GOLD", gold_text, target_text, colorequiptext);
            }

            CommonMessagePanel.ShowYesNo(null, contxt, () =>
            {
                // The throttle starts only on confirm, so cancelling leaves sending open.
                _time_next_send_flowers = Time.time + 1;
                model.SendGiveFlowers(target.data.unique_key, ebase.id, 1, use_gold);
            });
        }
        else
        {
            string title = Lang.GetString("GLOBAL_DUNGEONS_SENGFLOWER_COUNT_TXT", ebase.title);
            string tip = Lang.GetString("GLOBAL_DUNGEONS_SENGFLOWER_COUNT_TIP_TXT", count);
            // This path always has count of at least 2 and use_gold 0; the tip shows the owned
            // count.
            CommonNumberInputPanel.ShowPanel(true, title, "", 1, count, 1, Lang.GetString("COMMON_SURE_TXT"), null, (send_num) =>
            {
                _time_next_send_flowers = Time.time + 1;
                model.SendGiveFlowers(target.data.unique_key, ebase.id, send_num, use_gold);
            }, null, null, (num, panel) =>
            {
                panel.updateTip(tip);
            }, null, true);
        }
    }

    void OnGiveFlowers(PackPkCharm.PKB2C_GIVE_CHARM_PK data)
    {
        // Clearing the throttle on reply lets the next send go at once.
        _time_next_send_flowers = 0;
        string text;
        // A positive goldnum picks the gold-purchase text; otherwise the item text with its count
        // and the changed value.
        if (data.goldnum > 0)
        {
            text = Lang.GetString("GLOBAL_DUNGEONS_GOLD_BUY_TXT", data.goldnum, data.changed);
        }
        else
        {
            entity.EquipBase ebase = DB.EquipBaseMap[data.itemid];
            text = Lang.GetString("GLOBAL_DUNGEONS_SENGFLOWER_SUCCEED_TXT", ebase.title, data.itemnum, data.changed);
        }
        BaseMM.notice.ShowTip(text, false);
    }

    public void Join(GameObject btn_go)
    {
        if (!CanJoin(true)) return;
        // No request is sent here; the recorder's type 2 result returns through OnVoiceRecord.
        PluginMM.voice_chat.StartVoiceRecorder(btn_go, 2);
    }

    public void ChangeVoice(GameObject btn_go)
    {
        if (!CanChangeVoice(true)) return;
        PluginMM.voice_chat.StartVoiceRecorder(btn_go, 2);
    }

    void OnVoiceRecord(VOICE_DATA_INFO info)
    {
        const string start = "CharmSystem_";
        Log.LogInfo("->SendJoin {0}, {1}, {2}", info.vrt, info.goRecordButton, info.voice_id);

        // Only type 2 recordings, as started by Join and ChangeVoice, are handled.
        if (info.vrt != 2) return;

        // The button GameObject's name picks the request, so the buttons must be named
        // CharmSystem_Join and CharmSystem_ChangeVoice.
        string click_bid = info.goRecordButton.name;
        // Checks rerun silently because the status or join state may have changed during
        // recording.
        if (click_bid == start + "Join" && CanJoin(false))
        {
            model.SendJoin(info.voice_id);
        }
        else if (click_bid == start + "ChangeVoice")
        {
            if (!CanChangeVoice(false)) return;
            model.SendChangeVoice(info.voice_id);
        }
    }

    public void PlayVoice(CharmRankItem target)
    {
        PackPkCharm.PKB2C_CHARM_GET_ROLE_DETAIL data = target.detail;
        // Without loaded detail there is no voicekey, so nothing is played.
        bool else_not_insert = data == null;
        if (else_not_insert) { return; }
        PluginMM.voice_chat.DownloadAndPlayVoiceDataFile(2, data.voicekey);
    }
}
