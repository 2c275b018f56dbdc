/*
 * Opens the log and reward-preview panels for a given activity id, and turns chat link clicks into
 * opening the matching activity panel. Each panel is created once, kept in a field and reused,
 * with its id reset before every show.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MHunterControl : Control {

    public MHunterModel model;

    private MHunterLogPanel _mhunter_log_panel;
    private MHunterRewardPreviewPanel _reward_preview_panel;

    public override void OnAppInit()
    {
        // The handler receives every chat link click and filters by prefix itself.
        PluginMM.chat_sys.model.OnClickLinkEvent += OnClickChatLink;
    }

    public void ShowMHunterLogPanel(int ope_act_id)
    {
        if (_mhunter_log_panel == null)_mhunter_log_panel = new MHunterLogPanel();
        // Set before ShowPanel so a reused panel shows the newly requested activity.
        _mhunter_log_panel.ope_act_id = ope_act_id;
        ShowPanel<MHunterLogPanel>(ref _mhunter_log_panel);
    }

    public void ShowRewardPreviewPanel(int ope_act_id){
        if (_reward_preview_panel == null)_reward_preview_panel = new MHunterRewardPreviewPanel();
        _reward_preview_panel.ope_act_id = ope_act_id;
        ShowPanel<MHunterRewardPreviewPanel>(ref _reward_preview_panel);

    }
    
    /// <summary>
    /// 聊天界面点击活动id的时候，进入到对应的活动界面
    /// </summary>
    /// <param name="id"></param>
    private void OnClickChatLink(string id)
    {
        // Other link types are left for other subscribers.
        if (!id.StartsWith("gotomhunter"))
            return;
        Dictionary<string, string> param = TextParser.ParseUrl(id);
        // 0 is the default when activity_id is absent.
        int activityId = StringDictUtils.GetInt(param, "activity_id", 0);
        // The activity id is mapped to a base id before the panel is opened.
        PluginMM.opeActivity.showActivityPanel(PluginMM.opeActivity.model.getopeBaseid(activityId));
    }
}
