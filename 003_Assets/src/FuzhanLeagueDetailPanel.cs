/*
 * Shows the detail of one matchup between two servers. ShowPanel stores an id and a level, then
 * Show runs OnShow, which subscribes to the model's detail event, sends a request with those
 * values and renders any detail the model already holds. UpdateUI fills in the server names, the
 * result block and two player lists, and UpdateItems draws each row. UpdateItems reads the
 * hasresult flag, which UpdateUI sets before it refreshes the lists.
 */
using UnityEngine;
using System.Collections.Generic;
using PackFuzhan;
using mygui2;


public class FuzhanLeagueDetailPanel : MyPanel2
{
    FuzhanModel _model;
    int fuzhanid;
    int fuzhanlv;
    /// <summary>
    /// Set in UpdateUI from win_srv and read by every UpdateItems call, so it has to be set before
    /// either list is refreshed.
    /// </summary>
    bool hasresult;

    protected override void OnInit()
    {
        _model = PluginMM.fuzhan.model;
    }

    protected override void OnShow()
    {
        _model.OnReceiveVsDetailInfo += UpdateUI;
        _model.SendC2B_FUZHAN_VS_INFO_DETAIL(fuzhanid, fuzhanlv);
        // Draws the detail already cached in the model straight away. The subscription above
        // redraws the panel once the reply arrives.
        UpdateUI();
    }

    protected override void OnHide()
    {                          
    }

    void UpdateUI()
    {
        // Does nothing until a detail has been received, and also skips the model event while the
        // panel is not visible.
        if (_model._fuzhan_detail == null || !Visible)
            return;

        var panel = FindChild("LeaguePanel", false, true);
        var ret = _model._fuzhan_detail;
        hasresult = ret.detail.win_srv != 0;
        mygui_ext.SetText(mygui_ext.FindChild(panel, "Title/server1/Label", false, true), ret.detail.server1.srv_name);

        // A missing second server hides its label rather than leaving the previous text on screen.
        if (ret.detail.server2 != null)
        {
            mygui_ext.FindChild(panel, "Title/server2/Label", false, true).SetActive(true);
            mygui_ext.SetText(mygui_ext.FindChild(panel, "Title/server2/Label", false, true), ret.detail.server2.srv_name);
        }
        else
        {
            mygui_ext.FindChild(panel, "Title/server2/Label", false, true).SetActive(false);
        }

        if (hasresult)
        {
            mygui_ext.FindChild(panel, "Result", false, true).SetActive(true);
            mygui_ext.FindChild(panel, "ResultTitle", false, true).SetActive(true);
            // With win_srv 1, Result_0 and Result_3 are shown. Any other nonzero value shows
            // Result_1 and Result_2 instead.
            if (ret.detail.win_srv == 1)
            {
                mygui_ext.FindChild(panel, "Result/Result_0", false, true).SetActive(true);
                mygui_ext.FindChild(panel, "Result/Result_1", false, true).SetActive(false);
                mygui_ext.FindChild(panel, "Result/Result_2", false, true).SetActive(false);
                mygui_ext.FindChild(panel, "Result/Result_3", false, true).SetActive(true);
            }
            else
            {
                mygui_ext.FindChild(panel, "Result/Result_0", false, true).SetActive(false);
                mygui_ext.FindChild(panel, "Result/Result_1", false, true).SetActive(true);
                mygui_ext.FindChild(panel, "Result/Result_2", false, true).SetActive(true);
                mygui_ext.FindChild(panel, "Result/Result_3", false, true).SetActive(false);
            }
        }
        else
        {
            mygui_ext.FindChild(panel, "Result", false, true).SetActive(false);
            mygui_ext.FindChild(panel, "ResultTitle", false, true).SetActive(false);
        }

        var list1 = FindChild<UnityEngine.UI.List>("Result/boardleft/ListPlayer", false, true);
        list1.UpdateItems<vs_detail_player>(ret.detail.players1, UpdateItems, 0);
        var list2 = FindChild<UnityEngine.UI.List>("Result/boardright/ListPlayer", false, true);
        list2.UpdateItems<vs_detail_player>(ret.detail.players2, UpdateItems, 0);
    }

    void UpdateItems(GameObject item, vs_detail_player data)
    {
        mygui_ext.SetSprite(mygui_ext.FindChild(item, "ProfIcon", false, true), EntityUtils.GetProfIconName(data.prof));
        // The Rank field shows the score only once a result exists.
        if (hasresult)
        {
            mygui_ext.FindChild(item, "Rank", false, true).SetActive(true);
            mygui_ext.SetText(mygui_ext.FindChild(item, "Rank", false, true), data.score.ToString());
        }
        else
        {
            mygui_ext.FindChild(item, "Rank", false, true).SetActive(false);
        }
        // Before a result, the name line adds the fc value with a 万 suffix. For example, an fc of
        // 12 gives the nick followed by 势力:12万.
        if (!hasresult)
            mygui_ext.SetText(mygui_ext.FindChild(item, "Name", false, true), data.nick + " 势力:" + data.fc + "万");
        else
            mygui_ext.SetText(mygui_ext.FindChild(item, "Name", false, true), data.nick);
    }

    protected override void OnClick(string id)
    {
        if (id == "back")
        {
            Hide();
        }
    }

    public static FuzhanLeagueDetailPanel ShowPanel(int fuzhanid, int checkid)
    {
        FuzhanLeagueDetailPanel panel = new FuzhanLeagueDetailPanel();
        panel.fuzhanid = fuzhanid;
        // The level sent to the server is one more than checkid, so a checkid of 0 requests level
        // 1. Both fields are set before Show so that OnShow sends them.
        panel.fuzhanlv = checkid + 1;
        panel.Show();

        return panel;
    }
}
