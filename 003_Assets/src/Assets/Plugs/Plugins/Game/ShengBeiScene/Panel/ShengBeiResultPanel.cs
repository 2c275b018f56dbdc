/*
 * Shows the end-of-war result screen with two ranked player lists, one for the side whose zhen_yin
 * id is 1 and one for the other side. It also shows both sides' scores and the win markers, and
 * picks which exit button is visible. While the panel is shown, it listens for the model's war-end
 * event and rebuilds everything from the model's stored rank data each time the event fires. The
 * exit buttons are chosen by comparing server time with the dianjiang end times, and clicks on
 * them either leave the scene or reopen the dianjiang panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShengBeiResultPanel : mygui2.MyPanel2
{
    private ShengBeiModel _model;

    private UnityEngine.UI.List _item_list1;
    private UnityEngine.UI.List _item_list2;

    protected override void OnInit()
    {
        base.OnInit();
        _model = PluginMM.shengbei.model;
        _item_list1 = base.FindChild<UnityEngine.UI.List>("Scroll View/Viewport/Content", false);
        _item_list2 = base.FindChild<UnityEngine.UI.List>("Scroll View2/Viewport/Content", false);
    }

    protected override void OnShow()
    {
        // Subscribed here and removed in OnHide, so each showing adds exactly one handler; without
        // the removal, refreshes would repeat once per earlier showing.
        PluginMM.shengbei.model.EventWarEndReceive += HandleEventWarEndReceive;
        UpdateUI();
    }

    void HandleEventWarEndReceive()
    {
        UpdateUI();
    }

    protected override void OnHide()
    {
        PluginMM.shengbei.model.EventWarEndReceive -= HandleEventWarEndReceive;
    }

    void UpdateUI()
    {
        List<PackShenBeiWar.ShenBeiWarEndInfo> win_list = null;
        List<PackShenBeiWar.ShenBeiWarEndInfo> fail_list = null;
        bool zhenyin1_win = false;
        int zhenyin1_score = 0;
        int zhenyin2_score = 0;

        PackShenBeiWar.PKM2C_SHENBEIWAR_END_RANKS rank = _model._war_end_rank;
        // If any part of the rank data is missing, both lists are refreshed as empty, while the
        // win markers and score texts keep whatever they showed before.
        if (rank == null || rank.win_info == null || rank.lose_info == null)
        {
            win_list = new List<PackShenBeiWar.ShenBeiWarEndInfo>();
            fail_list = new List<PackShenBeiWar.ShenBeiWarEndInfo>();
        }
        else
        {
            win_list = rank.win_info;
            fail_list = rank.lose_info;
            // Only a winner id of 1 marks the first side as winner; any other value, including 0,
            // shows it as the loser.
            if (rank.win_zhenyin_id == 1)
            {
                zhenyin1_win = true;
            }

            // Any entry whose id is not 1 counts as the second side's score; if several such
            // entries exist, the last one wins.
            foreach (PackShenBeiWar.ShenBeiZhenYinScore score in rank.zhen_yin_score)
            {
                if (score.zhen_yin_id == 1)
                {
                    zhenyin1_score = score.score;
                }
                else
                {
                    zhenyin2_score = score.score;
                }
            }

            base.FindChild("Panel/hong/Image", false).SetActive(zhenyin1_win);
            base.FindChild("Panel/hong (1)/Image", false).SetActive(!zhenyin1_win);
            base.FindChild("Panel/lose_image", false).SetActive(!zhenyin1_win);
            base.FindChild("Panel/win_image", false).SetActive(zhenyin1_win);

            mygui_ext.SetText(base.FindChild("Panel/hong/Text", false), zhenyin1_score.ToString());
            mygui_ext.SetText(base.FindChild("Panel/hong (1)/Text", false), zhenyin2_score.ToString());
        }

        // Sorts in place by ascending rank: for ranks 3 and 1 the comparator returns 2, so rank 1
        // comes first. With the real data these are the model's own lists, so the sort also
        // reorders them there.
        win_list.Sort(delegate (PackShenBeiWar.ShenBeiWarEndInfo a, PackShenBeiWar.ShenBeiWarEndInfo b)
        {
            return a.rank - b.rank;
        });
        fail_list.Sort(delegate (PackShenBeiWar.ShenBeiWarEndInfo a, PackShenBeiWar.ShenBeiWarEndInfo b)
        {
            return a.rank - b.rank;
        });

        // The first list always shows the id-1 side's players, whichever side won.
        if (zhenyin1_win)
        {
            _item_list1.UpdateItems(win_list, OnInitItem);
            _item_list2.UpdateItems(fail_list, OnInitItem);
        }
        else
        {
            _item_list1.UpdateItems(fail_list, OnInitItem);
            _item_list2.UpdateItems(win_list, OnInitItem);
        }

        PackPKServer.dianjiang dianjiang = PluginMM.dynamic_pk.model.LoginInfo.dianjiang_info;
        // Without dianjiang info the three buttons keep their previous visibility.
        if (dianjiang == null)
        {
            return;
        }

        // For example, with now=100 and dj_end_time=150, "again" is shown. With dj_end_time=90 and
        // pk_end_time=200, "back" is shown. Once now reaches pk_end_time, only "back2" is shown.
        int now = TimeUtils.GetServerTimeSec();
        if (now >= dianjiang.dj_end_time)
        {
            if (now >= dianjiang.pk_end_time)
            {
                base.FindChild("back2", false).SetActive(true);
                base.FindChild("back", false).SetActive(false);
                base.FindChild("again", false).SetActive(false);
            }
            else
            {
                base.FindChild("back2", false).SetActive(false);
                base.FindChild("back", false).SetActive(true);
                base.FindChild("again", false).SetActive(false);
            }
        }
        else
        {
            base.FindChild("back2", false).SetActive(false);
            base.FindChild("back", false).SetActive(false);
            base.FindChild("again", false).SetActive(true);
        }
    }

    /// <summary>
    /// Fills one row: profession icon, nick, score, the two shenbei counts and the kill total.
    /// </summary>
    void OnInitItem(GameObject item,PackShenBeiWar.ShenBeiWarEndInfo data)
    {
        mygui_ext.SetSprite(mygui_ext.FindChild(item,"prof",false),EntityUtils.GetProfIconName(data.prof));
        mygui_ext.SetText(mygui_ext.FindChild(item, "Name", false), data.nick);
        mygui_ext.SetText(mygui_ext.FindChild(item, "mei/Text", false), data.score.ToString()); 
        mygui_ext.SetText(mygui_ext.FindChild(item, "Shen/Text (3)", false), data.shenbei_small.ToString());
        mygui_ext.SetText(mygui_ext.FindChild(item, "Jad/Text (4)", false), data.shenbei_big.ToString());
        mygui_ext.SetText(mygui_ext.FindChild(item, "Sha/Text (2)", false), data.killedtotal.ToString());
    }

    protected override void OnClick(string id)
    {
        if (id == "back2")
        {
            base.Hide();
            PluginMM.scene.LeaveCurrentBehaviour();
        }
        else if (id == "Rank")
        {
            ShengBeiResultHelpPanel.ShowHelp();
        }
        else if (id == "back")
        {
            Hide();
            PluginMM.shengbei.ShowDianJiangPanel();
        }
        else if (id == "again")
        {
            // In scene 90030, "again" just leaves the scene. Elsewhere, it requests the pre-end
            // rank and opens the dianjiang panel.
            if (PluginMM.scene.model.scene_id == 90030)
            {
                PluginMM.scene.LeaveCurrentBehaviour();
            }
            else
            {
                base.Hide();
                PluginMM.shengbei.model.SendC2B_SHENBEIWAR_PRE_END_RANK();
                PluginMM.shengbei.ShowDianJiangPanel();
            }
        }
    }

    /// <summary>
    /// The back key always leaves the current scene behaviour.
    /// </summary>
    public override bool OnPressBack()
    {
        PluginMM.scene.LeaveCurrentBehaviour();
        return true;
    }
}
