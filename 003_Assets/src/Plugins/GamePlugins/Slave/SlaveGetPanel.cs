/*
 * Shows the slave model's Loserlist, minus anyone already in SlaveList, and lets the player claim
 * one of them. OnInit asks the model for the list and subscribes updateview to OnGetLoserList, and
 * OnTerm unsubscribes it. updateview matches entries by character_id and only redraws while the
 * panel is visible. OnShow calls it again, so a list that arrives while the panel is hidden is
 * drawn later. Each row stores its SlaveMyLoser on btn_get, and OnClick reads that record back to
 * check protection time and slave_type before calling SendAcceptSlave.
 */
using entity;
using mygui2;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SlaveGetPanel : MyPanel2
{
    /// <summary>
    /// List component on the "items" child, which creates and fills one row per shown entry.
    /// </summary>
    List m_listgo;
    protected override void OnInit()
    {
        PluginMM.slave.model.SendGetLoser();
        this.m_listgo = base.FindChild("items", false, true).GetComponent<List>();
        PluginMM.slave.model.OnGetLoserList += updateview;
    }
    protected override void OnTerm()
    {
        // Detaches the handler so the model no longer calls updateview on a terminated panel.
        PluginMM.slave.model.OnGetLoserList -= updateview;
    }
    protected override void OnShow()
    {
        updateview();
    }
    private void updateitem(GameObject item, SlaveMyLoser loserinfo)
    {
        GameObject gameObject = mygui_ext.FindChild(item, "cell/name", false, true);
        // The name cell is a format template filled with nick and level.
        object[] args = new object[2] { loserinfo.nick, loserinfo.level };
        mygui_ext.SetTextByArgs(gameObject, args);
        mygui_ext.FindChild(item, "fightcapacitybg/num", false, true).GetComponent<ArtText>().text = loserinfo.fight_capacity.ToString();
        // An empty gang title clears the text instead of formatting an empty argument into the
        // template.
        if (loserinfo.gang_title != "")
        {
            GameObject gameObject2 = mygui_ext.FindChild(item, "gang_title", false, true);
            args = new object[1] { loserinfo.gang_title };
            mygui_ext.SetTextByArgs(gameObject2, args);
        }
        else
        {
            mygui_ext.SetText(mygui_ext.FindChild(item, "gang_title", false, true), "");
        }
        // A fight_pet_id of 0 means no pet is shown, so the box is hidden.
        if (loserinfo.fight_pet_id != 0)
        {
            mygui_ext.FindChild(item, "cell/box", false, true).SetActive(true);
            PetUIExt.SetPetBoxUI(mygui_ext.FindChild(item, "cell/box", false, true), loserinfo.fight_pet_id, 0, 0, 0, true);
        }
        else
        {
            mygui_ext.FindChild(item, "cell/box", false, true).SetActive(false);
        }
        if (loserinfo.heti_pet_ids != null)
        {
            mygui_ext.FindChild(item, "cell/one", false, true).SetActive(true);
            mygui_ext.FindChild(item, "cell/two", false, true).SetActive(true);
            ArrayList heti_pet_ids = loserinfo.heti_pet_ids;
            // The two slots start at 0, so a missing entry leaves its slot hidden; for example,
            // heti_pet_ids [12] gives [12, 0], showing "one" and hiding "two".
            int[] array = new int[2];
            for (int i = 0; i < heti_pet_ids.Count; i++)
            {
                array[i] = (int)heti_pet_ids[i];
            }
            if (array[0] != 0)
            {
                PetUIExt.SetPetBoxUI(mygui_ext.FindChild(item, "cell/one", false, true), array[0], 0, 1, 0, true);
            }
            else
            {
                mygui_ext.FindChild(item, "cell/one", false, true).SetActive(false);
            }
            if (array[1] != 0)
            {
                PetUIExt.SetPetBoxUI(mygui_ext.FindChild(item, "cell/two", false, true), array[1], 0, 2, 0, true);
            }
            else
            {
                mygui_ext.FindChild(item, "cell/two", false, true).SetActive(false);
            }
        }
        else
        {
            mygui_ext.FindChild(item, "cell/one", false, true).SetActive(false);
            mygui_ext.FindChild(item, "cell/two", false, true).SetActive(false);
        }
        GameObject gameObject5 = mygui_ext.FindChild(item, "btn_get", false, true);
        // Attaches the row's record to its button so OnClick can retrieve it through _cur_sender.
        mygui_ext.SetData(gameObject5, loserinfo);
        GameObject gameObject6 = mygui_ext.FindChild(item, "safe_desc", false, true);
        // The description key is built from slave_type, so type 2 reads "slave_get_safe_2".
        args = new object[1] { Lang.GetString("slave_get_safe_" + loserinfo.slave_type) };
        mygui_ext.SetTextByArgs(gameObject6, args);
        // Server time in milliseconds is divided down to seconds to compare with safe_expire, and
        // the marker stays shown up to and including that second.
        if (TimeUtils.GetServerTimeMs() / 1000L <= loserinfo.safe_expire)
        {
            mygui_ext.FindChild(item, "safe", false, true).SetActive(true);
        }
        else
        {
            mygui_ext.FindChild(item, "safe", false, true).SetActive(false);
        }
    }
    void updateview()
    {
        if (base.Visible == false)
        {
            return;
        }
        // Rows are cleared before any early return, so an empty result leaves no stale rows.
        this.m_listgo.RemoveAllItems(false);
        List<SlaveMyLoser> loserlist = PluginMM.slave.model.Loserlist;
        List<SlaveMySlave> slavelist = PluginMM.slave.model.SlaveList;
        List<SlaveMyLoser> showlist = new List<SlaveMyLoser>();
        // For each loser, scans SlaveList for the same character_id and keeps only losers with no
        // match.
        for (int e = 0; e < loserlist.Count; e++)
        {
            long character_id = loserlist[e].character_id;
            bool notslave = true;
            for (int i = 0; i < slavelist.Count; i++)
            {
                if (slavelist[i].character_id == character_id)
                {
                    notslave = false;
                    break;
                }
            }
            if (notslave)
            {
                showlist.Add(loserlist[e]);
            }
        }
        // With nothing to show, helti_left is turned on and helti_butt off; otherwise the reverse
        // happens and the list is filled.
        if (showlist.Count == 0)
        {
            base.FindChild("img/helti_left", false, true).SetActive(true);
            base.FindChild("img/helti_butt", false, true).SetActive(false);
            return;
        }
        base.FindChild("img/helti_left", false, true).SetActive(false);
        base.FindChild("img/helti_butt", false, true).SetActive(true);
        this.m_listgo.UpdateItems<SlaveMyLoser>(showlist, updateitem, 0);
    }
    protected override void OnClick(string id)
    {
        if (id == "btn_get")
        {
            SlaveMyLoser slaveMyLoser = mygui_ext.GetData(this._cur_sender) as SlaveMyLoser;
            // Repeats the row's protection check, so clicking a protected entry only shows a tip.
            if (TimeUtils.GetServerTimeMs() / 1000L <= slaveMyLoser.safe_expire)
            {
                BaseMM.notice.ShowTip(Lang.GetString("safty_free"), false, false);
                return;
            }
            // Type 1 asks for a plain confirmation, type 2 shows the current master's nick and
            // fight capacity, and any other type sends the request at once.
            if (slaveMyLoser.slave_type == 1)
            {
                CommonMessagePanel.ShowYesNo("", Lang.GetString("slave_get_confirm"), delegate
                {
                    PluginMM.slave.model.SendAcceptSlave(slaveMyLoser.character_id, slaveMyLoser.nick);
                }, null, "", 0);
                return;
            }
            if (slaveMyLoser.slave_type == 2)
            {
                object[] args = new object[2] { slaveMyLoser.master_nick, slaveMyLoser.master_fight_capacity };
                CommonMessagePanel.ShowYesNo("", Lang.GetString("slave_get_tip_why", args), delegate
                {
                    PluginMM.slave.model.SendAcceptSlave(slaveMyLoser.character_id, slaveMyLoser.nick);
                }, null, "", 0);
                return;
            }
            PluginMM.slave.model.SendAcceptSlave(slaveMyLoser.character_id, slaveMyLoser.nick);
        }
        else if (id == "btn_info2")
        {
            // Hands off to the daily task module with function id 45.
            PluginMM.dailytask.GotoFunction(45, 0, 0);
        }
        else if (id == "btn_close")
        {
            // Only hides the panel; the handler stays subscribed until OnTerm.
            this.Hide();
        }
    }
}
