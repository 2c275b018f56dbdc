/*
 * Shows the invite-score shop list. On init it subscribes to shop-model updates and requests item
 * info once the cached update time has passed. Each show, or matching update while visible,
 * rebuilds the list, and clicking an item's background buys that item.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using mygui2;

public class ScoreShopLogic : UILogic
{
    List m_shoplist;

    void updatedata(int type)
    {
        // Updates for other shop types are ignored, and hidden views skip the rebuild because
        // OnShow refreshes on the next display.
        if (type != (int)ShopModel.UpdateType.SHOP_SCORE ||
            !Visible)
        {
            return;
        }

        updateview();
    }

    protected override void OnInit()
    {
        m_shoplist = FindChild("other/list").GetComponent<List>();
        // OnTerm removes this handler so the model stops calling into a terminated view.
        PluginMM.shop.model.OnShopUpdate += updatedata;

        ShopDicInfo shopinfo = PluginMM.shop.model.ShopDic[(int)entity.ShopDefs.SHOP_PARENT_TYPE_INVITE_SCORE];
        // Milliseconds are divided by 1000 so the comparison with updatetime is made in seconds.
        if (TimeUtils.GetServerTimeMs() / 1000 > shopinfo.updatetime)
        {
            PluginMM.shop.model.SendGetIteminfo((int)entity.ShopDefs.SHOP_PARENT_TYPE_INVITE_SCORE);
        }       
    }

    protected override void OnTerm()
    {
        PluginMM.shop.model.OnShopUpdate -= updatedata;
    }

    protected override void OnShow()
    {
        updateview();
    }

    void updateitem(GameObject item, entity.ShopEquip iteminfo)
    {
        ShopUtils.updateShopItem(item, iteminfo, (int)entity.ShopDefs.SHOP_PARENT_TYPE_INVITE_SCORE);
    }

    void updateview()
    {
        if (!Visible)
        {
            return;
        }

        List<entity.ShopEquip> EquipList = ShopUtils.GetShowShopItems(10);
        m_shoplist.UpdateItems(EquipList, updateitem, 10);
    }

    protected override void OnClick(string id)
    {
        if (id == "img_bg_xianshilibao002")
        {
            // The item comes from data attached to the clicked sender; the "as" cast gives null if
            // that data is not a ShopEquip.
            entity.ShopEquip se = mygui_ext.GetData(_cur_sender) as entity.ShopEquip;
            ShopUtils.BuyShopItem(se, 0);
        }
    }

}
