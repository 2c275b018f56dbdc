/*
 * Keeps client-side state for three server-driven reward flows and tells listeners about changes
 * through events. OnAppInit registers the handlers for incoming messages, public methods send
 * requests, and the matching handlers store the replies and raise events. The pending common
 * reward is re-requested on a notice, replaced after each fetch, and drives the main-UI reward
 * button. The back-reward reply is cached whole and its entries' status is updated in place by the
 * claim or give-up replies, while random logs are cached per type. OnRestart clears these caches
 * but leaves RewardListEquips as it is.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using entity;
using PackReward;
using PackActive;
using PackShop;
class RewardModel : Model
{
    public RewardControl control;

    public event Action EventOnRewardChange;
    List<EquipItem> _reward_equips = null;
    public List<EquipItem> RewardListEquips { get { return _reward_equips; } set { _reward_equips = value; } }

    public event Action EventBackRewardUpdate;
    public event Action EventRandomLogUpdate;
    /// <summary>
    /// Keyed by random_type from each reply, and each reply replaces the whole list for its type.
    /// </summary>
    Dictionary<int, List<random_log>> RandomLogs = new Dictionary<int, List<random_log>>();
    public override void OnAppInit()
    {
        // Each registration maps a reply type to the handler that updates state, so it must happen
        // before any matching message arrives.
        OpcodeMap.AddCallback(typeof(B2C_REWARD_NEW_NOTICE), OnNewRewardNotice);
        OpcodeMap.AddCallback(typeof(M2C_REWARD_GET), OnGetCommonReward);
        OpcodeMap.AddCallback(typeof(M2C_REWARD_FETCH_OK), OnFetchCommonReward);
        OpcodeMap.AddCallback(typeof(M2C_GET_ACTIVE_ZHAOHUI), ON_M2C_GET_ACTIVE_ZHAOHUI);
        OpcodeMap.AddCallback(typeof(M2C_ACTIVE_ZHAOHUI), ON_M2C_ACTIVE_ZHAOHUI);
        OpcodeMap.AddCallback(typeof(M2C_ACTIVE_ZHAOHUI_SHEQI), OnForgivePack);
        OpcodeMap.AddCallback(typeof(B2C_SOHP_GET_RANDOM_LOG), OnGetRewardLog);
    }

    public override void OnRestart()
    {
        RandomLogs.Clear();
        _back_reward = null;
        _current_reward = null;
    }
    PackReward.Reward _current_reward;
    public PackReward.Reward CurrentReward { get { return _current_reward; } }
    public void GetCommonReward()
    {
        // A request is sent only when nothing is cached, so repeated calls while a reward is held
        // send nothing; OnNewRewardNotice sends without this check.
        if (_current_reward == null) SendGetRewardPack();
    }
    void SendGetRewardPack()
    {
        C2M_REWARD_GET p = new C2M_REWARD_GET();
        p.sort_id = 1;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_REWARD_GET, p);
    }
    void OnGetCommonReward(object obj)
    {
        var p = (M2C_REWARD_GET)obj;
        SetCurrentReward(p.reward);
        // For module ids 30, 53, 106 and 108 the popup is shown at once, in any scene.
        bool allow_to_notice = p.reward != null &&
            (p.reward.module_id == 30 ||
            p.reward.module_id == 53 ||
            p.reward.module_id == 106 ||
            p.reward.module_id == 108);
        if (allow_to_notice)
        {
            control.ShowCommonReward();
        }
        // Module 14 shows the popup only when scene_sort_id is 1. A null reward or any other
        // module stops here, after the state has already been stored.
        if (p.reward == null || p.reward.module_id != 14) return;
        if (PluginMM.scene.model.scene_base.scene_sort_id != 1) return;
        control.ShowCommonReward();
    }
    public void FetchCommonReward(uint id, bool giveup = false)
    {
        C2M_REWARD_FETCH p = new C2M_REWARD_FETCH();
        p.id = id;
        p.sort_id = 1;
        p.is_giveup = giveup;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_REWARD_FETCH, p);
    }
    void OnFetchCommonReward(object obj)
    {
        M2C_REWARD_FETCH_OK p = (M2C_REWARD_FETCH_OK)obj;
        // The fetch reply carries the next pending reward, so state moves on without another
        // request, and a null next_reward hides the button.
        SetCurrentReward(p.next_reward);
    }
    void SetCurrentReward(Reward reward)
    {
        _current_reward = reward;
        // The button's visibility and its effect both follow whether a reward is pending, and
        // listeners are notified afterwards.
        PluginMM.mainui.OpenButton(MainButtonMode.Reward, _current_reward != null);
        PluginMM.mainui.PlayEffect(MainButtonMode.Reward, _current_reward != null);
        if (EventOnRewardChange != null) EventOnRewardChange();
    }
    void OnNewRewardNotice(object obj)
    {
        // The notice's contents are ignored. It forces a re-request even when a reward is already
        // cached.
        SendGetRewardPack();
    }
    public void GetBackRewardInfo()
    {
        C2M_GET_ACTIVE_ZHAOHUI p = new C2M_GET_ACTIVE_ZHAOHUI();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GET_ACTIVE_ZHAOHUI, p);
    }

    PackActive.M2C_GET_ACTIVE_ZHAOHUI _back_reward;
    public PackActive.M2C_GET_ACTIVE_ZHAOHUI BackReward { get { return _back_reward; } }

    void ON_M2C_GET_ACTIVE_ZHAOHUI(object obj)
    {
        _back_reward = (M2C_GET_ACTIVE_ZHAOHUI)obj;
        if (EventBackRewardUpdate != null) EventBackRewardUpdate();
    }
    public void ZhaohuiReward(int id, bool is_gold)
    {
        var p = new C2M_ACTIVE_ZHAOHUI();
        p.id = id;
        p.is_gold = is_gold;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_ACTIVE_ZHAOHUI, p);
    }
    void ON_M2C_ACTIVE_ZHAOHUI(object obj)
    {
        var p = (M2C_ACTIVE_ZHAOHUI)obj;
        // The tip text is picked from is_gold before the null check, but it is shown only if the
        // cached list exists.
        var msg = Lang.GetString(p.is_gold ? "active-10" : "active-11");
        // Without a cached back-reward list, the reply is dropped with no tip and no event.
        if (_back_reward == null || _back_reward.zhaohui == null) return;
        foreach (var v in _back_reward.zhaohui)
        {
            if (v.id == p.id)
            {
                // Status becomes 2 for gold and 1 otherwise, and only the first entry with a
                // matching id is changed.
                v.status = p.is_gold ? 2 : 1;
                break;
            }
        }
        BaseMM.notice.ShowTip(msg, false, false);
        if (EventBackRewardUpdate != null) EventBackRewardUpdate();
    }
    public void ForgiveZhaohui(int id)
    {
        var p = new C2M_ACTIVE_ZHAOHUI_SHEQI();
        p.id = id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_ACTIVE_ZHAOHUI_SHEQI, p);
    }
    void OnForgivePack(object obj)
    {
        var p = (M2C_ACTIVE_ZHAOHUI_SHEQI)obj;
        if (_back_reward == null || _back_reward.zhaohui == null) return;
        foreach (var v in _back_reward.zhaohui)
        {
            if (v.id == p.id)
            {
                // Giving up sets status 3. Unlike a claim, it shows no tip.
                v.status = 3;
                break;
            }
        }
        if (EventBackRewardUpdate != null) EventBackRewardUpdate();

    }
    public List<random_log> GetRandomLog(int type)
    {
        // Returns null rather than an empty list until a log for that type has arrived, so callers
        // must check for null.
        if (!RandomLogs.ContainsKey(type)) return null;
        return RandomLogs[type];
    }
    public void GetRewardLog(int type)
    {
        PackShop.C2B_SOHP_GET_RANDOM_LOG p = new PackShop.C2B_SOHP_GET_RANDOM_LOG();
        p.random_type = type;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_SOHP_GET_RANDOM_LOG, p);
    }
    void OnGetRewardLog(object obj)
    {
        var p = (B2C_SOHP_GET_RANDOM_LOG)obj;
        RandomLogs[p.random_type] = p.logs;
        if (EventRandomLogUpdate != null) EventRandomLogUpdate();
    }
}
