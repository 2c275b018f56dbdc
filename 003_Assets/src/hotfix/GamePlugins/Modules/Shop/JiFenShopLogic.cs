/*
 * A points shop screen for the KUANGLAN parent shop type. On init it requests item info if the
 * cached data has passed its update time, caches the list and subscribes to shop updates.
 * updateview runs on show and on each matching update while visible. It sets the labels, fills the
 * list with child type 14 items and installs a countdown text driven by the operation activity
 * stored in m_opeinfo. It also shows the role's remaining rotary_jifen_left count. A click on an
 * item's buy element buys it with 0 as the second argument.
 */
using UnityEngine;
using mygui2;
using entity;
using UnityEngine.UI;
using System.Collections.Generic;

public class JiFenShopLogic : UILogic
{
    private List m_shoplist;
    private OpeActivityItem m_opeinfo;

    private void updatedata(int type)
    {
        if (!Visible)
            return;
        if (type != (int)ShopDefs.SHOP_PARENT_TYPE_KUANGLAN)
            return;
        updateview();
    }
	protected override void OnInit()
	{
        var info = PluginMM.shop.model.ShopDic[(int)ShopDefs.SHOP_PARENT_TYPE_KUANGLAN];
        bool isexpired = (TimeUtils.GetServerTimeMs() / 1000) > info.updatetime;
        if (isexpired)
        {
            PluginMM.shop.model.SendGetIteminfo((int)ShopDefs.SHOP_PARENT_TYPE_KUANGLAN);
        }
        m_shoplist = FindChild("Scrollcontainer", false).GetComponent<List>();
        // Paired with the removal in OnTerm so a terminated panel no longer receives updates.
        PluginMM.shop.model.OnShopUpdate += updatedata;

	}

	protected override void OnTerm()
	{
        PluginMM.shop.model.OnShopUpdate -= updatedata;
	}

	protected override void OnShow()
	{
        updateview();
	}

    void updateitem(GameObject item, ShopEquip iteminfo)
    {
        ShopUtils.updateShopItem(item, iteminfo, (int)ShopDefs.SHOP_PARENT_TYPE_KUANGLAN);
    }

    void updateview()
    {
        if (Visible)
        {
            GameObject itemRoot = FindChild("grid_board/grid_items/grid_item_only");
            // Stored in a field because updateChargeActTime reads it later; it may be null, which
            // blanks the countdown.
            m_opeinfo = PluginMM.ope_act_comm.GetOpeActItemBySortId(2, 68);
            itemRoot.FindChild("ShopOpenViewItem/img_green_head/text_info").SetText(Lang.GetString("JIFEN_SHOP_TEXT"));
            itemRoot.FindChild("txt_name_only").SetText(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(370063)));
            var shopitems = ShopUtils.GetShowShopItems(14);

            // Child type 14 is used both to fetch the items and as the list's type argument.
            m_shoplist.UpdateItems(shopitems, updateitem, 14);
            // Installs updateChargeActTime as the text callback, with 0.5f passed as its last
            // argument.
            FindChild("grid_board/grid_items/grid_item_only/RectMask2D").GetComponent<Text>().SetDynText(updateChargeActTime, null, 0.5f);
            // Concatenating with an empty string turns the count into text.
            FindChild("changecount").SetText("" + PluginMM.role.model.role.rotary_jifen_left);
        }
    }
    string updateChargeActTime(Text text, object data)
    {
        int leftsec = 0;
        if (m_opeinfo != null)
        {
            // Remaining seconds are the end time minus current server seconds: an end of 5000 at
            // 4700 gives 300 for the formatter.
            leftsec = m_opeinfo.c__etime_sec - (int)(TimeUtils.GetServerTimeMs() / 1000);
            return TimeUtils.Format_Time_By_Seconds(leftsec, true);
        }
        return "";
    }

    protected override void OnClick(string id)
    {
        if (id != "img_bg_xianshilibao002")
        {
            return;
        }
        ShopEquip info = _cur_sender.GetData() as ShopEquip;
        ShopUtils.BuyShopItem(info, 0); 

    }

}
