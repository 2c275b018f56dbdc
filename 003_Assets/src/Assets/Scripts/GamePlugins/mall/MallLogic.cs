/// <summary>
/// Runs a shop window. OnInit finds its widgets, subscribes updateview to the mall model's
/// OnMallUpdata event and requests the selected shop, and OnTerm removes that handler. The static
/// SelectMalltype chooses the shop and keeps its value between openings. GetMallInfo sends a
/// request that carries the cached updateTime, or 0 when nothing is cached. Each update event
/// rebuilds the list from the items on sale, drawing rows with updateShopItem, but only while the
/// window is visible. A click on a row runs VIP and purchase-limit checks before opening the buy
/// panel, and a menu toggle switches the shop and refreshes.
/// </summary>
public class MallLogic : mygui2.UILogic {
  public static int SelectMalltype = 1;
  private UnityEngine.UI.List m_shopList;
  private uint m_refrshTime;
  private UnityEngine.GameObject m_titleGo;
  private MallInfo m_mallinfo;
  private UnityEngine.UI.Text m_titletext;
  private UnityEngine.GameObject m_menulist;
  private float m_lasttime;
  protected override void OnInit() {
    this.m_titleGo = this.FindChild("头像值", false, true);
    this.m_titletext = mygui_ext.FindChild(this.m_titleGo, "商店名字", false, true).GetComponent<UnityEngine.UI.Text>();
    this.m_shopList = this.FindChild("流view", false, true).GetComponent<UnityEngine.UI.List>();
    this.m_menulist = this.FindChild("列表", false, true);
    PluginMM.mall.model.OnMallUpdata += this.updateview;
    this.GetMallInfo();
  }

  protected override void OnTerm() {
    PluginMM.mall.model.OnMallUpdata -= this.updateview;
  }

  protected override void OnUpdate() {
  }

  private void GetMallInfo() {
    if (!PluginMM.mall.model.MallDic.ContainsKey(MallLogic.SelectMalltype)) {
      PluginMM.mall.model.SendGetMall(MallLogic.SelectMalltype, 0U);
      return;
    }
    uint updateTime = PluginMM.mall.model.MallDic[MallLogic.SelectMalltype].updateTime;
    PluginMM.mall.model.SendGetMall(MallLogic.SelectMalltype, updateTime);
  }

  protected override void OnShow() {
    this.SetFuncOpen("返回", 60);
    this.SetFuncOpen("role2", 126);
    this.SetFuncOpen("role1", 127);
    // Turns on the toggle named "menu" plus the shop type, so type 2 selects child "menu2".
    mygui_ext.FindChild(this.m_menulist, "menu" + (object) MallLogic.SelectMalltype, false, true).GetComponent<UnityEngine.UI.Toggle>().isOn = true;
    this.updateview();
  }

  private void updateview() {
    // Update events that arrive while the window is hidden are dropped, which is why OnShow calls
    // updateview itself.
    if (this.Visible)
      this.updateContent();
  }

  /// <summary>
  /// Row callback for the list. The name "mall" plus id (id 15 gives "mall15") is what OnClick
  /// matches, and SetData at the end stores info for OnClick's GetData.
  /// </summary>
  public static void updateShopItem(UnityEngine.GameObject item, entity.MallItem info) {
    equip_ext.SetEquipBoxNoTips(mygui_ext.FindChild(item, "DiscountPrice", false, true), info.equip_id, info.once_num, 0, 2, true);
    item.name = "mall" + (object) info.id;
    if (info.vip_level != 0) {
      mygui_ext.FindChild(item, "ResidueNumber", false, true).SetActive(true);
      mygui_ext.FindChild(item, "vip", false, true).SetActive(true);
      mygui_ext.SetSprite(mygui_ext.FindChild(item, "vip", false, true), "vip" + (object) info.vip_level);
    } else {
      mygui_ext.FindChild(item, "ResidueNumber", false, true).SetActive(false);
      mygui_ext.FindChild(item, "vip", false, true).SetActive(false);
    }
    float strenth = 0f;
    int quality = 0;
    bool flag1 = ShopUtils.isItem_rebase(info, out strenth, out quality);
    int item_mall_ItemMoney = ShopUtils.GetMallItemPrice(info, 1, false, strenth, quality);
    int item_mall_BaseMoney = ShopUtils.GetMallItemPrice(info, 1, true, strenth, quality);
    // The struck-through base price is shown only when isItem_rebase returned true and the two
    // prices really differ.
    if (item_mall_ItemMoney == item_mall_BaseMoney)
      flag1 = false;
    mygui_ext.SetText(mygui_ext.FindChild(item, "Label1", false, true), ShopUtils.getItemPriceStr(info, item_mall_ItemMoney, false));
    mygui_ext.FindChild(item, "Imgeline", false, true).SetActive(flag1);
    UnityEngine.GameObject gameObject = mygui_ext.FindChild(item, "战力", false, true);
    mygui_ext.SetText(mygui_ext.FindChild(gameObject, "物品价格", false, true), flag1 ? ShopUtils.getItemPriceStr(info, item_mall_BaseMoney, false) : "");
    entity.EquipBase euipbase = DB.EquipBaseMap[info.equip_id];
    UnityEngine.GameObject name_go = mygui_ext.FindChild(item, "name", false, true);
    ShopUtils.SetMallItemName(name_go, info, euipbase);
    UnityEngine.GameObject go = mygui_ext.FindChild(gameObject, "状态", false, false);
    if (go != null) {
      if (quality <= 0) {
        go.SetActive(false);
      } else {
        go.SetActive(true);
        // Sprite name comes from the strength, so strenth 0.75 gives FloorToInt(7.5) = 7 and
        // "jb_7".
        mygui_ext.SetSprite(go, "jb_" + (object) UnityEngine.Mathf.FloorToInt(strenth * 10f));
      }
    }
    mygui_ext.FindChild(item, "售罄", false, true).SetActive(false);
    if (info.srv_limit_type != 0) {
      mygui_ext.FindChild(item, "Label", false, true).SetActive(true);
      UnityEngine.GameObject go1 = mygui_ext.FindChild(item, "Label", false, true);
      // Remaining server-wide stock, so a limit of 10 with 3 bought shows 7.
      object[] objArray = new object[1]
      {
        (object) (info.srv_limit_cnt - info.srv_buy_cnt)
      };
      mygui_ext.SetTextByArgs(go1, objArray);
      // Sold out once bought reaches the limit, which also hides the strike line and the base
      // price.
      if (info.srv_limit_cnt <= info.srv_buy_cnt) {
        mygui_ext.FindChild(item, "售罄", false, true).SetActive(true);
        mygui_ext.FindChild(item, "Imgeline", false, true).SetActive(false);
        mygui_ext.FindChild(item, "物品价格", false, true).SetActive(false);
      } else {
        mygui_ext.FindChild(item, "售罄", false, true).SetActive(false);
        mygui_ext.FindChild(item, "物品价格", false, true).SetActive(true);
      }
    } else
      mygui_ext.FindChild(item, "Label", false, true).SetActive(false);
    mygui_ext.SetData(item, (object) info);
  }

  private void updateContent() {
    this.m_mallinfo = (MallInfo) null;
    this.m_titletext.text = Lang.GetString("商店标题名_" + (object) MallLogic.SelectMalltype);
    System.Collections.Generic.List<entity.MallItem> list1 = new System.Collections.Generic.List<entity.MallItem>();
    // If this shop is not cached yet, the method returns after setting the title and leaves the
    // rows drawn earlier.
    if (!PluginMM.mall.model.MallDic.TryGetValue(MallLogic.SelectMalltype, out this.m_mallinfo))
      return;
    for (int num = 0; num < this.m_mallinfo.Itemlist.Count; ++num) {
      entity.MallItem mallItem = this.m_mallinfo.Itemlist[num];
      // Keeps items whose window covers the server time, meaning start <= now < end, so an item
      // whose sale_end equals now is dropped.
      if (mallItem.sale_start > TimeUtils.GetServerTimeSec() || mallItem.sale_end <= TimeUtils.GetServerTimeSec())
        continue;
      list1.Add(mallItem);
    }
    this.m_shopList.UpdateItems<entity.MallItem>(list1, new Action<UnityEngine.GameObject, entity.MallItem>(MallLogic.updateShopItem), 0);
  }

  protected override void OnClick(string id) {
    if (!id.StartsWith("mall"))
      return;
    entity.MallItem data = mygui_ext.GetData(this._cur_sender) as entity.MallItem;
    // Checks run in order (VIP level, server stock, per-role limit), and the first that fails
    // shows its tip and stops the purchase.
    if (PluginMM.role.model.role.vip < data.vip_level) {
      BaseMM.notice.ShowTip(Lang.GetString("vip等级不足无法购买"), false, false);
      return;
    }
    if (data.srv_limit_type != 0 && data.srv_limit_cnt - data.srv_buy_cnt <= 0) {
      BaseMM.notice.ShowTip(Lang.GetString("商店已售出"), false, false);
      return;
    }
    if (data.ch_limit_type != 0) {
      int per_role_count = PluginMM.mall.GetRoleLimitNum(data);
      // A per-role count of 0 or less applies no per-role cap here.
      if (per_role_count > 0 && data.ch_buy_cnt >= per_role_count) {
        BaseMM.notice.ShowTip(Lang.GetString("角色已达购买上限"), false, false);
        return;
      }
    }
    PluginMM.mall.ShowBuyPanel(data);
  }

  protected override void OnChange(string id) {
    switch (id) {
      case "menuToggleGroup":
        // Reads the shop type from the selected toggle's id, whose names OnShow builds as "menu"
        // plus the type.
        MallLogic.SelectMalltype = StringUtils2.SplitInt(this.m_menulist.GetComponent<UnityEngine.UI.ToggleGroup>().GetSelectedItemId(), "menu");
        this.GetMallInfo();
        // Redraws at once from whatever is cached, and the reply's update event redraws again when
        // it arrives.
        this.updateview();
        break;
    }
  }
}
