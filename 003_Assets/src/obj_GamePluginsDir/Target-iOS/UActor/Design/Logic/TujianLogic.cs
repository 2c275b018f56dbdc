/*
 * A UI logic class that lists TujianInfo entries from the shared tujian model, filtered by the
 * menu toggle: GOD_MENU shows sort_id 1 entries and any other selection shows sort_id 2. OnChange
 * stores the toggle's id in m_selectitem and calls updateview, which rebuilds the list, sets red
 * dots on the menu, tab and guide panel, sorts with sortitem and fills each row through
 * updateItem. OnInit must run before updateview, which relies on m_itemlist. A click on an item's
 * icon reads back the TujianInfo that updateItem attached with SetData.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TujianLogic : mygui2.UILogic
{
    public const string GOD_MENU = "menu_god";
    public const string DRAGON_MENU = "menu_dragon";

    public string m_selectitem;

    TujianModel m_model = PluginMM.tujian.model;

    UnityEngine.UI.List m_itemlist;

    protected override void OnInit()
    {
        m_itemlist = FindChild("icons/list_panel/item_list_panel/list_view", false, true).GetComponent<UnityEngine.UI.List>();
    }

    protected override void OnInitComp(string id)
    {
        if (id == "menu_panel") 
        {
            SetFuncOpen("icons/menu_panel/menu_dragon", 323);
            ((object)_cur_sender as UnityEngine.UI.ToggleGroup).SelectItemById(m_selectitem);
        }
    }
    
    protected override void OnShow()
    {
        // The guide panel is shown only when the model has at least one jiban entry.
        FindChild("guide_panel", false, true).SetActive(m_model.jibanDic.Count>0);
        updateview();

    }
    
    /// <summary>
    /// Entries with level above 0 or can_active sort first. After that, a's sort_id picks the keys:
    /// quality or cond_1 descending, then level descending, then id ascending. Example: quality 5
    /// against 3 gives 3 - 5 = -2, so the quality-5 entry comes first.
    /// </summary>
    int sortitem(TujianInfo a, TujianInfo b)
    {
        int result = 0;
        bool aHave = a.level > 0 || a.can_active;
        bool bHave = b.level > 0 || b.can_active;
        if (aHave && !bHave)
        {
            result = -1;
        }
        else if (!aHave && bHave)
        {
            result = 1;
        }
        else if (a.baseinfo.sort_id != 2)
        {
            if (a.baseinfo.quality != b.baseinfo.quality)
            {
                result = b.baseinfo.quality - a.baseinfo.quality;
            }
            else if (a.level != b.level)
            {
                result = b.level - a.level;
            }
            else
            {
                result = a.tujian_id - b.tujian_id;
            }
        }
        else
        {
            if (a.baseinfo.cond_1 != b.baseinfo.cond_1)//需求玩家等级
            {
                result = b.baseinfo.cond_1 - a.baseinfo.cond_1;
            }
            else if (a.level != b.level)
            {
                result = b.level - a.level;
            }
            else
            {
                result = a.tujian_id - b.tujian_id;
            }
        }
        return result;
    }

    void updateview()
    {
        // A hidden panel is not rebuilt; OnShow calls this again when it appears.
        if (!Visible)
        {
            return;
        }
        // Clears the old rows so switching menus does not stack entries.
        m_itemlist.RemoveAllItems(false);

        List<TujianInfo> list = new List<TujianInfo>();
        bool haveParend = false;
        bool haveUnion = false;
        bool isunionopen = PluginMM.func_open.IsFuncOpen(323);
        foreach (KeyValuePair<int, TujianInfo> item in m_model.tujianDic)
        {
            TujianInfo info = item.Value;
            // Flags are checked over every entry, so the red dots also cover the menu that is not
            // selected.
            if (m_selectitem == GOD_MENU)
            {
                if (info.baseinfo.sort_id == 1)
                {
                    list.Add(info);
                }
            }
            else
            {
                if (info.baseinfo.sort_id == 2)
                {
                    list.Add(info);
                }
            }

            if (!haveParend && info.baseinfo.sort_id == 1 && m_model.HaveRedFlag(info))
            {
                haveParend = true;
            }
            // The tab's red dot also needs function 323 open, the same id used by SetFuncOpen for
            // the dragon menu.
            if (!haveUnion && info.baseinfo.sort_id == 2 && m_model.HaveRedFlag(info) && isunionopen)
            {
                haveUnion = true;
            }
        }

        if (haveParend)
        {
            AddFlag("menu_panel/menu_dragon/red_panels", mygui2.FlagType.RedDot, null, false);
        }
        else
        {
            RemoveFlag("menu_panel/menu_dragon/red_panels");
        }

        if (haveUnion)
        {
            AddFlag("tab/item_tab_panel_active/red_panels", mygui2.FlagType.RedDot, null, false);
        }
        else
        {
            RemoveFlag("tab/item_tab_panel_active/red_panels");
        }

        bool haveJiban = false;
        foreach (KeyValuePair<int, JibanInfo> item in m_model.jibanDic)
        {
            // The loop stops at the first entry with can_up, so entries after it are not refreshed
            // on this pass.
            m_model.UpdateOneActiveJibanFlag(item.Value);
            if (item.Value.can_up)
            {
                haveJiban = true;
                break;
            }
        }

        if (haveJiban)
        {
            AddFlag("guide_panel/red_panels", mygui2.FlagType.RedDot, null, false);
        }
        else
        {
            RemoveFlag("guide_panel/red_panels");
        }

        list.Sort(sortitem);
        m_itemlist.UpdateItems(list, updateItem, 0);
        
    }
    /// <summary>
    ///更新图鉴信息项主入口
    /// </summary>
    /// <param name="go"></param>
    /// <param name="info"></param>
    void updateItem(GameObject go, TujianInfo info)
    {
        // The row name holds the id, so each item's flag key is unique per entry.
        go.name = "tuji_"+info.tujian_id;
        GameObject icon = mygui_ext.FindChild(go, "Icon", false, true);
        mygui_ext.SetData(icon, info);
        TujianUtils.UpdateTujianItem(icon, info,true);
        if (m_model.HaveRedFlag(info))
        {
            AddFlag("tujian_item_view" + go.name, mygui2.FlagType.RedDot, null, false);
        }
        else
        {
            RemoveFlag("tujian_item_view" + go.name);
        }
    }

    protected override void OnChange(string id)
    {
        if (id == "menu_panel")
        {
            m_selectitem = ((object)_cur_sender as UnityEngine.UI.ToggleGroup).GetSelectedItemId();
            updateview();
        }
    }

    protected override void OnClick(string id)
    {
        if (id == "guide_panel")
        {
            PluginMM.tujian.ShowJibanPanel();
        }
        else if (id == "Icon" )
        {
            PluginMM.tujian.ShowTipPanel(mygui_ext.GetData(_cur_sender)as TujianInfo);
        }
    }
}
