/*
 * Runs the panel for shop 5. OnInit requests item info when the cached update time has passed,
 * requests city info, finds the menu and item lists, and subscribes to shop updates, which OnTerm
 * removes. Showing the panel, picking a menu entry, or an update event for shop 5 each redraws the
 * items for SelectShopType. Buy and help buttons are routed through OnClick.
 */
using System;
using System.Collections.Generic;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class DragonShopLogic : UILogic
{
        /// <summary>
        /// Static, so the chosen menu entry survives between openings of the panel; it starts at
        /// 11.
        /// </summary>
        public static int SelectShopType = 11;
        private List m_menulist;
        private List m_shoplist;

        /// <summary>
        /// Handler for OnShopUpdate; events for other shop types, or while hidden, are ignored.
        /// </summary>
        private void updatedata(int type)
        {
            if (Visible && (type == 5))
            {
                updateview();
            }
        }

        protected override void OnInit()
        {
            ShopDicInfo shopInfo = PluginMM.shop.model.ShopDic[5];
            // Server time is in milliseconds and is divided by 1000 to compare in seconds, e.g.
            // 90,500 ms becomes 90.
            if ((TimeUtils.GetServerTimeMs() / 1000L) > shopInfo.updatetime)
            {
                PluginMM.shop.model.SendGetIteminfo(5);
            }
            PluginMM.shop.model.SendGetCityinfo();
            m_menulist = FindChild("MenuList", false, true).GetComponent<List>();
            m_shoplist = FindChild("ItemList", false, true).GetComponent<List>();
            PluginMM.shop.model.OnShopUpdate += updatedata;
        }

        protected override void OnTerm()
        {
            PluginMM.shop.model.OnShopUpdate -= updatedata;
        }

        protected override void OnShow()
        {
            ShopUtils.updateShopMenu(m_menulist, 5);
            // Menu item ids are "menu_item" plus the type, e.g. 11 gives "menu_item11".
            m_menulist.gameObject.GetComponent<ToggleGroup>().SelectItemById("menu_item" + SelectShopType);
            updateview();
        }

        private void updateitem(GameObject item, ShopEquip iteminfo)
        {
            ShopUtils.updateShopItem(item, iteminfo, 5);
        }

        private void updateview()
        {
            if (!Visible)
            {
                return;
            }
            Log.LogInfo("update dragon shop", new object[0]);
            // Items are filtered by the selected type and then sorted before being bound to rows.
            List<ShopEquip> showShopItems = ShopUtils.GetShowShopItems(SelectShopType);
            showShopItems.Sort(new Comparison<ShopEquip>(ShopUtils.sortitem));
            m_shoplist.UpdateItems<ShopEquip>(showShopItems, new Action<GameObject, ShopEquip>(this.updateitem), SelectShopType);
        }

        protected override void OnChange(string id)
        {
            if (id != "menu")
            {
                return;
            }
            Toggle selected = _cur_sender.GetComponent<ToggleGroup>().GetSelectedItem();
            ShopChildType childType = mygui_ext.GetData(selected) as ShopChildType;
            SelectShopType = childType.id;
            updateview();
        }

        protected override void OnClick(string id)
        {
            if (id == "btn_buy")
            {
                // Each buy button carries the ShopEquip of its row as attached data.
                ShopEquip iteminfo = mygui_ext.GetData(_cur_sender) as ShopEquip;
                Log.LogInfo("buy shop item, shop type {0}", new object[] { iteminfo.shop_type });
                ShopUtils.BuyShopItem(iteminfo, 21010574);
            }
            else if (id == "btn_help")
            {
                CommonHelpPanel.ShowHelp(Lang.GetString("shop_help"), TextAnchor.UpperLeft);
            }
        }
}
