/*
 * Shows a list of backpack items that can serve as material for the next refining level, and
 * reports which one the player picks. OnShow calls UpdateUI, which scans the package dictionary
 * for stacked items whose id is among the level's required ids. It copies each match into a new
 * EquipItem and passes the list to the item list, with SetEquipItemData filling each row. Each row
 * keeps its EquipItem, so the btn_Up handler can read the selected row back and raise
 * OnSelCailiaoEvent before the panel hides.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using entity;
using mygui2;
class BWJinglianCLSelPanel : MyPanel2
{
    public int now_sel_cailiao_cheid;

    /// <summary>
    /// Set this before showing; while it is null, UpdateUI builds an empty list.
    /// </summary>
    public EquipJinglianBase next_jinglian_base;  //下一级精炼，可以为null
    public event Action<EquipItem> OnSelCailiaoEvent;

    protected override void OnInit()
    {
       
    }
    protected override void OnShow()
    {
        UpdateUI();
    }
    protected override void OnHide()
    {

    }
    protected override void OnClick(string id)
    {

        if (id == "btn_Up")
        {
            // GetFirstSelected can return null when no row is chosen; the event is then skipped,
            // but the panel still hides.
            var toggle = FindChild<ToggleGroup>("BWJinglianCLSelPanel_ItemList", false, true).GetFirstSelected();
            if (toggle != null)
            {
                var item = mygui_ext.GetData(toggle) as EquipItem;
                if (OnSelCailiaoEvent != null)
                {
                    OnSelCailiaoEvent(item);
                }
            }
            PlayHide();
        }

    }

    void UpdateUI()
    {
        // Rows are rebuilt only for a visible panel.
        if (!Visible)
            return;

        //计算列表
        var list = new List<EquipItem>();
        if (next_jinglian_base != null)
        {
            var cladd_ids = new List<int>();
            // Both the main required id and any other required ids are accepted; their order here
            // does not matter, since the list is only checked with Contains.
            cladd_ids.Add(next_jinglian_base.need_equip_id);

            if (next_jinglian_base.need_other_equip_ids != null && next_jinglian_base.need_other_equip_ids.Length > 0)
            {
                cladd_ids.InsertRange(0,next_jinglian_base.need_other_equip_ids);
            }

            var package_dic = PluginMM.packageControl.model.packageDic;
            foreach (var m in package_dic.Keys)
            {
                var x = package_dic[m];
                // For example, if the required ids are 1001 and 2002, an entry with equip_id 2002
                // and stack_num 3 is listed, while an entry with id 1001 and stack 0 is skipped.
                if (x.equip_id <= 0)
                    continue;

                if (x.stack_num <= 0)
                    continue;

                if (!cladd_ids.Contains(x.equip_id))
                    continue;

                var item = new EquipItem();
                item.equip_id = x.equip_id;
                item.ch_equip_id = x.ch_equip_id;
                item.stack_num = x.stack_num;
                list.Add(item);
            }
        }

        FindChild<List>("BWJinglianCLSelPanel_ItemList", false, true).UpdateItems(list, SetEquipItemData, 0);


    }

    void SetEquipItemData(GameObject equip_item, EquipItem item_data)
    {
        var equip_id = 0;
        var stack_num = 0;
        EquipBase equip_base;

        // This stored row data is what OnClick reads back through GetData.
        mygui_ext.SetData(equip_item, item_data);

        equip_id = item_data.equip_id;
        stack_num = item_data.stack_num;


       
        {
            // If the base is null, the row gets a fallback title and an error is logged, and
            // quality colouring is skipped below.
            equip_base = DB.EquipBaseMap[equip_id];
            var title = "";
            var description = "";

            if (equip_base != null)
            {
                title = equip_base.title;

                description = equip_base.intro;
            }
            else
            {
                title = Lang.GetString("equip_unknown");
                Log.LogError("ERROR BWJinglianCLSelPanel equip_id:{0}", equip_id);
            }
          


            {
                var go_icon = mygui_ext.FindChild(equip_item, "BWJLXQPanel_Btn_Equip2_icon", false, true);
                equip_ext.SetEquipBoxNoTips(go_icon, equip_id, stack_num, 0, 2, true);

                var ei = PluginMM.equipControl.model.GetEquipInfo(item_data.ch_equip_id, item_data.equip_id, 0);

                mygui_ext.SetTips(go_icon, ei);

                mygui_ext.SetText(mygui_ext.FindChild(equip_item, "BWJLXQPanel_Btn_Equip2_Text", false, true), title);
                var go_title = mygui_ext.FindChild<Text>(equip_item, "BWJLXQPanel_Btn_Equip2_Text", false, true);
                if (equip_base != null)
                    equip_ext.SetEquipTitleByQuality(go_title, equip_base.quality);

                mygui_ext.SetText(mygui_ext.FindChild(equip_item, "BWJLXQPanel_Btn_Equip2_description", false, true), description);

            }



        }



    }
}
