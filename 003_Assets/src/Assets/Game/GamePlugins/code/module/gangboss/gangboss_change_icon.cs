/*
 * Shows a selectable list of gang badges from DB.GangBadgeList and reports the chosen badge's id
 * back to the caller. The caller sets selectid, viptype and change_callback before showing, since
 * OnShow rebuilds the list from them. On "ok", the data of the selected toggle is read back and
 * its id goes to change_callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GangChangeIconPanel : mygui2.MyPanel2
{

    public int selectid;
    public int viptype;
    public Action<int> change_callback;

    UnityEngine.UI.List m_iconlist;
    

    protected override void OnInit()
    {
       

        m_iconlist = base.FindChild("Image Icon/change_icon/scroll_view/list", false).GetComponent<UnityEngine.UI.List>();
    
    }

    protected override void OnShow()
    {
        updateview();

    }

    void updateitem(GameObject item,entity.GangBadge info)
    {
        // Only the badge whose id equals selectid gets the "xz" marker and an on toggle; every
        // other item is explicitly switched off.
        if (info.id == selectid)
        {
            mygui_ext.FindChild(item, "xz", false).SetActive(true);
            item.GetComponent<Toggle>().isOn = true;
        }
        else
        {
            mygui_ext.FindChild(item, "xz", false).SetActive(false);
            item.GetComponent<Toggle>().isOn = false;
        }



        mygui_ext.SetSprite(mygui_ext.FindChild(item, "hong", false), GangUtil.GetBadgeSpriteId(info.res_id));
        item.name = "item_" + info.id;
        // The BGmask overlay is shown on every item when viptype is 1, and hidden on all of them
        // otherwise.
        mygui_ext.FindChild(item, "BGmask", false).SetActive(viptype == 1);

        // Attaching the badge here is what lets OnClick recover it through GetSelectedItemData.
        mygui_ext.SetData(item, info);
    }
    void updateview()
    {
        m_iconlist.UpdateItems<entity.GangBadge>(DB.GangBadgeList, updateitem);
    }


    protected override void OnClick(string id)
    {

        entity.GangBadge info = null;

        if (id == "ok")
        {
            info = m_iconlist.gameObject.GetComponent<ToggleGroup>().GetSelectedItemData() as entity.GangBadge;
            // With no toggle selected, info stays null: the panel stays open and change_callback
            // is not called.
            if (info != null)
            {
                change_callback(info.id);
                base.Hide();
            }

        }

    }
}
