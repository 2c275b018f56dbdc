/*
 * Lists gift-pack items for the active shop (type 6). It fetches item info on init when the cached
 * update time has passed and asks for active shop info on every show. Each row shows the main item
 * with its count, the gift equipment, a large picture and a price for one unit. The static
 * select_itemid marks a gift equipment id whose row is highlighted with an effect and scrolled
 * into view; OnHide clears it, so a preselection lasts one showing. Buy buttons open the common
 * buy flow and show a tip on results 1 or 2.
 */
using System.Collections.Generic;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class ActiveShopLogic : UILogic
{
        /// <summary>
        /// Gift equipment id to highlight, where 0 means no preselection.
        /// </summary>
        public static int select_itemid = 0;
        private List m_itemlist;

        private void updatedata(int type)
        {
            if (Visible && (type == 6))
            {
                updateview();
            }
        }

        protected override void OnInit()
        {
            ShopDicInfo shopInfo = PluginMM.shop.model.ShopDic[6];
            if ((TimeUtils.GetServerTimeMs() / 1000L) > shopInfo.updatetime)
            {
                PluginMM.shop.model.SendGetIteminfo(6);
            }
            m_itemlist = FindChild("ItemList", false, true).GetComponent<List>();
            PluginMM.shop.model.OnShopUpdate += updatedata;
        }

        protected override void OnShow()
        {
            // The request is sent, then the cached data is drawn at once without waiting for a
            // reply.
            PluginMM.shop.model.SendGetActiveshopInfo();
            updateview();
        }

        private void updateview()
        {
            if (!Visible)
            {
                return;
            }
            List<ShopEquip> showShopItems = ShopUtils.GetShowShopItems(13);
            // Rows are rebuilt from scratch on every redraw rather than reused.
            m_itemlist.RemoveAllItems(false);
            ShopEquip selected = null;
            foreach (ShopEquip equip in showShopItems)
            {
                updateitem(m_itemlist.AddItem(), equip);
                // Keeps only the first row whose gift id matches, and skips the search entirely
                // when select_itemid is 0.
                if ((select_itemid != 0) && (select_itemid == equip.gift_equip_id) && (selected == null))
                {
                    selected = equip;
                }
            }
            if (selected != null)
            {
                // Scrolls the list to the preselected item.
                m_itemlist.MoveToItem(selected, true, false);
            }
        }

        private void updateitem(GameObject item, ShopEquip iteminfo)
        {
            int equip_id;
            EquipBase base2;
            EquipBase giftBase;
            base2 = DB.EquipBaseMap[iteminfo.equip_id];
            equip_id = iteminfo.gift_equip_id;
            giftBase = DB.EquipBaseMap[equip_id];
            GameObject go = mygui_ext.FindChild(item, "礼包按钮", false, true);
            mygui_ext.FindChild(go, "按钮/装备", false, true).SetRawImage(base2.pic_id.ToString());
            // Shows the count after the title when more than one unit is sold, e.g. a count of 3
            // gives the title followed by "x3".
            mygui_ext.FindChild(go, "Title", false, true).SetText((iteminfo.once_equip_num > 1) ? (base2.title + "x" + iteminfo.once_equip_num) : base2.title);
            GameObject giftGo = mygui_ext.FindChild(item, "装备", false, true);
            mygui_ext.FindChild(giftGo, "按钮/装备", false, true).SetRawImage(giftBase.pic_id.ToString());
            mygui_ext.FindChild(giftGo, "Title", false, true).SetText(giftBase.title);
            mygui_ext.FindChild(item, "按钮/装备", false, true).SetRawImage(iteminfo.big_pic);
            ChShopBuyCntObj itemShopinfoByid = PluginMM.shop.model.GetItemShopinfoByid(iteminfo.shop_type, iteminfo.id);
            // Price for a quantity of 1, worked out from the item and its buy-count record.
            int needMoney = ShopUtils.getNeedMoney(iteminfo, itemShopinfoByid, 1);
            mygui_ext.FindChild(item, "价格显示/价格字", false, true).SetText(Lang.boshi + needMoney);
            // Attaches the item to the row so OnClick can read it back from the clicked control.
            mygui_ext.SetData(item, iteminfo);
            // Clears any earlier effect before the highlight may be replayed, so only the matching
            // row shows it.
            base.ClearEffect(item.gameObject);
            if (select_itemid == equip_id)
            {
                base.PlayEffect("Vip01", item.gameObject, Vector2.zero, 0f, -5);
            }
        }

        protected override void OnHide()
        {
            select_itemid = 0;
        }

        protected override void OnTerm()
        {
            PluginMM.shop.model.OnShopUpdate -= updatedata;
        }

        protected override void OnClick(string id)
        {
            // Only controls whose ids start with "buy_" start a purchase; all other clicks are
            // ignored.
            if (!id.StartsWith("buy_"))
            {
                return;
            }
            ShopEquip iteminfo = mygui_ext.GetData(_cur_sender) as ShopEquip;
            // The buy-count record is looked up under shop type 6, the same type this panel
            // subscribes to.
            ChShopBuyCntObj itemShopinfoByid = PluginMM.shop.model.GetItemShopinfoByid(6, iteminfo.id);
            int result = ShopUtils.showCommonBuy(iteminfo, DB.EquipBaseMap[iteminfo.equip_id], itemShopinfoByid, 0);
            if ((result == 1) || (result == 2))
            {
                BaseMM.notice.ShowTip(Lang.GetString("shop_buy_tip"), false, false);
            }
        }
}
