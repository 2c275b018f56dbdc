/*
 * Shows a gang storage panel that lists stored equipment for one profession tab. From it the
 * player can buy an entry, withdraw their own listing, or list a new item, and in a clear mode can
 * take items out. OnInit requests storage for selectprof and subscribes updateview to the model's
 * update event, and OnTerm removes that subscription. updateview reads the model's StorageList for
 * the selected profession, sorts it and fills each list row through updateItem. ClearFlag switches
 * both the toolbar buttons and the row buttons between normal mode and clear mode.
 */
using System;
using System.Collections.Generic;
using entity;
using UnityEngine.UI;
using UnityEngine;
using mygui2;

public class GangStorageLogic : mygui2.UILogic {
  protected override void OnInit() {
    m_itemList = FindChild("list_storage", false, true).GetComponent<UnityEngine.UI.List>();
    m_toggle = FindChild("Toggle", false, true).GetComponent<ToggleGroup>();
    // selectprof is static, so this first request uses whichever tab was selected last, even by an
    // earlier instance of the panel.
    PluginMM.gangstorage.model.SendGetStorage(selectprof);
    m_btnMoreGo = FindChild("GangBuild", false, true);
    PluginMM.gangstorage.model.OnUpdateStorage += updateview;
  }

  protected override void OnTerm() {
    PluginMM.gangstorage.model.OnUpdateStorage -= updateview;
  }

  protected override void OnShow() {
    ClearFlag = false;
    updateview();
  }


  private void updateItem(GameObject item, GangStorageInfo iteminfo) {
    EquipBase equipinfo = DB.EquipBaseMap[iteminfo.equip_id];
    GameObject target = mygui_ext.FindChild(item, "PackageFrame", false, true);
    equip_ext.SetEquipBoxUI(target, iteminfo.equip_id, 1, 0, 2, true, false, true);
    GameObjectUtils.GetOrCreateComponent<Button>(target);
    ChEquip csEquip = TradeUtils.DecodeJsonEquip(iteminfo.equip_json);
    mygui_ext.SetTips(target, csEquip);

    // exp is compared with server milliseconds divided by 1000, so leftTime is in seconds. For
    // example, 200000 seconds gives day = 200000 / 86400 = 2. Anything under one day, including a
    // negative value, uses the other string.
    long leftTime = iteminfo.exp - (TimeUtils.GetServerTimeMs() / 1000);
    long day = leftTime / (24 * 3600);
    string lefttime = "";
    if (day >= 1) {
      lefttime = Lang.GetString("gang_storage_time_left", day);
    } else {
      lefttime = Lang.GetString("gang_member_self");
    }

    Text nameObj = mygui_ext.FindChild<Text>(item, "Name", false, true);
    mygui_ext.SetText(nameObj, equipinfo.title + " " + lefttime);
    nameObj.color = PackageUtils.GetColorByQuality(equipinfo.quality);
    mygui_ext.SetText(mygui_ext.FindChild<Text>(item, "equip_intro", false, true), equipinfo.intro);

    var m = mygui_ext.FindChild(item, "JobBg", false, true);
    var nickObj = mygui_ext.FindChild(item, "text_nick", false, true);
    mygui_ext.SetTextAndActive(nickObj, iteminfo.nick);

    // The JobBg marker appears only in normal mode and only for equipment of the role's own
    // profession. It is hidden when IsBetterZhBei returns false; otherwise it is shown with the
    // PackagePaper_0 sprite.
    if (!ClearFlag) {
      if (equipinfo.prof == PluginMM.role.model.role.prof) {
        m.SetActive(true);
        bool isbetter = !PluginMM.equipBarControl.IsBetterZhBei(iteminfo.equip_id * -1, iteminfo.equip_id);
        if (isbetter) {
          m.SetActive(false);
        } else {
          mygui_ext.SetSprite(m, "PackagePaper_0");
        }
      } else {
        m.SetActive(false);
      }
    } else {
      m.SetActive(false);
    }

    var operationLayPutOn = mygui_ext.FindChild(item, "BtnUse", false, true);
    var operationLayCancel = mygui_ext.FindChild(item, "BtnCancle", false, true);
    var operationLayTake = mygui_ext.FindChild(item, "BtnGet", false, true);

    // Each button carries its entry, so OnClick can find the pressed row with
    // GetData(_cur_sender).
    mygui_ext.SetData(operationLayPutOn, iteminfo);
    mygui_ext.SetData(operationLayCancel, iteminfo);
    mygui_ext.SetData(operationLayTake, iteminfo);

    // In normal mode, other players' entries show the buy button with its price and the role's own
    // entries show cancel. In clear mode only the take button is visible.
    if (!ClearFlag) {
      operationLayTake.SetActive(false);
      if (iteminfo.cid != PluginMM.role.model.role.id) {
        operationLayPutOn.SetActive(true);
        operationLayCancel.SetActive(false);
        mygui_ext.SetText(mygui_ext.FindChild(operationLayPutOn, "text_price", false, true), equipinfo.gang_storage_price.ToString());
      } else {
        operationLayPutOn.SetActive(false);
        operationLayCancel.SetActive(true);
      }
    } else {
      operationLayTake.SetActive(true);
      operationLayCancel.SetActive(false);
      operationLayPutOn.SetActive(false);
    }
  }

  /// <summary>
  /// Orders by higher quality first, then smaller exp, then higher rank_weight. For example,
  /// quality 3 against 5 gives 5 - 3 = 2, which is positive, so itemb comes first.
  /// </summary>
  private int sortEquip(GangStorageInfo itema, GangStorageInfo itemb) {
    int ret;
    if (itemb.quality != itema.quality) {
      ret = itemb.quality - itema.quality;
    } else if (itema.exp != itemb.exp) {
      ret = itema.exp - itemb.exp;
    } else {
      ret = itemb.rank_weight - itema.rank_weight;
    }
    return ret;
  }


  private void updateview() {
    // Redraws are skipped while hidden; OnShow redraws the panel when it is shown again.
    if (!Visible) {
      return;
    }
    m_btnMoreGo.SetActive(false);
    var gangmember = PluginMM.gang.model.RoleGangInfo;
    if (gangmember == null) {
      m_itemList.RemoveAllItems(false);
      return;
    }
    if (!ClearFlag) {
      FindChild("BtnUpLev", false, true).SetActive(false);
      FindChild("BtnSell", false, true).SetActive(true);
      // Only gang_job 3 or 4 gets BtnGo, the button that enters clear mode.
      bool isojb3 = gangmember.gang_job == 4 || gangmember.gang_job == 3;
      if (isojb3) {
        FindChild("BtnGo", false, true).SetActive(true);
      } else {
        FindChild("BtnGo", false, true).SetActive(false);
      }
    } else {
      FindChild("BtnUpLev", false, true).SetActive(true);
      FindChild("BtnGo", false, true).SetActive(false);
      FindChild("BtnSell", false, true).SetActive(false);
    }
    var profdic = PluginMM.gangstorage.model.StorageList;
    var storagecount = PluginMM.gangstorage.model.getStorgeItemnum();
    GameObject text_count = FindChild("text_count", false, true);
    mygui_ext.SetTextByArgs(text_count, storagecount, PluginMM.gangstorage.model.max_size);
    // The toggle is set from selectprof and then read back, so selectprof always matches a toggle
    // id.
    m_toggle.SelectItemById("toggle" + selectprof);
    updateMenuSelect();
    int count = 0;
    // When the profession has no key, the list stays a fresh empty one. Otherwise m_proflist is
    // the model's own list and is sorted in place.
    m_proflist = new List<entity.GangStorageInfo>();
    if (profdic.ContainsKey(selectprof)) {
      m_proflist = profdic[selectprof];
      count = m_proflist.Count;
    }
    if (count != 0) {
      m_proflist.Sort(sortEquip);
      FindChild("text_empty", false, true).SetActive(false);
    } else {
      FindChild("text_empty", false, true).SetActive(true);
    }
    m_itemList.UpdateItems(m_proflist, updateItem);
    // The more button appears only when fewer entries are shown than cur_page_num; clicking it
    // sends SendGetStorage with true.
    if (m_proflist.Count >= PluginMM.gangstorage.model.cur_page_num) {
      m_btnMoreGo.SetActive(false);
    } else {
      m_btnMoreGo.SetActive(true);
    }
  }

  protected override void OnClick(string id) {
    if (id == "GangBuild") {
      PluginMM.gangstorage.model.SendGetStorage(selectprof, true);
      return;
    }

    if (id == "PackageFrame") {
      return;
    }

    if (id == "GangBuild1") {
      CommonHelpPanel.ShowHelp(Lang.GetString("gang_storage_time_help"), TextAnchor.UpperLeft);
      return;
    }

    if (id == "BtnGet") {
      var info = mygui_ext.GetData(_cur_sender) as entity.GangStorageInfo;
      entity.GangMember member = PluginMM.gang.model.GetGangmemberById(info.cid);
      Action cb = () => PluginMM.gangstorage.model.SendClearItems(info.id);

      // The withdrawal is sent only after the yes/no dialog is confirmed. The prompt names the
      // owner, looked up from the entry's cid.
      CommonMessagePanel.ShowYesNo("", Lang.GetString("gang_storage_take", member.nick), cb, null, "");
      return;
    }

    if (id == "BtnGo") {
      // Clear mode is entered only when the current tab has entries; otherwise a tip is shown.
      if (m_proflist != null && m_proflist.Count != 0) {
        ClearFlag = true;
        updateview();
      } else {
        BaseMM.notice.ShowTip(Lang.GetString("gang_storage_empty"), false, false);
      }
      return;
    }

    if (id == "BtnSet") {
      PluginMM.gang.showLogPanel();
      return;
    }

    if (id == "BtnUpLev") {
      ClearFlag = false;
      updateview();
      return;
    }
    if (id == "BtnCancle") {
      // When checkBagSize(true) returns true, nothing is sent.
      if (PluginMM.packageControl.model.checkBagSize(true)) {
        return;
      }
      var info = mygui_ext.GetData(_cur_sender) as entity.GangStorageInfo;
      PluginMM.gangstorage.model.SendCancelSell(info.id);
      return;
    }

    if (id == "BtnSell") {
      PluginMM.gangstorage.StoragePutItem();
      return;
    }

    if (id == "BtnUse") {
      if (PluginMM.packageControl.model.checkBagSize(true)) {
        return;
      }
      var info = mygui_ext.GetData(_cur_sender) as entity.GangStorageInfo;
      entity.EquipBase equip = DB.EquipBaseMap[info.equip_id];

      Action callback = () => PluginMM.gangstorage.model.SendBuyItem(info.id, info.equip_id, equip.gang_storage_price);

      // SendBuyItem runs only from the confirm callback, and the prompt shows the price and the
      // title.
      CommonMessagePanel.ShowYesNo("", Lang.GetString("gang_storage_object", equip.gang_storage_price, equip.title), callback, null, "", 0);
      return;
    }
  }

  /// <summary>
  /// Static, so the selected tab persists across panel instances.
  /// </summary>
  public static int selectprof = 1;

  public bool ClearFlag;


  private void updateMenuSelect() {
    string value = m_toggle.GetSelectedItemId();
    // Toggle ids are "toggle" followed by a number; stripping the prefix turns "toggle3" into 3.
    string selectitemname = value.Substring("toggle".Length);
    selectprof = ConvertUtils.ToInt(selectitemname);


  }

  /// <summary>
  /// A tab change requests fresh data and redraws at once from cached data. The update event
  /// redraws again when the response arrives.
  /// </summary>
  protected override void OnChange(string id) {
    if (id == "Toggle") {
      updateMenuSelect();
      PluginMM.gangstorage.model.SendGetStorage(selectprof);
      updateview();
    }
  }

  private UnityEngine.UI.List m_itemList;
  public UnityEngine.UI.ToggleGroup m_toggle;
  private List<GangStorageInfo> m_proflist;
  private GameObject m_btnMoreGo;
}
