/*
 * Shows one step of a daily event: when the panel opens, it looks up the step's event row by
 * event_id and fills in the picture, title and description, and lists the step's rewards. The
 * caller must assign stepinfo before showing the panel, because OnShow reads it straight away. The
 * confirm button closes the panel.
 */
using entity;
using mygui2;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class DMXTipPanel : MyPanel2
{
    public PackDailyTask.M2C_DMX_NEXT_STEP stepinfo;
    private List m_rewardList;
    protected override void OnInit()
    {
        m_rewardList = FindChild("new_dmx/dmx_reward/@List").GetComponent<List>();
    }
    protected override void OnShow()
    {
        updateview();
    }
    string getrewardStr()
    {
        string str;
        // A rate of exactly 0.5 or 2 adds a localized suffix to the description. Any other rate,
        // such as 1, adds nothing.
        if (stepinfo.reward_rate == 0.5)
        {
            str = Lang.GetString("dmx_rate_half");

        }
        else if (stepinfo.reward_rate == 2)
        {
            str = Lang.GetString("dmx_rate_double");

        }
        else
        {
            str = "";
        }
        return str;
    }

    private void updateview()
    { 
        DamaoxianBase dmx = DB.DamaoxianBaseMap[stepinfo.event_id];
        GameObject icon = FindChild("new_dmx/dmx_icon/Image");
        icon.SetSprite("UI/pack_daily/dmx/" + dmx.pic);
        FindChild("new_dmx/@Text").SetText(dmx.title);
        FindChild("new_dmx/dmx_reward/@desc").SetText(dmx.desc + getrewardStr());
        m_rewardList.gameObject.SetActive(true);
        // Clears the items from an earlier showing so that opening the panel again does not
        // duplicate them.
        m_rewardList.RemoveAllItems();
        var iter = stepinfo.reward.GetEnumerator();
        int equip_id;
        int number;
        GameObject item = null;
        bool is_empty = true;
        while (iter.MoveNext())
        {
            // Each reward entry maps an equipment id to a count, and both are cast to int.
            DictionaryEntry entry = (DictionaryEntry)iter.Current;
            equip_id = (int)entry.Key;
            number = (int)entry.Value;
            item = m_rewardList.AddItem();
            equip_ext.SetEquipItemUI(item, equip_id, number);
            is_empty = false;
        }
        // The event picture is shown only when the reward list is empty.
        icon.SetActive(is_empty);
    }
    protected override void OnClick(string id)
    {
        if (id == "new_dmx/dmx_confirmBtn")
        { 
            Hide();
        }
    }
    
}
