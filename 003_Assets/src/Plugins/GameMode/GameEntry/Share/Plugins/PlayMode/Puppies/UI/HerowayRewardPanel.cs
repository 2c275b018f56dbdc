/*
 * Lists ranking rewards for one of two toplists chosen by a toggle: slect_toplist_id is 52 for
 * ToggleA and 102 for ToggleB. OnShow selects the toggle matching the current id and rebuilds.
 * OnChange sets the id from the newly selected toggle and rebuilds. Each rebuild adds one row per
 * reward entry whose sort_id equals the id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using mygui2;
using UnityEngine.UI;
using System.Collections;
using entity;


public class HerowayRewardPanel : MyPanel2
{
    public int slect_toplist_id = 52;
    List m_rewardlist;

    protected override void OnInit()
    {
        m_rewardlist = FindChild("Panel/sort_list", false, true).GetComponent<List>();
    }

    protected override void OnShow()
    {
        if (slect_toplist_id == 52)
        {
            FindChild("Panel/rows", false, true).GetComponent<ToggleGroup>().SelectItemById("ToggleA");
        }
        else
            FindChild("Panel/rows", false, true).GetComponent<ToggleGroup>().SelectItemById("ToggleB");
        updateview();
    }

    void updateview()
    {
        // Clearing first stops rows from the previously selected id from staying in the list.
        m_rewardlist.RemoveAllItems(false);
        for (int i = 0; i < DB.ToplistRewardList.Count; i++)
        {
            ToplistReward info = DB.ToplistRewardList[i];
            bool visible = info.sort_id == slect_toplist_id;
            if (visible)
            {
                GameObject newitem = m_rewardlist.AddItem();
                updateitem(newitem, info);
            }
        }

        // Any id other than 52 gets the second title.
        if (slect_toplist_id == 52)
        {
            mygui_ext.SetText(FindChild("Panel/lb_title", false, true), Lang.GetString("#L(排行榜奖励)"));
        }
        else
            mygui_ext.SetText(FindChild("Panel/lb_title", false, true), Lang.GetString("#L(周排行榜奖励)"));
    }

    void updateitem(GameObject item, ToplistReward info)
    {
        // A single rank shows one number; a range such as srank 4 to erank 10 shows "4-10" in the
        // same format.
        bool visible = info.srank == info.erank;
        if (visible)
        {
            mygui_ext.SetText(mygui_ext.FindChild(item, "lb_rank", false, true), Lang.GetString("#L(第%s名)", info.srank));
        }
        else
            mygui_ext.SetText(mygui_ext.FindChild(item, "lb_rank", false, true), Lang.GetString("#L(第%s名)", info.srank + "-" + info.erank));

        List rand_reward_list = mygui_ext.FindChild(item, "lb_reward", false, true).GetComponent<List>();

        for (int i = 0; i < info.reward_equips_list.Count; i++)
        {

            // Each reward entry is an ArrayList whose first element is the equip id and second the
            // count.
            ArrayList equip = (ArrayList)info.reward_equips_list[i];
            int equipId = Convert.ToInt32(equip[0]);
            int num = Convert.ToInt32(equip[1]);
            GameObject bangding = rand_reward_list.AddItem();
            equip_ext.SetEquipBoxUI(bangding, equipId, num, 0, 2, true, false, true, -1);

        }

    }

    protected override void OnClick(string id)
    {

    }

    protected override void OnChange(string id)
    {
        if (id == "Panel/rows")
        {
            GameObject cur_item = _cur_sender.GetComponent<ToggleGroup>().GetSelectedItem().gameObject;
            string _value = cur_item.name;
            // A selected toggle with any other name leaves the id unchanged, but the list is still
            // rebuilt.
            if (_value == "ToggleB")
            {
                slect_toplist_id = 102;
            }
            else if (_value == "ToggleA")
            {
                slect_toplist_id = 52;
            }
            updateview();
        }
    }
}
