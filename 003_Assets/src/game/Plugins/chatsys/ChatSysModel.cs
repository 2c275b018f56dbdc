/*
 * Keeps chat-filter flags in step between the saved config and the per-channel dictionaries used
 * by the chat view, opens HongBao entries by taking ids from a pending list, and sends and
 * receives barrage (Tanmu) messages. The init_* methods copy config flags into the dictionaries
 * and push them to the view, while the set_* methods only write and save the config. openHongBao
 * picks an id, removes it from m_hongBaoIds and m_hongBaoExpire, updates the bottom-bar icon and
 * sends the open request. Incoming barrage packets are forwarded as plain titles to EventTanmu
 * subscribers.
 */
using ProtoBuf;
using System;
using System.Collections;
using System.Collections.Generic;

// 聊天系统 - 数据

public partial class ChatSysModel : Model
{
    // 排序
    class LastMsgCompare : IComparer<PackChat.B2C_CHAT_WITH_IDX>
    {
        /// <summary>
        /// Orders messages by idx ascending, so a sort with this comparer puts the lowest idx
        /// first.
        /// </summary>
        public int Compare(PackChat.B2C_CHAT_WITH_IDX a, PackChat.B2C_CHAT_WITH_IDX b)
        {
            return a.idx.CompareTo(b.idx);
        }
    }

    // 初始化黑名单
    public void init_world_chat_filter()
    {
        // Existing keys are overwritten rather than added again, so repeated calls refresh the
        // flags without a duplicate-key exception.
        if (!m_selected_channels.ContainsKey(3))
            m_selected_channels.Add(3, BaseApp.config.not_chat_world_show_gang);
        else
            m_selected_channels[3] = BaseApp.config.not_chat_world_show_gang;

        if (!m_selected_channels.ContainsKey(5))
            m_selected_channels.Add(5, BaseApp.config.not_chat_world_show_world);
        else
            m_selected_channels[5] = BaseApp.config.not_chat_world_show_world;

        if (!m_selected_channels.ContainsKey(2))
            m_selected_channels.Add(2, BaseApp.config.not_chat_world_show_team);
        else
            m_selected_channels[2] = BaseApp.config.not_chat_world_show_team;

        if (!m_selected_channels.ContainsKey(4))
            m_selected_channels.Add(4, BaseApp.config.not_chat_world_show_scene);
        else
            m_selected_channels[4] = BaseApp.config.not_chat_world_show_scene;

        if (!m_selected_channels.ContainsKey(7))
            m_selected_channels.Add(7, BaseApp.config.not_chat_world_show_pigeon);
        else
            m_selected_channels[7] = BaseApp.config.not_chat_world_show_pigeon;

        // 套一层设置
        SetChatViewDisableChannels(m_selected_channels);
    }

    // 设置世界聊天黑名单
    public void set_world_filter(int iChatType, bool isselect)
    {
        // This method does not touch m_selected_channels; init_world_chat_filter copies the flags
        // across. Type 100 has a config flag here but no dictionary entry in
        // init_world_chat_filter.
        switch (iChatType)
        {
            case 3:
                {
                    BaseApp.config.not_chat_world_show_gang = isselect;
                    break;
                }
            case 4:
                {
                    BaseApp.config.not_chat_world_show_scene = isselect;
                    break;
                }
            case 2:
                {
                    BaseApp.config.not_chat_world_show_team = isselect;
                    break;
                }
            case 5:
                {
                    BaseApp.config.not_chat_world_show_world = isselect;
                    break;
                }
            case 7:
                {
                    BaseApp.config.not_chat_world_show_pigeon = isselect;
                    break;
                }
            case 100:
                {
                    BaseApp.config.not_chat_kill_show_system = isselect;
                    break;
                }
        }

        // Runs for every call, including chat types that match no case.
        BaseApp.config.SaveConfig();
    }

    public void init_gang_chat_filter()
    {
        // Reaches the dictionary through PluginMM.chat_sys.model rather than this instance, and
        // only the "军团" key is kept.
        if (!PluginMM.chat_sys.model.m_selected_gangchannels.ContainsKey("军团"))
            PluginMM.chat_sys.model.m_selected_gangchannels.Add("军团", BaseApp.config.not_chat_gang_show_system);
        else
            PluginMM.chat_sys.model.m_selected_gangchannels["军团"] = BaseApp.config.not_chat_gang_show_system;

        PluginMM.chat_sys.model.SetChatViewDisableGang(PluginMM.chat_sys.model.m_selected_gangchannels);
    }

    public void set_gang_filter(string type, bool isselect)
    {
        switch (type)
        {
            case "军团":
                {
                    BaseApp.config.not_chat_gang_show_system = isselect;
                    break;
                }
            // Other types change nothing, but the config is still saved below.
            default:
                {
                    break;
                }
        }

        BaseApp.config.SaveConfig();
    }

    // openIndex : -1 - end
    public void openHongBao(int id = 0, int openIndex = 0)
    {
        if (!PluginMM.func_open.IsFuncOpenAndTip(256))
            return;

        int index = 0;
        int id1 = -1;
        // num is the count before removal; the checks below rely on that.
        int num = ListUtils.SafeGetCount(m_hongBaoIds);

        // With an empty list id1 stays -1, so the request falls back to the id argument below.
        if (num <= 0)
        {
            PluginMM.mainui.main_panel.bottom_bar2.SetIconLogicOpen(MainButtonMode.VoiceHongBao, false);
        }
        else
        {
            int idx = openIndex;
            if (id > 0)
            {
                try
                {
                    // FindIndex gives -1 when id is missing, which the clamp below turns into the
                    // last entry: with ids [10,20,30] and id 99, idx becomes 2 and 30 is opened.
                    index = m_hongBaoIds.FindIndex(a => a == id);
                    idx = index;
                    openIndex = index;
                }
                catch
                {
                    Log.LogError("openHongBao find index failed: {0}", index);
                    return;
                }
            }

            // A negative index (such as -1) or one past the end selects the last entry: num 3 with
            // openIndex 5 gives idx 2.
            if (idx < 0)
                idx = num - 1;
            else if (openIndex > num - 1)
                idx = num - 1;

            id1 = ListUtils.SafeGet(m_hongBaoIds, idx);
            m_hongBaoIds.RemoveAt(idx);
            // The id is dropped from both the pending list and the expiry map so they stay
            // matched.
            m_hongBaoExpire.Remove(id1);

            // num <= 1 means the list is now empty, so the icon is hidden.
            if (num <= 1)
                PluginMM.mainui.main_panel.bottom_bar2.SetIconLogicOpen(MainButtonMode.VoiceHongBao, false);
        }

        if (id1 == -1)
        {
            // Negative ids are logged and nothing is sent; zero or positive ids are sent as given.
            if (id < 0)
            {
                Log.LogError("openHongBao invalid id: {0}", id);
                return;
            }

            id1 = id;
        }

        PackChatHongBao.C2B_OPEN_HONGBAO send = new PackChatHongBao.C2B_OPEN_HONGBAO();
        send.id = id1;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_OPEN_HONGBAO, send);
    }

    public void SendTanmu(string str)
    {
        PackBarrage.C2M_BARRAGE_MSG json = new PackBarrage.C2M_BARRAGE_MSG();
        json.title = str;
        // The current scene's sort id is attached to the message.
        json.scene_sort_id = PluginMM.scene.model.scene_base.scene_sort_id;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BARRAGE_MSG, json);
    }


    void ON_M2C_BARRAGE_MSG(object obj)
    {
        var data = (PackBarrage.M2C_BARRAGE_MSG)obj;

        // With no subscribers the message is dropped.
        if (EventTanmu == null)
            return;

        EventTanmu(data.title);
        return;
    }
}
