/*
 * Runs the panel for shop type 1. On init it refetches item info once the cached update time has
 * passed, caches the item list and subscribes to shop updates, which OnTerm removes. It redraws on
 * show and on type-1 updates while visible, binding each item through ShopUtils.updateShopItem. A
 * click on the item background buys the item attached to that control, and the help button opens
 * the shop help text.
 */
using System;
using System.Collections.Generic;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class GangShopLogic : UILogic
{
        private List m_shoplist;

        /// <summary>
        /// Ignores updates for other shop types and any update received while the panel is hidden.
        /// </summary>
        private void updatedata(int type)
        {
            if (Visible && (type == 1))
            {
                updateview();
            }
        }

        protected override void OnInit()
        {
            ShopDicInfo shopInfo = PluginMM.shop.model.ShopDic[1];
            // The millisecond server time is turned into seconds before comparing it with the
            // cached updatetime.
            if ((TimeUtils.GetServerTimeMs() / 1000L) > shopInfo.updatetime)
            {
                PluginMM.shop.model.SendGetIteminfo(1);
            }
            m_shoplist = FindChild("ItemList", false, true).GetComponent<List>();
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

        private void updateitem(GameObject item, ShopEquip iteminfo)
        {
            ShopUtils.updateShopItem(item, iteminfo, 1);
        }

        private void updateview()
        {
            if (!Visible)
            {
                return;
            }
            List<ShopEquip> showShopItems = ShopUtils.GetShowShopItems(1);
            // Unlike the sub-typed shops, the items are shown in the order ShopUtils returns them,
            // with no sort.
            m_shoplist.UpdateItems<ShopEquip>(showShopItems, new Action<GameObject, ShopEquip>(this.updateitem), 1);
        }

        protected override void OnClick(string id)
        {
            if (id == "img_bg_xianshilibao002")
            {
                // The clicked background carries its row's ShopEquip as attached data.
                ShopEquip iteminfo = mygui_ext.GetData(_cur_sender) as ShopEquip;
                ShopUtils.BuyShopItem(iteminfo, 21010011);
            }
            else if (id == "btn_help")
            {
                CommonHelpPanel.ShowHelp(Lang.GetString("shop_help"), TextAnchor.UpperLeft);
            }
        }
}
