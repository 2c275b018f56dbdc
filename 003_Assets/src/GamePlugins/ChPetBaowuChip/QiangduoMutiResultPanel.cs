/*
 * Result panel for chip robbing, shared as one lazily created instance that callers fill through
 * the Set methods and ShowSinglePanel. ShowAllData writes the rob message, silver, experience and
 * the negated doubled rob count to the labels. It does nothing until the panel is visible and
 * SetChipId has run, so data set after Show needs another ShowAllData call. Hiding clears only the
 * chip, so every other field carries over to the next show. A default click hands the merged
 * rewards to the common reward panel.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using entity;
using mygui2;
public class QiangduoMutiResultPanel : MyPanel2
{
    /// <summary>
    /// Single instance reused by ShowSinglePanel, so values from an earlier show remain until a
    /// setter overwrites them.
    /// </summary>
    private static QiangduoMutiResultPanel panel;
    private bool is_win;
    private bool is_success;
    private string player_nick;
    private int player_fight_num;
    private int player_cid;
    private EquipBase chip_equipBase;
    private Hashtable get_reward_euqips;
    private int get_silver;
    private int get_exp;
    private int rob_num;

    public static QiangduoMutiResultPanel ShowSinglePanel()
    {
        if (QiangduoMutiResultPanel.panel == null)
        {
            QiangduoMutiResultPanel.panel = new QiangduoMutiResultPanel();
        }
        QiangduoMutiResultPanel.panel.Show();
        QiangduoMutiResultPanel enemy_val_diff_panel = QiangduoMutiResultPanel.panel;
        return enemy_val_diff_panel;
    }

    protected override void OnShow()
    {
        ShowAllData();
    }

    protected override void OnHide()
    {
        // Cleared so that ShowAllData skips all label updates until SetChipId is called again.
        this.chip_equipBase = null;
    }

    /// <summary>
    /// Any click the base class leaves unhandled claims the rewards; the method returns false
    /// either way.
    /// </summary>
    protected override bool ProcessDefaultClick(string id)
    {
        if (!base.ProcessDefaultClick(id))
        {
            OnClickGet();
        }
        return false;
    }

    public void SetIsWin(bool isWin, bool isSuccess, int robNum)
    {
        this.is_win = isWin;
        this.is_success = isSuccess;
        this.rob_num = robNum;
    }

    public void SetPlayerInfo(string nick, int fight_num, int cid)
    {
        this.player_nick = nick;
        this.player_fight_num = fight_num;
        this.player_cid = cid;
    }

    public void SetChipId(int chip_eqip_id)
    {
        // Stores the chip's base record from DB.EquipBaseMap; its id supplies the colored title in
        // the success message.
        this.chip_equipBase = DB.EquipBaseMap[chip_eqip_id];
    }

    /// <summary>
    /// Replaces the reward table on every call; equipment entries overwrite chip entries that share
    /// a key, and null tables are skipped.
    /// </summary>
    public void SetRandEquipDatas(Hashtable rand_reward_chips, Hashtable rand_reward_equips)
    {
        this.get_reward_euqips = new Hashtable();
        if (rand_reward_chips != null)
        {
            foreach (DictionaryEntry entry2 in rand_reward_chips)
            {
                this.get_reward_euqips[entry2.Key] = entry2.Value;
            }
        }
        if (rand_reward_equips != null)
        {
            foreach (DictionaryEntry entry2 in rand_reward_equips)
            {
                this.get_reward_euqips[entry2.Key] = entry2.Value;
            }
        }
    }

    public void SetOtherReward(int silver, int exp)
    {
        this.get_silver = silver;
        this.get_exp = exp;
    }

    public void ShowAllData()
    {
        if (!base.Visible || this.chip_equipBase == null)
        {
            return;
        }

        // A successful outcome shows the rob count together with the chip's colored title;
        // otherwise only the rob count goes into the message.
        if (this.is_success == true)
        {
            mygui_ext.SetTextAndActive(base.FindChild("rob_num", false, true), Lang.GetString("BaowuChip_lost_robnum", this.rob_num, EquipUtils.GetColorEquipTitle(chip_equipBase.id)));
        }
        else
        {
            mygui_ext.SetTextAndActive(base.FindChild("rob_num", false, true), Lang.GetString("BaowuChip_qiangduo_result_345_345", this.rob_num));
        }
        base.SetText("count", string.Concat("", this.get_silver));
        base.SetText("exp_cnt", string.Concat("", this.get_exp));
        // Twice the rob count, negated: rob_num 4 shows -8.
        base.SetText("jiangli_jinbi_cnt", string.Concat("", -(2 * this.rob_num)));
    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "new":
                break;

            default:
                break;
        }

    }

    /// <summary>
    /// Builds EquipItems with keys as equip ids and values as stack counts, opens the shared reward
    /// panel whose close callback returns to the chip main panel, then hides this panel.
    /// </summary>
    private void OnClickGet()
    {
        List<EquipItem> _random_reward = new List<EquipItem>();
        foreach (DictionaryEntry _equip in HashtableUtils.GetDEList(this.get_reward_euqips))
        {
            EquipItem _item = new EquipItem();
            _item.equip_id = ConvertUtils.ToInt((_equip.Key.ToString()));
            _item.stack_num = ConvertUtils.ToInt(_equip.Value.ToString());
            _random_reward.Add(_item);
        }
        CommonRewardPanel.ShowRewardPanel("", _random_reward, "", null, true, delegate
         {
             PluginMM.petBaowuChipControl.ShowMainPanel();

         }, false);

        Hide();
    }
}
