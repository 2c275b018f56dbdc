/*
 * A ranking panel for an operations activity. It lists the top ten entries of one toplist, shows a
 * 3D model preview with effects, and gives a countdown and a tip telling the player how much gold
 * they need to reach the next reward rank. OnShow requests the toplist and the player's own charge
 * or cost total, then calls updateview. updateview fills the list through updateToplist, which
 * sets m_needgold and target_rank, and only then calls updatebottom, which reads those two fields.
 * toplistid 153 selects the charge path, and any other id selects the cost path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using entity;

public class OpeTopChargePanel : MyPanel2
{
    /// <summary>
    /// Both ids are read in OnShow, so the caller must set them before the panel is shown.
    /// </summary>
    public int opeitemid;
    public int toplistid;
    OpeActivityItem m_opeinfo;
    ToplistModel m_toplist_model;
    GameObject m_bgGo;
    GuiAppearRoom m_dragon;
    List m_toplistGo;
    Text m_countdownText;
    GameObject m_timeoutGo;
    GameObject m_bottomLeftBox;
    GameObject m_tipGO;
    GameObject m_gotoGO;
    protected override void OnInit()
    {
        m_bgGo = FindChild("Content/kuang/Panel");
        m_toplist_model = PluginMM.toplist.model;
        m_toplistGo = m_bgGo.FindChild("RankList").GetComponent<List>();
        m_bottomLeftBox = m_bgGo.FindChild("Bottom_Left");
        m_timeoutGo = m_bottomLeftBox.FindChild("Timeout");
        m_countdownText = m_timeoutGo.FindChild("Countdown").GetComponent<Text>();
        m_tipGO = m_bottomLeftBox.FindChild("Tip");
        m_gotoGO = m_bgGo.FindChild("Button_Charge");
        m_dragon = CustomRoom.CreateRoom<GuiAppearRoom>("Appear");
        m_dragon.SetImage(m_bgGo.FindChild<RawImage>("Dragon"));
        m_dragon.ViewType = AppearViewType.All;
        m_dragon.RotateY = 0;
        m_dragon.SetCameraAdjust(0, 2.68f, 4.57f);
        m_dragon.SetAppearData(3101021);
        m_dragon.RotateY = 0;
    }
    /// <summary>
    /// Registers the model resources for every appear id and effect id used by OnInit,
    /// ShowDragonEffect and OnShow.
    /// </summary>
    public override void OnCollectDepends(ResPack pack)
    {
        pack.AddItems("Model/item_" + 34071221);
        pack.AddItems("Model/item_" + 34071222);
        pack.AddItems("Model/item_" + 34071223);
        pack.AddItems("Model/item_" + 3101020);
        pack.AddItems("Model/item_" + 3101021);
    }
    protected override void OnTerm()
    {
        // The null check lets OnTerm run even when the room was never created.
        if (m_dragon != null)
            m_dragon.Destroy();
        m_dragon = null;
    }
    protected override void OnUpdate()
    {
        // F12 starts the same named task that OnShow starts for toplist 153.
        if (Input.GetKeyDown(KeyCode.F12))
        {
            StartTask("show_dragon", ShowDragonEffect());
        }
    }
    /// <summary>
    /// Swaps the model to the alternate appear data, plays a root effect, yields 2000 to the task
    /// runner, then restores the model and plays a bone effect with a skill notice.
    /// </summary>
    private IEnumerator ShowDragonEffect()
    {
        // Registered first so that restoreDragon puts the default appear data back if the task is
        // left before it finishes.
        Task.SetLeave(restoreDragon);
        m_dragon.SetAppearData(3101020);
        BaseApp.simpleEffect.AddEffect("34071221", Vector3.zero, 0, 6, null, m_dragon.GetAppearRoot().transform, null, false, false);
        yield return 2000;
        m_dragon.SetAppearData(3101021);
        BaseApp.simpleEffect.AddEffect("34071223", Vector3.zero, 0, 6, null, m_dragon.GetBone(CommonAppearBehavior.ST_TIGER_AXE), null, false, false);
        m_dragon.SendNotice(ObjNotice.OnPlaySkillStart, "01");
    }

    protected override void OnShow()
    {
        PluginMM.toplist.model.SendGetToplist(toplistid, false, false);
        // For 153 the effect runs as a task; for other ids a different effect plays at once on the
        // same bone with a roar notice.
        if (toplistid == 153)
        {
            StartTask("show_dragon", ShowDragonEffect());
        }
        else
        {
            BaseApp.simpleEffect.AddEffect("34071222", Vector3.zero, 0, 6, null, m_dragon.GetBone(CommonAppearBehavior.ST_TIGER_AXE), null, false, false);
            m_dragon.SendNotice(ObjNotice.OnRoar, "");
        }
        // Requests the player's own score, which getmyscore later reads to compare against the
        // list.
        if (toplistid == 153)
        {
            PluginMM.opeActivity.model.SendGetMyChargeGold();
        }
        else
        {
            PluginMM.opeActivity.model.SendGetMyCostGold();
        }
        updateview();
    }
    void updateview()
    {
        if (!Visible)
            return;
        m_opeinfo = PluginMM.ope_act_comm.GetOpeActItemBySortId(2, opeitemid, null);
        // Without a matching activity item the whole content is hidden and nothing else is
        // updated.
        m_bgGo.SetActive(m_opeinfo != null);
        if (m_opeinfo == null)
            return;
        updateToplist();
        updatebottom();
    }

    /// <summary>
    /// Callback for SetDynText, refreshed every 0.5 seconds. For example, an end time of 1000 with
    /// a server time of 400 formats 600 seconds.
    /// </summary>
    string updateChargeActTime(Text text, object data)
    {
        int serverTimeSec = m_opeinfo.c__voucher_etime - TimeUtils.GetServerTimeSec();
        return TimeUtils.Format_Time_By_Seconds(serverTimeSec, true);
    }
    /// <summary>
    /// Keeps its previous value whenever no threshold is chosen, for example when the player's rank
    /// is 1.
    /// </summary>
    int target_rank;
    void updatebottom()
    {
        if (!Visible)
            return;
        if (m_opeinfo == null)
            return;
        int now = TimeUtils.GetServerTimeSec();
        m_gotoGO.SetActive(false);
        // Covers both an ended window and one that has not started yet. In either case the
        // countdown is hidden and only the closed tip shows.
        if (m_opeinfo.c__voucher_etime <= now || m_opeinfo.c__voucher_stime >= now)
        {
            m_timeoutGo.SetActive(false);
            mygui_ext.SetText(m_tipGO, Lang.GetString("TopMiniRecharge_04"));
            return;
        }
        m_timeoutGo.SetActive(true);
        mygui_ext.SetDynText(m_countdownText, updateChargeActTime, null, 0.5f);
        // For item 69 the charge button is shown, and a zero need shows tip 03 instead of an empty
        // tip.
        if (opeitemid == 69)
        {
            if (m_needgold <= 0)
            {
                mygui_ext.SetText(m_tipGO, Lang.GetString("TopMiniRecharge_03"));
            }
            else
            {
                mygui_ext.SetText(m_tipGO, Lang.GetString("TopMiniRecharge_01", m_needgold, target_rank));
            }
            m_gotoGO.SetActive(true);
        }
        else if (m_needgold != 0)
        {
            mygui_ext.SetText(m_tipGO, Lang.GetString("TopMiniRecharge_02", m_needgold, target_rank));
        }
        else
        {
            mygui_ext.SetText(m_tipGO, "");
        }
    }
    public static int sorteToplistitem(PackToplist.ToplistMember itema, PackToplist.ToplistMember itemb)
    {
        // Sorts ascending by rank; ranks are bytes cast to int, so the subtraction cannot
        // overflow.
        return (int)itema.rank - (int)itemb.rank;
    }
    int m_myrank;
    void updateToplistMember(GameObject go_item, PackToplist.ToplistMember top)
    {
        byte rank = top.rank;
        GameObject rankGO = go_item.FindChild("Rank");
        // Only ranks 1 to 3 get a medal sprite; rank 0 and ranks above 3 show only the number
        // text.
        mygui_ext.SetActive(rankGO, "Image", rank > 0 && rank <= 3, true);
        if (rank > 0 && rank <= 3)
        {
            mygui_ext.SetSprite(rankGO.FindChild("Image"), "scheduling_num_" + rank);
        }
        mygui_ext.SetText(rankGO, rank.ToString());
        GameObject nickGo = go_item.FindChild("Nick");
        // A gcid of 0 marks an empty slot and shows the notlogin text in place of a nick.
        if (top.gcid == 0uL)
        {
            mygui_ext.SetTextAndStyle(nickGo, Lang.GetString("notlogin"), UITextStyles.Style_scheduling_0_1);
        }
        else if (m_myrank == top.rank)
        {
            mygui_ext.SetTextAndStyle(nickGo, top.ch_nick, UITextStyles.Style_scheduling_0_2);
        }
        else
        {
            mygui_ext.SetTextAndStyle(nickGo, top.ch_nick, UITextStyles.Style_scheduling_0_0);
        }
    }
    void updateToplist()
    {
        if (!Visible)
            return;
        PackToplist.B2C_TOPLIST_GET toplistdata;
        if (m_toplist_model.toplist_data.TryGetValue(toplistid, out toplistdata) == false)
        {
            return;
        }
        if (m_opeinfo == null || toplistdata == null)
        {
            Log.LogInfo("toplist data not ready");
            return;
        }
        m_myrank = toplistdata.my_rank;
        List<PackToplist.ToplistMember> showdata;
        // GetRange returns a copy of the first ten entries; with ten or fewer entries, the model's
        // own list is sorted in place.
        if (toplistdata.toplist.Count > 10)
        {
            showdata = toplistdata.toplist.GetRange(0, 10);
        }
        else
        {
            showdata = toplistdata.toplist;
        }
        showdata.Sort(sorteToplistitem);
        m_needgold = 0;
        // Tries thresholds 50, 10, 3, 2, 1 in order and stops at the first one that still needs
        // gold. For example, at rank 30 the 50 check needs nothing; if entry 10 scores 500 and the
        // player has 420, m_needgold becomes 81 and target_rank becomes 10.
        if (m_myrank != 1)
        {
            int j = 0;
            int[] rewardarr_rank = new int[]{ 50, 10, 3, 2, 1 };
            while (j < rewardarr_rank.Length)
            {
                bool isneed = getneedmoney(toplistdata, rewardarr_rank[j]);
                if (isneed)
                {
                    target_rank = rewardarr_rank[j];
                    break;
                }
                j++;
            }
        }
        m_toplistGo.UpdateItems(showdata, updateToplistMember, 0);
    }
    /// <summary>
    /// Returns whether gold is needed for targetrank and writes the amount to m_needgold as a side
    /// effect.
    /// </summary>
    bool getneedmoney(PackToplist.B2C_TOPLIST_GET toplistdata, int targetrank)
    {
        if (toplistdata.my_rank > 0 && toplistdata.my_rank <= targetrank)
        {
            m_needgold = 0;
            return false;
        }
        // When the list is shorter than targetrank, that slot is open and 1 gold is enough.
        if (toplistdata.toplist.Count >= targetrank)
        {
            int myscore = getmyscore();
            int? inscore = toplistdata.toplist[targetrank - 1].score;
            int score = (!inscore.HasValue) ? 0 : inscore.Value;
            // An unscored or null slot also needs just 1 gold.
            if (score == 0)
            {
                m_needgold = 1;
                return true;
            }
            if (score <= myscore)
            {
                m_needgold = 0;
                return false;
            }
            // One more than the gap is needed to pass the entry, since equal scores already count
            // as reached.
            m_needgold = score - myscore + 1;
            return true;
        }
        m_needgold = 1;
        return true;
    }
    int m_needgold;
    int getmyscore()
    {
        int cost;
        // Matches the request choice in OnShow: the charge total for 153 and the cost total
        // otherwise.
        if (toplistid == 153)
        {
            cost = PluginMM.opeActivity.model.mycharge_gold;
        }
        else
        {
            cost = PluginMM.opeActivity.model.mycost_gold;
        }
        return cost;
    }
    protected override void OnClick(string id)
    {
        if (id == "Button_Look")
        {
            PluginMM.toplist.ShowToplistCommonPanel(toplistid);
        }
        else if (id == "Button_Reward")
        {
            PluginMM.opeActivity.showChargeRewardPanel(toplistid);
        }
        else if (id == "Button_Charge")
        {
            PluginMM.voucher.ShowCharge();
        }
    }
    void restoreDragon()
    {
        m_dragon.SetAppearData(3101021);
    }
}
