/*
 * Shows a panel with two toggle pages. One lists the player's support log ("page144") and the
 * other lists the support top list ("page141"). OnShow requests the top list, subscribes both
 * redraw methods to model events and draws whichever page is selected. OnHide removes those
 * handlers. Each redraw method checks the selected toggle first, so an update for the page not on
 * screen changes nothing. Clicking a toggle redraws its page, and clicking a ranking row's
 * "userinfo" opens that row's team.
 */
using GamePlugins;
using PackBestTeamSupport;
using System.Collections.Generic;
using System.Text;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class BTSupportLogPanel : MyPanel2
{
    /// <summary>
    /// Looked up in OnInit and may still be null; UpdateList retries the lookup before using it.
    /// </summary>
    List _item_list;
    protected override void OnInit()
    {
        base.OnInit();
        _item_list = FindChild<List>("avatar_list");
    }

    protected override void OnInitComp(string id)
    {
        base.OnInitComp(id);
        ToggleGroup toggle_group = FindChild<ToggleGroup>("pages/toggles", false);
        // The log page starts selected, so the first OnShow draws the log.
        toggle_group.SelectItemById("page144");
    }

    protected override void OnShow()
    {
        // The top list is requested on every show; the ranking page is redrawn whenever
        // EventSupportTopListUpdate fires while it is selected.
        PluginMM.best_team.model.GetSupportTopList();
        PluginMM.best_team.model.EventSupportLogUpdate += UpdateList;
        PluginMM.best_team.model.EventSupportTopListUpdate += InitPaihangInfo;
        ToggleGroup toggle_group = FindChild<ToggleGroup>("pages/toggles", false);
        // Any selection other than page144 goes to InitPaihangInfo, which itself returns unless
        // page141 is selected.
        if (toggle_group.GetSelectedItemId() != "page144")
        {
            InitPaihangInfo();
            return;
        }
        UpdateList();
    }

    /// <summary>
    /// Pairs with the += in OnShow; without it, each later show would add another handler and every
    /// update would redraw more than once.
    /// </summary>
    protected override void OnHide()
    {
        PluginMM.best_team.model.EventSupportLogUpdate -= UpdateList;
        PluginMM.best_team.model.EventSupportTopListUpdate -= InitPaihangInfo;
    }

    
    void InitPaihangInfo()
    {
        {
            ToggleGroup toggle_group = FindChild<ToggleGroup>("pages/toggles", false);
            if(toggle_group.GetSelectedItemId()!="page141")
            {
                return;
            }
            // Null until the top list has arrived; the update event redraws the page later.
            if (PluginMM.best_team.model.SupportTopList == null)
            {
                return;
            }

            var list = FindChild<List>("paihang");

            if (list == null || !ugui_ext.IsActive(list.gameObject))
            {
                return;
            }
            list.UpdateItems(PluginMM.best_team.model.SupportTopList.support_toplist_info, SetMemberItem);
        }
    }

    void SetMemberItem(GameObject go_member, BestTeamSupportToplist top)
    {
        // The entry is stored on the row so OnClick can read it back for "userinfo".
        go_member.SetData(top);
        SetMemberInfo(go_member, top);
    }

    void SetMemberInfo(GameObject go_member,BestTeamSupportToplist top)
    {
        {
            var rank = mygui_ext.FindChild(go_member, "textinfo/rank");
            // The same value is passed as rank and oldrank, so SetRankInfo always hides the trend
            // flag for ranking rows.
            SetRankInfo(rank, top.rank, top.rank);
        }
        var beizhu = mygui_ext.FindChild(go_member, "textinfo/beizhu");
        var title = mygui_ext.FindChild(go_member, "textinfo/title");
        var playername = mygui_ext.FindChild(go_member, "textinfo/playername");
        var xuanshangcibei = mygui_ext.FindChild(go_member, "textinfo/point_score");
        {
            var goRankIcon = mygui_ext.FindChild(go_member, "textinfo/rank_bg");
            // The background shows on odd ranks (1, 3, 5…), giving alternating rows.
            goRankIcon.SetActive(top.rank % 2 == 1);
        }
        beizhu.SetText(PluginMM.best_team.model.GetSaiquString(top.level_key));
        title.SetText(top.title);
        playername.SetText(top.cpt_nick);
        // Amounts of 10000 or more are divided by 10000 and get a "w" suffix; smaller amounts show
        // unchanged.
        if (top.silver >= 10000)
        {
            xuanshangcibei.SetText((top.silver / 10000).ToString() + "w");
        }
        else
        {
            xuanshangcibei.SetText(top.silver.ToString());
        }
    }
    /// <summary>
    /// Ranks 1 to 3 get the sprite "no_" plus the rank and blank text; higher ranks show the
    /// number. The flag is hidden when oldrank is 999 or equals rank. It gets "jiang" when oldrank
    /// is nonzero and rank &gt;= oldrank, and "sheng" otherwise. For example, rank 5 from 3 gives
    /// jiang, rank 2 from 6 gives sheng, and any rank from 0 gives sheng.
    /// </summary>
    void SetRankInfo(GameObject go_item, int rank, int oldrank)
    {
        GameObject icon_img_go = mygui_ext.FindChild(go_item, "icon_medal");
        icon_img_go.SetActive(rank <= 3);
        if (rank > 3)
        {
            mygui_ext.SetText(go_item, rank.ToString());
        }
        else
        {
            mygui_ext.SetSprite(icon_img_go, "no_" + rank);
            mygui_ext.SetText(go_item, "");
        }

        bool result = (oldrank == 999 || oldrank == rank);
        {
            GameObject go_sj_flag = mygui_ext.FindChild(go_item, "sj_flag");
            if (result)
            {
                go_sj_flag.SetActive(false);
            }
            else if (oldrank != 0 && rank >= oldrank)
            {
                mygui_ext.SetSpriteAndActive(go_sj_flag, "pk_faiicn_jiang");
            }
            else
            {
                mygui_ext.SetSpriteAndActive(go_sj_flag, "pk_faiicn_sheng");
            }
        }
    }

    void UpdateList()
    {
        ToggleGroup toggle_group = FindChild<ToggleGroup>("pages/toggles", false);
        if (toggle_group.GetSelectedItemId() != "page144")
        {
            return;
        }
        if (_item_list == null)
        {
            _item_list = FindChild<List>("avatar_list", false);
        }
        if (_item_list == null)
        {
            return;
        }

        var log = PluginMM.best_team.model.SupportLog;
        // A null or empty log hides the list, shows the "textinfo" placeholder and clears old
        // rows.
        bool hasLog = log != null && log.logs.Count > 0;

        if (hasLog)
        {
            FindChild("avatar_list", false).SetActive(true);
            FindChild("textinfo", false).SetActive(false);
            _item_list.UpdateItems(log.logs, OnInitLogItem);
        }
        else
        {
            FindChild("avatar_list", false).SetActive(false);
            FindChild("textinfo", false).SetActive(true);
            _item_list.RemoveAllItems(false);
        }
    }

    void OnInitLogItem(GameObject item, BestTeamSupportLog log)
    {
        item.SetActive("icon_flag", false);
        string str = "";
        // top_n 2 reads as victory and 4 as loss; other values pass top_n / 2 to "player_info_3",
        // for example 8 gives 4.
        if (log.top_n == 2)
        {
            str = Lang.GetString("victory");
        }
        else if (log.top_n == 4)
        {
            str = Lang.GetString("loss");
        }
        else
        {
            str = Lang.GetString("player_info_3", log.top_n / 2);
        }
        item.SetText("textinfo", Lang.GetString("player_info", str, PluginMM.best_team.model.GetSaiquString(log.level_key)));

        // is_win 0 and 1 pass silver and title in opposite orders to their strings; any other
        // value uses "player_tuijin_info_1".
        if (log.is_win == 0)
        {
            item.SetText("record_text", Lang.GetString("player_info_1", log.silver, log.title));
        }
        else if (log.is_win == 1)
        {
            item.SetText("record_text", Lang.GetString("player_info_2", log.title, log.silver));
        }
        else
        {
            item.SetText("record_text", Lang.GetString("player_tuijin_info_1", log.title, log.silver));
        }
    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "page141":
                InitPaihangInfo();
                break;
            case "page144":
                UpdateList();
                break;
            case "btn_close":
                Hide();
                break;
            case "userinfo":
                {
                    // The clicked control is a child of the row, so the row's data is read from
                    // its parent, as stored by SetMemberItem.
                    BestTeamSupportToplist top = mygui_ext.GetData(_cur_sender.transform.parent.gameObject) as BestTeamSupportToplist;
                    PluginMM.best_team.ViewOtherTeam(top.team_id);
                    break;
                }
        }
    }
}
