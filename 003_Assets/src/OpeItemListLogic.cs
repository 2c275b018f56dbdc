/*
 * Shows a scrollable list of reward rows for one activity menu entry and lets the player claim
 * them. OnInit finds the outer list and subscribes updateveiw to the model's OnOpeUpdate event,
 * and OnTerm removes that subscription. updateveiw looks up the detail rows for the entry, fills
 * each row through updateItem, and then scrolls to a row chosen by status. Clicking a row's button
 * sends a claim request for the detail stored on that button.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using mygui2;
using UnityEngine;
using UnityEngine.UI;
using entity;

public class OpeItemListLogic : UILogic
{
    public OpeActivityMenu opeinfo;
    /// <summary>
    /// Outer list whose rows are bound to OpeActiveDetail entries by updateItem.
    /// </summary>
    List m_rewardList;
    protected override  void OnInit()
    {  m_rewardList = FindChild(opeActivityConst.ope_item_list_comp, false, true).GetComponent<List>();      PluginMM.opeActivity.model.OnOpeUpdate += updateveiw; }
    protected override  void OnShow()
    {
        updateveiw();
    }
    protected override  void OnHide()
    {        }
    protected override  void OnTerm()
    { PluginMM.opeActivity.model.OnOpeUpdate -= updateveiw; }
    /// <summary>
    /// Called by UpdateItems for each row. The row's icon list is cleared before it is refilled, so
    /// repeated refreshes don't stack icons.
    /// </summary>
    void updateItem(GameObject item, OpeActiveDetail info)
    {
        mygui_ext.SetText(item.FindChild(opeActivityConst.ope_desc_comp, false, true), info.intro);
        List m_rewardItemList = item.FindChild(opeActivityConst.ope_list, false, true).GetComponent<List>();
        m_rewardItemList.RemoveAllItems(false);

        foreach (DictionaryEntry kv in info.rewards)
        {
            // Each rewards entry maps an equipment base id key to a count value, and both are
            // converted from boxed objects.
            int equipbaseid = System.Convert.ToInt32(kv.Key);
            int count = System.Convert.ToInt32(kv.Value);
            EquipBase equipBase = DB.EquipBaseMap[equipbaseid];
            GameObject equipitemobj = m_rewardItemList.AddItem();
            equip_ext.SetEquipBoxUI(equipitemobj, equipbaseid, count, 0, 2, true, false, true);
        }
        int status = PluginMM.opeActivity.model.GetOpeStatus(info.ope_active_type, info.id);
        GameObject button = item.FindChild(opeActivityConst.ope_reward_get_button, false, true);
        // The detail is attached to the button so OnClick can read it back from the sender.
        mygui_ext.SetData(button, info);
        // Status 1 shows a clickable button, 3 shows it disabled, and 2 hides it and shows the
        // have-get marker. Any other value leaves the row's button and marker as they were.
        if (status == 1)
        {
            button.SetActive(true);
            item.FindChild(opeActivityConst.ope_have_get_comp, false, true).SetActive(false);
            button.GetComponent<Button>().interactable = true;
        }
        else if (status == 3)
        {
            button.SetActive(true);
            item.FindChild(opeActivityConst.ope_have_get_comp, false, true).SetActive(false);
            button.GetComponent<Button>().interactable = false;
        }
        else if (status == 2)
        {
            button.SetActive(false);
            item.FindChild(opeActivityConst.ope_have_get_comp, false, true).SetActive(true);
        }
    }

    void updateveiw()
    {
        // Updates that arrive while hidden are ignored, and OnShow calls this again so the list
        // catches up.
        if (!Visible)
        {
            return;
        }
        int ope_base_id = PluginMM.opeActivity.model.getopeBaseid(opeinfo.id);
        List<OpeActiveDetail> rewardList = DB.OpeActiveDict[ope_base_id];

        m_rewardList.UpdateItems(rewardList, updateItem, ope_base_id);

        OpeActiveDetail avaliableReward = null;
        OpeActiveDetail nextReward = null;
        // Keeps the first row with status 3 and the first row with status 1, in list order.
        for (int i = 0; i < rewardList.Count; i++)
        {
            OpeActiveDetail item = rewardList[i];
	    int status = PluginMM.opeActivity.model.GetOpeStatus(item.ope_active_type, item.id);
            if (status == 3 && avaliableReward == null)
            {
                avaliableReward = item;
            }
            else if(status == 1 && nextReward==null)
            {
                nextReward = item;
            }
	  }
        // Scrolls to the first status-1 row if there is one, else the first status-3 row, else the
        // first row. An empty list would throw at rewardList[0].
        if (nextReward != null)
        {
            m_rewardList.MoveToItem(nextReward, true);
        }
	  else if (avaliableReward != null)
        {
            m_rewardList.MoveToItem(avaliableReward, true);
        }
	  else
	  {
            m_rewardList.MoveToItem(rewardList[0], true);
	  }
    }

    protected override void OnClick(string id)
    {
        if (id != opeActivityConst.ope_reward_get_button)
        {
            return;
        }
        OpeActiveDetail opedetail = _cur_sender.GetData() as OpeActiveDetail;
        PluginMM.opeActivity.model.SendGetlevelReward(opedetail.ope_active_type, opedetail.id);
    }
}
