/*
 * Displays the gang boss damage ranking. OnInit caches the gangboss model and sends the toplist
 * request. OnShow subscribes UpdateUI to the model's toplist event, and OnHide removes it again.
 * UpdateUI copies each entry into a GangBossTopListData with a rank taken from its list position,
 * then binds the rows through UpdateList.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GangBossToplistPanel : mygui2.MyPanel2
{
    GangBossModel _model;

    protected override void OnInit()
    {
        _model = PluginMM.gangboss.model;
        // The request goes out once per panel instance; rows are drawn only when
        // OnRecvGangBossTopList fires and calls UpdateUI.
        _model.SendC2B_GANG_BOSS_TOPLIST();
    }

    protected override void OnShow()
    {
        _model.OnRecvGangBossTopList += UpdateUI;
    }

    protected override void OnHide()
    {
        _model.OnRecvGangBossTopList -= UpdateUI;
    }

    void UpdateUI()
    {
        // A response that has not arrived, or a hidden panel, leaves the rows unchanged.
        if (_model._top_list == null)
        {
            return;
        }
        if (!Visible)
        {
            return;
        }
        var list1 = FindChild<UnityEngine.UI.List>("PanelRank/listBg/list_out/list", false);
        List<GangBossTopListData> tmp = new List<GangBossTopListData>();
        for (int i = 0; i < _model._top_list.data.Count; i++)
        {
            GangBossTopListData data = new GangBossTopListData();
            data.harm = _model._top_list.data[i].harm;
            data.nick = _model._top_list.data[i].nick;
            // Rank is the 1-based position in the received list, so the third entry gets rank 3
            // and the list order alone decides the ranking.
            data.rank = i + 1;
            tmp.Add(data);
        }
        list1.UpdateItems<GangBossTopListData>(tmp, UpdateList);
    }


    void UpdateList(GameObject item, GangBossTopListData data)
    {
        // Damage is divided by 10000 and suffixed with 万, the unit for ten thousand.
        mygui_ext.SetText(mygui_ext.FindChild(item, "txt2", false), data.harm / 10000 + "万");
        // Ranks 1 to 3 show the sprite bg_toplist_1 to bg_toplist_3 instead of text; rank 4 and
        // above show the number.
        if (data.rank > 3)
        {
            mygui_ext.FindChild(item, "txt1", false).SetActive(true);
            mygui_ext.FindChild(item, "img", false).SetActive(false);
            mygui_ext.SetText(mygui_ext.FindChild(item, "txt1", false), data.rank.ToString());
        }
        else
        {
            mygui_ext.FindChild(item, "img", false).SetActive(true);
            mygui_ext.SetSprite(mygui_ext.FindChild(item, "img", false), "bg_toplist_" + data.rank);
            mygui_ext.FindChild(item, "txt1", false).SetActive(false);
        }


        mygui_ext.SetText(mygui_ext.FindChild(item, "txt", false), data.nick);

    }

    protected override void OnClick(string id)
    {
    }




    /// <summary>
    /// Each call builds and shows a new panel instance, and so sends a new toplist request.
    /// </summary>
    public static GangBossToplistPanel ShowPanel()
    {
        GangBossToplistPanel panel = null;
        {

            panel = new GangBossToplistPanel();

            panel.Show();

        }
        return panel;
    }



}
