/*
 * Shows a ranked list of players for the 点将 phase: the first three entries by ascending rank are
 * shown apart from the list, and players who qualify can open a spending dialog. UpdateUI is the
 * central refresh. It runs on show, on the model's EventDianJiangUpdate, and when a sort segment
 * is clicked. It reorders the model's shared player list in place, sets usertype, and fills the
 * rows through UpdateJiang. OnClick reads usertype and the row name that UpdateJiang wrote to pick
 * one of two consume dialogs, whose callbacks send requests through the model. A repeating task
 * started in OnShow keeps the bottom countdown current, and OnHide removes the event handlers that
 * OnShow added.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// 声北君王点将页
/// </summary>
public class ShengBeiDianJiangPanel : mygui2.MyPanel2
{

    /// <summary>
    /// Taken from PluginMM.shengbei.model in OnInit, so OnInit must run before OnShow subscribes to
    /// its events.
    /// </summary>
    private ShengBeiModel _model = null;
    public int usertype = 0; //0没点过将玩家 1点过将的玩家  2天子


    /// <summary>
    /// Set to true in OnInit. OnHide disconnects dynamic_pk only while this is true and the current
    /// scene is not the ShengBei scene.
    /// </summary>
    public bool NeedDisconnect;

    /// <summary>
    /// The local role's key, cached once at init. It is compared against each entry's unique_key to
    /// find the player's own row.
    /// </summary>
    public string unique_key;

    public int sorttype; // 0按排名排序 1按silver_1排序 2按silver_2排序
    private bool bHasBg;
    protected override void OnInit()
    {
        _model = PluginMM.shengbei.model;
        unique_key = PluginMM.role.model.role.unique_key;
        NeedDisconnect = true;
        base.OnInit();
    }

    protected override void OnShow()
    {
        // These handlers are removed again in OnHide. Without that, every show would add another
        // copy of each handler.
        _model.EventDianJiangUpdate += this.UpdateUI;
        _model.EventWarEndReceive += this.HandleEventWarEndReceive;
        UpdateUI();
        // This runs after UpdateUI, so the treasure button starts hidden on each show until
        // HandleEventWarEndReceive or a later UpdateUI turns it on.
        base.FindChild("button_treasure", false, true).SetActive(false);

        if (PluginMM.dynamic_pk.model.LoginInfo.dianjiang_info == null)
            return;

        // If the end time has already passed, no countdown task is started. The bottom text stays
        // as UpdateUI left it.
        bool IsEnd = (TimeUtils.GetServerTimeSec() >= PluginMM.dynamic_pk.model.LoginInfo.dianjiang_info.dj_end_time);
        if (IsEnd)
        {
            // 点将过期
            return;
        } 
        StartTask("DianJiangExpire", _DianJiangExpire());
    }
    protected override void OnHide()
    {
        // Leaving the panel keeps the dynamic_pk connection when the player is still in the
        // ShengBei scene.
        if (PluginMM.shengbei.IsCurrentShengBeiScene() == false)
        {
            if(NeedDisconnect)
                PluginMM.dynamic_pk.Disconnect();
        }
        _model.EventDianJiangUpdate -= this.UpdateUI;
        _model.EventWarEndReceive -= this.HandleEventWarEndReceive;
        base.Hide();
    }
    void HandleEventWarEndReceive()
    {
        // The button is shown only if a war-end result exists with at least one win or lose entry.
        bool showbefore = _model._war_end_rank == null || (_model._war_end_rank.lose_info.Count == 0 && _model._war_end_rank.win_info.Count == 0);
        if (showbefore)
            return;
        base.FindChild("button_treasure", false, true).SetActive(true);
    }
    private void UpdateUI()
    {
        // Fewer than three players leaves every widget as it was, because the three leading slots
        // below need indexes 0 to 2.
        bool bHasplayer = _model._playerlist!=null&&_model._playerlist.all_players.Count >= 3;
        if (!bHasplayer)
            return;

        // The comparator returns -1, 0 or 1, which sorts ascending by rank. The first three items
        // after this sort fill the three leading slots.
        _model._playerlist.all_players.Sort(delegate(PackDianjiang.jiang a, PackDianjiang.jiang b)
        {
            int v = 1;
            if (a.rank == b.rank)
                v =  0;

            else if (a.rank < b.rank)
                v =  -1;
            return v;
        });
        PackDianjiang.jiang tzinfo = _model._playerlist.all_players[0];
        PackDianjiang.jiang juzhong = _model._playerlist.all_players[1];
        PackDianjiang.jiang tcinfo = _model._playerlist.all_players[2];

        // usertype is worked out again on each refresh. It is 2 when the player is one of the
        // three leading entries. The loop below may raise 0 to 1.
        usertype = 0;
        if (unique_key == tzinfo.unique_key || unique_key == juzhong.unique_key || unique_key == tcinfo.unique_key)
            usertype = 2;

        if (sorttype == 0)
        {
            // This second sort decides only the order of the displayed list. The three leading
            // entries were already captured above.
            _model._playerlist.all_players.Sort((a, b) => a.rank.CompareTo(b.rank));
        }
        else if (sorttype == 1)
        {
            // Sorts by silver_1, largest first, and breaks ties by ascending rank. For example,
            // silver_1 values 500 and 300 put the 500 entry first. Two entries both at 300 with
            // ranks 4 and 7 put rank 4 first.
            _model._playerlist.all_players.Sort(delegate(PackDianjiang.jiang a, PackDianjiang.jiang b)
            {
                int v = 1;
                if (a.silver_1 > b.silver_1)
                    v =  -1;
                else if (a.silver_1 == b.silver_1)
                {
                    if (a.rank < b.rank)
                        v =  -1;
                    else if (a.rank > b.rank)
                        v =  1;
                    else
                        v =  0;
                }
                return v;
            });
        }
        else
        {
            // Same ordering as the silver_1 case, but keyed on silver_2. Any sorttype other than 0
            // or 1 ends up here.
            _model._playerlist.all_players.Sort(delegate(PackDianjiang.jiang a, PackDianjiang.jiang b)
            {
                int v = 1;
                if (a.silver_2 > b.silver_2)
                    v =  -1;
                else if (a.silver_2 == b.silver_2)
                {
                    if (a.rank < b.rank)
                        v =  -1;
                    else if (a.rank > b.rank)
                        v =  1;
                    else
                        v =  0;
                }
                return v;
            });
        }

        base.FindChild("wind_common_bottom/view_segment/Arrow1", false, true).SetActive(sorttype == 1);
        base.FindChild("wind_common_bottom/view_segment/Arrow", false, true).SetActive(sorttype == 0);
        base.FindChild("wind_common_bottom/view_segment/Arrow2", false, true).SetActive(sorttype == 2);
        GameObject second = base.FindChild("wind_common_bottom/view_segment/btn_seg4", false, true);
        GameObject first = base.FindChild("wind_common_bottom/view_segment/btn_seg3", false, true);
        GameObject rank = base.FindChild("wind_common_bottom/view_segment/btn_seg2", false, true);
        second.SetActive(!(sorttype == 1));
        first.SetActive(!(sorttype == 0));
        rank.SetActive(!(sorttype == 2));

        List<PackDianjiang.jiang> list = new List<PackDianjiang.jiang>();
        // Players outside the leading three see their own row first. Finding their own key there
        // is what changes usertype from 0 to 1. If no row matches, usertype stays 0 and OnClick
        // ignores row clicks.
        if (usertype != 2)
        {
            // 自己排在列表最前
            for (int i = 0; i < _model._playerlist.all_players.Count; i++)
            {
                if (unique_key != _model._playerlist.all_players[i].unique_key)
                    continue;
                list.Add(_model._playerlist.all_players[i]);
                if (usertype == 0)
                    usertype = 1;
            }
        }
        // Skips the three leading entries and the player's own key, so no one appears twice.
        // Leading entries are matched by key, so duplicates of their keys are dropped too.
        for (int i = 0; i < _model._playerlist.all_players.Count; i++)
        {
            PackDianjiang.jiang jiang = _model._playerlist.all_players[i];
            if (jiang.unique_key == tzinfo.unique_key || jiang.unique_key == juzhong.unique_key
                || jiang.unique_key == tcinfo.unique_key || jiang.unique_key == unique_key)
                continue;
            list.Add(jiang);
        }

        GameObject gotzole = base.FindChild("wind_common_bottom/label_name", false, true);
        mygui_ext.SetText(gotzole, tzinfo.nick);
        GameObject gojunshi = base.FindChild("wind_common_bottom/close/label_name1", false, true);
        mygui_ext.SetText(gojunshi, juzhong.nick + "  " +tcinfo.nick);
        // The bottom text is hidden first. UpdateButtomDesc then decides whether it shows again.
        base.FindChild("wind_common_bottom/text", false, true).SetActive(false);

        UnityEngine.UI.List ranklist = base.FindChild<UnityEngine.UI.List>("view_ranklist", false, true);
        bHasBg = true;
        // bHasBg is set before the item callback UpdateJiang runs for each row.
        ranklist.UpdateItems<PackDianjiang.jiang>(list, UpdateJiang, 0);

        UpdateButtomDesc();

        bool showbefore = _model._war_end_rank == null || (_model._war_end_rank.lose_info.Count == 0 && _model._war_end_rank.win_info.Count == 0);
        if (showbefore)
            return;
        base.FindChild("button_treasure", false, true).SetActive(true);
    }

    IEnumerator _DianJiangExpire()
    {
        // Never ends on its own. It refreshes the bottom text on each resume until the task is
        // stopped.
        while (true)
        {
            //倒计时
            UpdateButtomDesc();
            yield return 500;
        }
    }

    /// <summary>
    /// 更新底部提示。两小时内显示倒计时，60秒内按秒显示，结束后隐藏。
    /// </summary>
    void UpdateButtomDesc()
    {
        if (PluginMM.dynamic_pk.model.LoginInfo.dianjiang_info == null)
            return;
        int restTime = 0;
        int now = TimeUtils.GetServerTimeSec();
        // If the end time has already passed, the difference is negative, so this check passes and
        // the IsEnd branch below hides the text.
        bool intwohours = PluginMM.dynamic_pk.model.LoginInfo.dianjiang_info.dj_end_time - now <= 7200;
        if (!intwohours)
        {
            // 超过两个小时
            base.FindChild("wind_common_bottom/text", false, true).SetActive(true);
            mygui_ext.SetText(base.FindChild("wind_common_bottom/text", false, true), Lang.GetString("ui_time_tips_dianjiang_outofdate"));
            return;
        }
        bool IsEnd = (now >= PluginMM.dynamic_pk.model.LoginInfo.dianjiang_info.dj_end_time);
        if (IsEnd)
        {
            base.FindChild("wind_common_bottom/text", false, true).SetActive(false);
            return;
        }
        // With 90 seconds left, restTime is 90, which is over 60, so the minute text shows 90 / 60
        // = 1 because of integer division. With 45 seconds left, the seconds text shows 45.
        restTime = PluginMM.dynamic_pk.model.LoginInfo.dianjiang_info.dj_end_time - now; //剩余时间
        base.FindChild("wind_common_bottom/text", false, true).SetActive(true);
        if (restTime <= 60)
        {
            mygui_ext.SetText(base.FindChild("wind_common_bottom/text", false, true), Lang.GetString("ui_time_remain_to_event_start_result", restTime));
        }
        else
        {
            mygui_ext.SetText(base.FindChild("wind_common_bottom/text", false, true), Lang.GetString("ui_time_remain_to_event_start_result_min", restTime / 60));
        }
    }


    private void UpdateJiang(GameObject obj, PackDianjiang.jiang jiang)
    {
        // OnClick depends on this name: it checks the "go_id=" prefix and uses Substring(6) to get
        // back the unique_key.
        obj.name = "go_id=" + jiang.unique_key;

        string gold;
        // A value of 0 shows the ui_not_giveup text instead of an amount. text_name_group2 shows
        // silver_1 and text_name_group shows silver_2.
        if (jiang.silver_1 == 0)
            gold = Lang.GetString("ui_not_giveup");
        else
            gold = Lang.GetString("ui_shengbei_rest_fincial", jiang.silver_1);
        mygui_ext.SetText(mygui_ext.FindChild(obj, "text_name_group2", false, true), gold);
        string gold2;
        if (jiang.silver_2 == 0)
            gold2 = Lang.GetString("ui_not_giveup");
        else
            gold2 = Lang.GetString("ui_shengbei_rest_fincial", jiang.silver_2);
        mygui_ext.SetText(mygui_ext.FindChild(obj, "text_name_group", false, true), gold2);
        // The rank number and the name line both use the same colour from the entry's zhenying.
        mygui_ext.SetTextAndColor(mygui_ext.FindChild(obj, "text_number", false, true), jiang.rank.ToString(), GetNickColor(jiang));
        string fight = jiang.nick + "   " + Lang.GetString("ui_shengbei_gongjiliangshi", jiang.fight_capacity) + Lang.GetString("ui_job_prof");
        mygui_ext.SetTextAndColor(mygui_ext.FindChild(obj, "button_text_group1", false, true), fight, GetNickColor(jiang));
        mygui_ext.SetSprite(mygui_ext.FindChild(obj, "Icon", false, true), EntityUtils.GetProfIconName(jiang.appear.prof));
    }

    //名字显示颜色
    Color GetNickColor(PackDianjiang.jiang info)
    {
        Color color = Color.white;
        // zhenying 1 and 2 each get their own fixed colour. Every other value gets white.
        bool playerskua = info.zhenying == 1;
        if (playerskua)
        {
            color = new Color(0.2578125f, 0.76171875f, 0.99609375f, 1f);
        }
        else
        {
            bool npc = info.zhenying == 2;
            if (npc)
            {

                color = new Color(0.99609375f, 0.796875f, 0, 1f);
            }
            else
            {
                color = Color.white;

            }

        }
        return color;

    }

    protected override void OnClick(string id)
    {
        Log.LogInfo("  dianjiang id" + id);

        if (id.StartsWith("go_id="))
        {
            // Only a player in the leading three (usertype 2) can pick any row as a target.
            if (usertype == 2)
            {
                bool bHasplayer = _model._playerlist != null && _model._playerlist.all_players.Count >= 3;
                if (!bHasplayer)
                    return;

                string username = "";
                string useruniquekey = id.Substring(6);
                // Sorting by rank again puts the leading three at indexes 0 to 2. Only then can
                // the player's own index be compared with 3.
                _model._playerlist.all_players.Sort((a, b) => a.rank.CompareTo(b.rank));

                int _index = -1;
                for (int i = 0; i < _model._playerlist.all_players.Count; i++)
                {
                    if (_model._playerlist.all_players[i].unique_key == unique_key)
                        _index = i;
                    if (_model._playerlist.all_players[i].unique_key == useruniquekey)
                        username = _model._playerlist.all_players[i].nick;
                }
                // If the player's key is not found, _index stays -1 and the click is ignored.
                bool published = _index != -1 && _index < 3;
                if (!published)
                    return;

                //开始点将
                int silver = PluginMM.role.model.role.silver;
                // The callback receives the amount chosen in the dialog, hides the dialog, and
                // sends the clicked player's key with that amount.
                ShengBeiDianJiangConsumePanel.ShowPanel(username, silver, 0, (returntype, panel1) =>
                     {
                         silver = returntype;
                         panel1.Hide();
                         PluginMM.shengbei.model.SendC2M_DIANJIANG_DIANJIANG(useruniquekey, silver);
                     });
            }
            else if (usertype == 1)
            {
                bool bHasplayer = _model._playerlist != null && _model._playerlist.all_players.Count >= 3;
                if (!bHasplayer)
                    return;

                // A player in the list but outside the leading three (usertype 1) is blocked when
                // remain_silver is 0 and gets a tip instead.
                if (_model._playerlist.remain_silver == 0)
                {
                    BaseMM.notice.ShowTip(Lang.GetString("ui_shengbei_luckerrecord_empty"), false, false);
                    return;
                }
                string useruniquekey = id.Substring(6);
                // This player may act only on their own row. Clicks on other rows are ignored.
                if (useruniquekey != unique_key)
                    return;

                int silver = PluginMM.role.model.role.silver;
                int remain_silver = _model._playerlist.remain_silver;
                _model._playerlist.all_players.Sort((a, b) => a.rank.CompareTo(b.rank));

                int _index;
                _index = -1;
                for (int i = 0; i < _model._playerlist.all_players.Count; i++)
                {
                    if (_model._playerlist.all_players[i].unique_key != unique_key)
                        continue;
                    _index = i;
                    break;
                }
                // Covers both an index inside the leading three and a key that was not found (-1).
                // In both cases nothing happens.
                bool notadd = _index < 3;
                if (notadd)
                    return;

                //选择
                string username = _model._playerlist.all_players[0].nick;
                string payinfo = _model._playerlist.all_players[1].nick + "  " + _model._playerlist.all_players[2].nick;
                // The dialog shows the first entry's nick, the second and third nicks, the
                // player's silver and remain_silver. Its callback sends the chosen zhenyinid and
                // amount.
                ShengBeiXuanBianConsumePanel.ShowPanel(username, payinfo, silver, remain_silver, (returntype, zhenyinid, panel2) =>
                 {
                     silver = returntype;
                     panel2.Hide();
                     PluginMM.shengbei.model.SendC2M_DIANJIANG_CHOOSE(zhenyinid, silver);
                 });
            }
            return;
        }

        if (id == "btn_viewrule")
        {
            CommonHelpPanel.ShowHelp(Lang.GetString("ui_readme_panel_dj"), TextAnchor.UpperLeft); //点将游戏规则
        }
        else if (id == "btn_seg1")
        {
            sorttype = 0;
            // Each segment button sets sorttype and rebuilds the list. btn_seg1 sets 0, btn_seg3
            // sets 1 and btn_seg2 sets 2.
            UpdateUI();
        }
        else if (id == "btn_seg3")
        {
            sorttype = 1;
            UpdateUI();
        }
        else if (id == "btn_seg2")
        {
            sorttype = 2;
            UpdateUI();
        }
        else if (id == "button_treasure")
        {
            // Runs the same hide path as a normal close: a possible disconnect, event removal and
            // base.Hide. Then it opens the war-end view.
            OnHide();
            PluginMM.shengbei.ShowEventWarEnd();
        }
    }
}
