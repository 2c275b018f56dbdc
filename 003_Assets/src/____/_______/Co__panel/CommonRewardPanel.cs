/*
 * Shows a reward dialog with a title, a tip, a grid of equipment items and one action button. The
 * static helpers close any open panel named "CommonRewardPanel", create a new instance, fill its
 * public fields and call Show. OnShow then reads those fields to set the texts and rebuild the
 * item grid. HashToEquipitem turns an id-to-count Hashtable into the EquipItem list the helpers
 * take. Clicking "btn" runs the optional callback and then hides the panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class CommonRewardPanel : MyPanel2
{
    /// <summary>
    /// Must be set before Show, since OnShow loops over it and looks up each equip_id in
    /// DB.EquipBaseMap.
    /// </summary>
    public List<EquipItem> Itemlist;
    public Action callback;
    public string tip;
    public bool canGetFlag;
    public string buttonString;
    /// <summary>
    /// Cached from the "ItemList" child in OnInit and refilled on every OnShow.
    /// </summary>
    private List m_moreList;
    public bool showCloseBtn;
    public string titletext;
    protected override void OnInit()
    {
        m_moreList = FindChild("ItemList", false, true).GetComponent<List>();
    }

    protected override void OnShow()
    {
        mygui_ext.SetText(FindChild("tip_txt"), tip);
        mygui_ext.SetText(FindChild("btn/btn_txt"), buttonString);
        FindChild("btn").GetComponent<Button>().interactable = canGetFlag;

        // Only an empty string falls back to the localized default title; a null titletext is not
        // equal to "" and is passed to SetText as it is.
        if (titletext != "")
            mygui_ext.SetText(FindChild("Title_txt"), titletext);
        else
            mygui_ext.SetText(FindChild("Title_txt"), Lang.GetString("it_s_reward_to_u"));

        // Clears the entries from any earlier show so that items are not added twice.
        m_moreList.RemoveAllItems(false);
        for (var i = 0; i < Itemlist.Count; i++)
        {
            var go_item = m_moreList.AddItem();
            var tempEquip = DB.EquipBaseMap[Itemlist[i].equip_id];
            go_item.SetData(tempEquip);
            equip_ext.SetEquipItemUI(go_item, Itemlist[i].equip_id, Itemlist[i].stack_num);
        }

        // ShowSimplePanel never sets showCloseBtn, so its panels keep the default false and hide
        // the close button.
        FindChild("CloseButton").SetActive(showCloseBtn);
    }

    protected override void OnClick(string id)
    {
        // Only "btn" is handled here; any other id is ignored.
        if (id == "btn")
        {
            if (callback != null)
            {
                callback();
            }
            Hide();
        }
    }


    /// <summary>
    ///     展示一个简单的物品奖励panel
    /// </summary>
    public static void ShowSimplePanel(string titeltext, List<EquipItem> itemlist, Action callback = null, bool cangetFlag = true, string tip ="", PanelDepth depth = PanelDepth.MESSAGE)
    {
        UIManager.HidePanel("CommonRewardPanel");
        var panel = new CommonRewardPanel();
        panel.callback = callback;
        panel.Itemlist = itemlist;
        panel.depth = (int)depth;
        panel.titletext = titeltext;
        panel.tip = tip;
        panel.canGetFlag = cangetFlag;
        // The label is "it_s_Confirm" when there is a callback or the button is disabled.
        // Otherwise it is "kWord_Out_Get". For example, a null callback with cangetFlag true gives
        // the get label.
        if (callback!=null || !cangetFlag)
            panel.buttonString = Lang.GetString("it_s_Confirm");
        else
            panel.buttonString = Lang.GetString("kWord_Out_Get");
        panel.Show();
    }


    /// <summary>
    ///     展示一个复杂奖励Panel
    /// </summary>
    public static void ShowRewardPanel(string titeltext, List<EquipItem> itemlist, string tip = "", string buttonString = null, bool cangetFlag = true, Action callback = null, bool closebtnShow = true)
    {
        UIManager.HidePanel("CommonRewardPanel");
        var panel = new CommonRewardPanel();
        panel.callback = callback;
        panel.Itemlist = itemlist;
        panel.titletext = titeltext;
        // A null tip becomes "", and a null or empty buttonString becomes the localized confirm
        // text, so OnShow always receives strings.
        if (tip == null)
        {
            tip = "";
        }
        panel.tip = tip;
        if (buttonString == null || buttonString == "")
        {
            buttonString = Lang.GetString("it_s_Confirm");
        }
        panel.buttonString = buttonString;

        panel.canGetFlag = cangetFlag;

        panel.showCloseBtn = closebtnShow;

        panel.Show();
    }

    public static List<EquipItem> HashToEquipitem(Hashtable tables)
    {
        var equiplist = new List<EquipItem>();

        foreach (DictionaryEntry tableone in tables)
        {
            var tequipitem = new EquipItem();
            Log.LogInfo(tableone.Key + "=>" + tableone.Value);
            // Convert.ToInt32 throws if a key or value cannot be converted. The list order follows
            // the Hashtable enumeration order.
            tequipitem.equip_id = Convert.ToInt32(tableone.Key);
            tequipitem.stack_num = Convert.ToInt32(tableone.Value);
            equiplist.Add(tequipitem);
        }

        return equiplist;
    }
}
