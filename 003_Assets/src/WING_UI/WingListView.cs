/*
 * Lists wing items from itemlist. Each row gets an icon, a title coloured by quality, and a value
 * line whose wording depends on ViewType. OnShow clears the list, sets the count label for the
 * mode, and hides the list when itemlist is empty. Each row and its ConsumeButton carry their
 * ChItemPackage, so OnClick reads it back from the clicked button. In merge mode the click opens
 * the wing panel; in wear mode it sends a wear request. Both then hide the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using entity;
using mygui2;
using UnityEngine.UI;

public partial class WingListView : MyPanel2
{
    //面板组件
    List m_listitem;

    /// <summary>
    /// OnShow, updateitem and OnClick all read this, so set it before showing the panel.
    /// </summary>
    public WingListViewType ViewType = WingListViewType.WearViewType;

    //物品列表
    public List<ChItemPackage> itemlist = new List<ChItemPackage>();

    protected override void OnInit()
    {
        //初始化列表组件
        m_listitem = FindChild("ItemList").GetComponent<List>();
    }

    void updateitem(GameObject item, ChItemPackage iteminfo)
    {
        int id = iteminfo.equip_id;
        EquipBase equip = DB.EquipBaseMap[id];

        //设置图标
        equip_ext.SetEquipBoxUI(mygui_ext.FindChild(item, "PropsBox"), id, iteminfo.stack_num, 0, et_size.Equip_Small, true);

        //装备名称
        mygui_ext.SetText(mygui_ext.FindChild<Text>(item, "Title"), equip.title);

        //设置品质颜色
        (mygui_ext.FindChild<Text>(item, "Title").color) = PackageUtils.GetColorByQuality(equip.quality);

        if (ViewType == WingListViewType.MergeViewType)
        {
            // In merge mode, equip_sort_id 2102 shows function_value1; other wings show base_exp,
            // plus a time string when wing_useful_time is nonzero.
            bool isgoddwing = equip.equip_sort_id == 2102;
            if (isgoddwing)
            {
                mygui_ext.SetText(mygui_ext.FindChild(item, "ValueText"), Lang.GetString("WING_UI_21", equip.function_value1));
            }
            else if (equip.wing_useful_time == 0)
            {
                //永久翅膀
                mygui_ext.SetText(mygui_ext.FindChild(item, "ValueText"), Lang.GetString("WING_UI_21", equip.base_exp));
            }
            else
            {
                //临时翅膀
                mygui_ext.SetText(mygui_ext.FindChild(item, "ValueText"), Lang.GetString("WING_UI_14", equip.base_exp, PackageUtils.GetTimeString(equip.wing_useful_time * 60), false));
            }
        }
        else
        {
            // Fight capacity comes from the equip model, looked up by both ch_equip_id and
            // equip_id.
            ChEquip p = PluginMM.equipControl.model.GetEquipInfo(iteminfo.ch_equip_id, iteminfo.equip_id);
            // Here a negative wing_useful_time counts as permanent, while merge mode tests == 0.
            // The time string gets the value times 60, so 30 becomes 1800.
            if (equip.wing_useful_time <= 0)
            {
                //永久翅膀
                mygui_ext.SetText(mygui_ext.FindChild(item, "ValueText"), Lang.GetString("WING_UI_01", p.fight_capacity));
            }
            else
            {
                //临时翅膀
                mygui_ext.SetText(mygui_ext.FindChild(item, "ValueText"), Lang.GetString("WING_UI_10", p.fight_capacity, PackageUtils.GetTimeString(equip.wing_useful_time * 60), false));
            }
        }

        //按钮
        mygui_ext.SetText(mygui_ext.FindChild(item, "ConsumeButton"), Lang.GetString("WING_UI_28"));
        // The button gets the same package as its row, so OnClick can recover it from _cur_sender.
        mygui_ext.SetData(mygui_ext.FindChild(item, "ConsumeButton"), iteminfo);

        mygui_ext.SetData(item, iteminfo);
    }

    protected override void OnShow()
    {
        // Clearing first stops rows from an earlier show from lingering.
        m_listitem.RemoveAllItems();

        if (ViewType != WingListViewType.MergeViewType)
        {
            mygui_ext.SetText(FindChild("CountLabel"), Lang.GetString("WING_UI_29"));
        }
        else
        {
            mygui_ext.SetText(FindChild("CountLabel"), Lang.GetString("WING_UI_22"));
        }

        if (itemlist.Count != 0)
        {
            FindChild("ItemList").SetActive(true);
            //不需要这个按钮
            FindChild("OperationButton").SetActive(false);
            m_listitem.UpdateItems(itemlist, updateitem);
        }
        else
        {
            FindChild("ItemList").SetActive(false);
            //不需要这个按钮
            FindChild("OperationButton").SetActive(false);
        }
    }

    protected override void OnClick(string id)
    {
        if (id == "ConsumeButton")
        {
            ChItemPackage itemInfo = mygui_ext.GetData(_cur_sender) as ChItemPackage;

            if (ViewType == WingListViewType.MergeViewType)
            {
                PluginMM.role.ShowWingPanel(itemInfo);
            }
            else if (ViewType == WingListViewType.WearViewType)
            {
                PluginMM.wing.model.WearWingReq(itemInfo.ch_equip_id);
            }

            // The panel hides after every ConsumeButton click, even when ViewType matches neither
            // branch.
            Hide();
        }
    }
}
