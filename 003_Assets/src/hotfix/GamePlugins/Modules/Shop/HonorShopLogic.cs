/*
 * A honour shop screen that shows a menu of child shop types and a list of items for the chosen
 * type. On init it caches the menu toggle group and both lists, subscribes to shop updates, and
 * asks the model for fresh item info if the cached honour data has passed its update time. OnShow
 * builds the menu, fills the item list and selects the matching toggle. A menu change switches
 * SelectShopType and refills the list, and a click on an item's buy element sends that item to
 * ShopUtils.BuyShopItem.
 */
using UnityEngine;
using mygui2;
using entity;
using UnityEngine.UI;
using System.Collections.Generic;

public class HonorShopLogic : UILogic
{
    /// <summary>
    /// Static, so every instance shares the chosen child type and it survives closing the panel;
    /// OnShow selects the toggle "menu_item" plus this value, for example "menu_item2".
    /// </summary>
    public static int SelectShopType = 2;
    private List m_menulist;
    private List m_shopitemList;
    private ToggleGroup m_menugroup;

    /// <summary>
    /// Reacts only while visible and only to honour updates, so updates for other shop types never
    /// refill this list.
    /// </summary>
    private void updatedata(int type)
    {
        if (!Visible)
            return;
        if (type != (int)ShopDefs.SHOP_PARENT_TYPE_HONOUR)
            return;
        updateItems();
    }
    protected override void OnInit()
    {
        m_menugroup = FindChild($"grid_board/ScrollList/toggle_menu", false).GetComponent<ToggleGroup>();
        m_menulist = FindChild($"grid_board/ScrollList/toggle_menu", false).GetComponent<List>();
        m_shopitemList = FindChild("grid_board/ScrollList/grid_item", false).GetComponent<List>();
        // Removed in OnTerm; without that the model would keep calling a terminated panel.
        PluginMM.shop.model.OnShopUpdate += updatedata;

        var info = PluginMM.shop.model.ShopDic[(int)ShopDefs.SHOP_PARENT_TYPE_HONOUR];
        // Milliseconds divided by 1000 gives seconds for the comparison: 1000500 ms becomes 1000,
        // which counts as expired when updatetime is 999.
        bool isexpired = (TimeUtils.GetServerTimeMs() / 1000) > info.updatetime;
        if (isexpired)
        {
            PluginMM.shop.model.SendGetIteminfo((int)ShopDefs.SHOP_PARENT_TYPE_HONOUR);
        }
    }

    protected override void OnTerm()
    {
        PluginMM.shop.model.OnShopUpdate -= updatedata;
    }

    protected override void OnShow()
    {
        ShopUtils.updateShopMenu(m_menulist, (int)ShopDefs.SHOP_PARENT_TYPE_HONOUR);
        updateItems();  
        m_menulist.gameObject.GetComponent<ToggleGroup>().SelectItemById("menu_item" + SelectShopType);
    }

    void updateShopItem(GameObject item, ShopEquip iteminfo)
    {
        ShopUtils.updateShopItem(item, iteminfo, (int)ShopDefs.SHOP_PARENT_TYPE_HONOUR);
    }

    private void updateItems()
    {
        if (Visible)
        {
            List<ShopEquip> showitemsList = ShopUtils.GetShowShopItems(SelectShopType);
            // Sorted in place before binding, so rows appear in ShopUtils.sortitem order.
            showitemsList.Sort(ShopUtils.sortitem);
            m_shopitemList.UpdateItems(showitemsList, updateShopItem, (int)SelectShopType);
        }
    }

    protected override void OnClick(string id)
    {
        if (id != "img_bg_xianshilibao002")
        {
            return;
        }
        // _cur_sender is the clicked element; its data is the ShopEquip bound to that row by
        // updateShopItem.
        ShopEquip  info = _cur_sender.GetData() as ShopEquip;
        ShopUtils.BuyShopItem(info, 21010038); 

    }

    protected override void OnChange(string id)
    {
        if (id == "menu")
        {
            ToggleGroup importGroup = _cur_sender.GetComponent<ToggleGroup>();
            var toggle = importGroup.GetSelectedItem();
            ShopChildType data = toggle.GetData() as ShopChildType;
            // The selected toggle's ShopChildType id becomes the shared type, then the list is
            // rebuilt for it.
            SelectShopType = data.id;
            updateItems();
            }
    }
}
