using UnityEngine;
using mygui2;
using entity;
using UnityEngine.UI;
using System.Collections.Generic;

public class HonorShopLogic : UILogic
{
    public static int SelectShopType = 2;
    private List m_menulist;
    private List m_shopitemList;
    private ToggleGroup m_menugroup;

    private void updatedata(int type)
    {
        if (!Visible)
            return;
        if (type != (int)ShopType.scene)
            return;
        updateItems();
    }
    protected override void OnInit()
    {
        m_menugroup = FindChild($"grid_board/ScrollList/toggle_menu", false).GetComponent<ToggleGroup>();
        m_menulist = FindChild($"grid_board/ScrollList/toggle_menu", false).GetComponent<List>();
        m_shopitemList = FindChild("grid_board/ScrollList/grid_item", false).GetComponent<List>();

        var info = PluginMM.shop.model.ShopDic[(int)ShopType.scene];
        bool isexpired = (TimeUtils.GetServerTimeMs() / 1000) > info.updatetime;
        if (isexpired)
        {
            PluginMM.shop.model.SendGetIteminfo((int)ShopType.scene);
        }
    }

    protected override void OnShow()
    {
        ShopUtils.updateShopMenu(m_menulist, (int)ShopType.scene);
        updateItems();  
        m_menulist.gameObject.GetComponent<ToggleGroup>().SelectItemById("MenuShopItem_" + SelectShopType);
    }

    void updateShopItem(GameObject item, ShopEquip iteminfo)
    {
        ShopUtils.updateShopItem(item, iteminfo, (int)ShopType.scene);
    }

    private void updateItems()
    {
        if (Visible)
        {
            List<ShopEquip> showitemsList = ShopUtils.GetShowShopItems(SelectShopType);
            showitemsList.Sort(ShopUtils.sortitem);
            m_shopitemList.UpdateItems(showitemsList, updateShopItem, (int)SelectShopType);
        }
    }

    protected override void OnClick(string id)
    {
        if (id != "returnbutton")
        {
            return;
        }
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
            SelectShopType = data.id;
            updateItems();
            }
    }
}
