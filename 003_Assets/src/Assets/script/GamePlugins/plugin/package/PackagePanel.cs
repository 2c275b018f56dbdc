/*
 * Drives the bag screen for three modes (package, storage and Christmas gift, chosen by m_type),
 * with a left list of big classes, a top list of subclasses and a dynamic item list for the chosen
 * subclass type. OnInit finds the widgets and subscribes to package, storage and equip-bar model
 * events, and OnTerm removes the same handlers. OnShow and the category handlers in OnChange
 * rebuild the menus first, then the item list, then the sale, split and give controls. Three
 * mutually aware mode flags (sale, pet split and give) change how each item row is drawn and what
 * clicks do. Selections in the item list feed running totals shown in the sale or split box.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using entity;
using mygui2;

public class PackagePanel : MyPanel2
{
    /// <summary>
    /// Public static so code outside the panel can read them; updateItemList refreshes all three
    /// from IsDressedEverAvatar before every rebuild of the item list.
    /// </summary>
    public static bool isDressed_EverAvatar = false;
    public static bool isDreesed_huanwu = false;
    public static bool isDreesed_zuji = false;

    /// <summary>
    /// Data attached to a row action button; the "package/" click branch reads it and passes both
    /// fields to ResolveItemFunctionClick.
    /// </summary>
    public class ClickBtnInfo
    {
        public int clicktype;
        public ChItemPackage iteminfo;
    }

    /// <summary>
    /// Values for m_type; everything except PACKAGETYPE and ChirmasGiftType is read from the
    /// storage model, and the sale, split and give buttons are hidden unless m_type is PACKAGETYPE.
    /// </summary>
    public const int PACKAGETYPE = 1;
    public const int STORAGETYPE = 2;
    public const int ChirmasGiftType = 3;

	public int m_type = PACKAGETYPE;
    /// <summary>
    /// Only used when m_type is ChirmasGiftType, passed to showGiftSendPanel together with the
    /// clicked item.
    /// </summary>
    public int boxid;
    MoneyBarLogic m_moneybar;

    /// <summary>
    /// Index into BigClassList (and the main menu rows) that updateMainMenu selects; it must be a
    /// valid index when the panel is shown.
    /// </summary>
    public int BigClassIndex;
    /// <summary>
    /// Index into the func-open-filtered subclass list, not into bigclass.subclass, so a hidden
    /// subclass shifts the indexes of those after it.
    /// </summary>
    public int SubCalssIndex;
    /// <summary>
    /// Subclass type id of the visible list; it keys packageTypeDic and the storage item lists and
    /// is compared against fixed ids such as 6, 9, 19 and 21.
    /// </summary>
    public int CurType;
    entity.PackageType m_curtypeinfo;

    UnityEngine.UI.List m_mainMenuList;
    UnityEngine.UI.List m_subMenuList;
    UnityEngine.UI.List m_itemList;
    /// <summary>
    /// Items drawn while flagged new, keyed by ch_equip_id so a redraw of the same item overwrites
    /// its entry; OnHide clears their is_new flag.
    /// </summary>
    Dictionary<int, ChItemPackage> m_haveShowDic = new Dictionary<int, ChItemPackage>();

    GameObject m_emptyText;
    GameObject m_saleBox;
    UnityEngine.UI.ToggleGroup m_itemlistToggle;
    GameObject m_itemlistscroll;
    UnityEngine.UI.Toggle m_sellallToggle;
    GameObject m_sellBtnGo;
    GameObject m_automixGo;
    /// <summary>
    /// Sale mode: rows show a price box and toggles become selectable.
    /// </summary>
    bool m_saleFlag = false;

    GameObject m_giveBntGO;
    GameObject m_cancelGiveBtnGO;
    /// <summary>
    /// Give mode: rows show a give limit and row buttons open the give list.
    /// </summary>
    bool m_zengsongFlag = false;

    GameObject m_storageGo;
    GameObject m_storagebtnGo;

    GameObject m_splitboxGo;
    GameObject m_splitBtnGo;
    /// <summary>
    /// Pet split mode, only reachable on subclass type 21: rows show the chip yield.
    /// </summary>
    bool m_PetSplitFlag = false;
    /// <summary>
    /// Id of the selected big class (not its index); 8 and 5 pick which red-dot flags and scrolling
    /// apply.
    /// </summary>
    int bigClasstype;

    /// <summary>
    /// Only looks up widgets and subscribes; menus and lists are built in OnShow, because they
    /// depend on m_type and the indexes set before showing.
    /// </summary>
    protected override void OnInit()
    {
        GameObject util = FindChild("center/util", false, true);
        m_mainMenuList = FindChild<UnityEngine.UI.List>("left/default_left_list", false, true);
        m_subMenuList = mygui_ext.FindChild<UnityEngine.UI.List>(util, "left/tv/Mask/top_subitem_list", false, true);
        m_emptyText = mygui_ext.FindChild(util, "lib_list/Text", false, true);

        GameObject right = mygui_ext.FindChild(util, "center/right", false, true);
        m_itemList = mygui_ext.FindChild<List>(right, "scroll view", false, true);
        m_saleBox = mygui_ext.FindChild(right, "saleitembox", false, true);
        m_itemlistToggle = mygui_ext.FindChild<ToggleGroup>(right, "scroll view", false, true);
        m_itemlistscroll = mygui_ext.FindChild(right, "scroll view", false, true);

        GameObject result = mygui_ext.FindChild(right, "left/util", false, true);
        m_sellBtnGo = mygui_ext.FindChild(util, "package_set_place_label", false, true);
        m_sellallToggle = mygui_ext.FindChild(result, "sellall", false, true).GetComponent<Toggle>();
        // Both select-all toggles start off so a reopened panel does not carry over a previous
        // select-all state.
        m_sellallToggle.isOn = false;
        m_automixGo = mygui_ext.FindChild(right, "automixbox", false, true);

        // Unlike the other lookups these pass false as the last argument, the only difference in
        // their FindChild calls.
        m_giveBntGO = mygui_ext.FindChild(util, "package_give_btn", false, false);

        m_cancelGiveBtnGO = mygui_ext.FindChild(util, "package_cancel_give_btn", false, false);

        m_storageGo = mygui_ext.FindChild(right, "lib_filter", false, true);

        m_storagebtnGo = FindChild("center/time/invitenumber/invite_payon", false, true);

        m_splitboxGo = mygui_ext.FindChild(right, "splitbox", false, true);
        mygui_ext.FindChild(m_splitboxGo, "splitall", false, true).GetComponent<Toggle>().isOn = false;
        m_splitBtnGo = mygui_ext.FindChild(util, "package_set_split_label", false, true);
        m_moneybar = new MoneyBarLogic(this);

        // Storage updates share itemupdate, which reads from the storage model or the package
        // model depending on m_type.
        PluginMM.packageControl.model.OnPackageUpdate += itemupdate;
        PluginMM.packageControl.model.OnPackageSizeUpdate += updateSpace;
        PluginMM.storage.model.OnUpdate += itemupdate;
        PluginMM.equipBarControl.model.OnEquipBarItemUpdate += equipupdate;
    }

    /// <summary>
    /// Must remove exactly the four handlers added in OnInit, otherwise the models keep calling
    /// into a closed panel.
    /// </summary>
    protected override void OnTerm()
    {
        PluginMM.packageControl.model.OnPackageUpdate -= itemupdate;
        PluginMM.packageControl.model.OnPackageSizeUpdate -= updateSpace;
        PluginMM.storage.model.OnUpdate -= itemupdate;
        PluginMM.equipBarControl.model.OnEquipBarItemUpdate -= equipupdate;
    }

    /// <summary>
    /// Every mode flag is reset before the refresh calls, so the button and row states are always
    /// computed for plain browsing on open.
    /// </summary>
    protected override void OnShow()
    {
        m_moneybar.MoneyMask = MoneyMask.GOLD | MoneyMask.DIAMOND | MoneyMask.COUNT | MoneyMask.TIMES | MoneyMask.ULTRAWAR;
        m_itemList.isDynamic = true;
        m_saleFlag = false;
        m_PetSplitFlag = false;
        m_zengsongFlag = false;
        // updateSpace runs first because it only needs m_type; updateSubMenu needs the big class
        // selected by updateMainMenu, and updateItemList needs CurType set by updateSubMenu.
        updateSpace();
        updateMainMenu();
        updateSubMenu();
        updateItemList();
        updateGiveBtn();
        updateNotifyState();
        // Item toggles stay locked until sale or split mode unlocks them.
        m_itemlistToggle.canChange = false;
        m_saleBox.SetActive(false);
        UpdateSaleButtonState();
        UpdatePetSplitButton();
        upateGiveState();
        m_storageGo.SetActive(m_type == STORAGETYPE);
        // Outside storage mode the fetch button at center/time/invitenumber/invite_payon is shown;
        // in storage mode the storage contents are requested from the server and the button is
        // hidden.
        if (m_type != STORAGETYPE)
        {
            m_storagebtnGo.SetActive(true);
        }
        else
        {
            PluginMM.storage.model.SendReq();
            m_storagebtnGo.SetActive(false);
        }
    }

    /// <summary>
    /// Anything drawn with the new marker during this showing is marked seen when the panel closes,
    /// so the marker does not reappear next time.
    /// </summary>
    protected override void OnHide()
    {
        using (Dictionary<int, ChItemPackage>.ValueCollection.Enumerator ie = m_haveShowDic.Values.GetEnumerator())
        {
            while (ie.MoveNext())
            {
                ie.Current.is_new = false;
            }
        }
    }

    /// <summary>
    /// Equip bar changes only matter while subclass type 6 is on screen; otherwise the event is
    /// ignored.
    /// </summary>
    void equipupdate(ChItemBar iteminfo)
    {
        if (!Visible)
            return;
        if (CurType != 6)
            return;
        itemupdate();
    }

    void wingupdate()
    {
        Log.LogInfo("wingupdate ++++++++++++++++++++++++++++++++++++++++++ ");
        if (!Visible)
            return;
        if (CurType != 101)
            return;
        itemupdate();
    }

    /// <summary>
    /// Shared handler for package and storage updates; it rebuilds rows, red dots, the sale total,
    /// the give label and the split total in that order while the panel is visible.
    /// </summary>
    void itemupdate()
    {
        if (!Visible)
            return;
        updateItemList();
        updateNotifyState();
        updateSaleBox();
        updateGiveBtn();
        updatePetSplitBox();
    }

    /// <summary>
    /// Appends the count of equip 21011054 held to the give button label, e.g. 3 held gives "x3/次"
    /// after the localized text; 0 adds nothing.
    /// </summary>
    void updateGiveBtn()
    {
        int giveEquipFlag = PluginMM.packageControl.model.GetEquipNumberByID(21011054, false);
        string str = giveEquipFlag > 0 ? "x" + giveEquipFlag + "/次" : "";
        mygui_ext.SetText(mygui_ext.FindChild(m_giveBntGO, "label", false, true), Lang.GetString("#SY_LIQUIDATION1") + str);
    }

    /// <summary>
    /// The row name "BigClass" plus id is what OnChange matches by prefix, and the attached
    /// BigclassInfo is what updateSubMenu reads back.
    /// </summary>
    void updateMainMenuItem(GameObject item, PackageModel.BigclassInfo typeinfo)
    {
        mygui_ext.FindChild<Image>(item, "onimage", false, true).SetSprite("TextureConfig/Package/" + typeinfo.bigclassinfo.pic);
        mygui_ext.FindChild<Image>(item, "offimage", false, true).SetSprite("TextureConfig/Package/" + typeinfo.bigclassinfo.pic + "_dis");

        item.SetData(typeinfo);
        item.name = "BigClass" + typeinfo.bigclassinfo.id;
    }

    void updateMainMenu()
    {
        // Rows are cleared and rebuilt each time, then the row whose data is
        // BigClassList[BigClassIndex] is selected and bigClasstype is taken from the same entry.
        m_mainMenuList.RemoveAllItems(false);
        m_mainMenuList.UpdateItems<PackageModel.BigclassInfo>(PluginMM.packageControl.model.BigClassList, updateMainMenuItem, 0);
        m_mainMenuList.SelectItemByData(PluginMM.packageControl.model.BigClassList[BigClassIndex], true, true);
        bigClasstype = PluginMM.packageControl.model.BigClassList[BigClassIndex].bigclassinfo.id;
    }

    void updateSubMenuItem(GameObject item, entity.PackageType typeinfo)
    {
        mygui_ext.FindChild<Image>(item, "sel", false, true).SetSprite("TextureConfig/Package/" + typeinfo.pic.ToString());
        mygui_ext.FindChild<Text>(item, "Checkmark/Label", false, true).SetText(typeinfo.title);
        item.SetData(typeinfo);
        item.name = "top_item" + typeinfo.id;
    }

    /// <summary>
    /// Builds the top list from the subclasses of the selected big class whose function is open;
    /// func_open_id of 0 or less counts as always open, others are logged and skipped.
    /// </summary>
    void updateSubMenu()
    {
        m_subMenuList.RemoveAllItems(false);
        PackageModel.BigclassInfo bigclass = mygui_ext.GetData(m_mainMenuList.GetItem(BigClassIndex)) as PackageModel.BigclassInfo;
        List<PackageType> package_subTypeList = new List<PackageType>();
        for (int d = 0; d < bigclass.subclass.Count; ++d)
        {
            PackageType temp_packageType = bigclass.subclass[d];
            bool isopen = temp_packageType.func_open_id <= 0 || PluginMM.func_open.IsFuncOpenForArea(temp_packageType.func_open_id, false);
            if (isopen)
            {
                package_subTypeList.Add(temp_packageType);
            }
            else
            {
                Log.LogInfo("#XLIMIT# func id = {0}  {1}", temp_packageType.title, temp_packageType.func_open_id);
            }
        }
        m_subMenuList.UpdateItems<entity.PackageType>(package_subTypeList, updateSubMenuItem, 0);
        // Precondition: SubCalssIndex must be inside package_subTypeList; CurType and
        // m_curtypeinfo come from the selected row's data.
        m_subMenuList.SelectItemByData(package_subTypeList[SubCalssIndex], true, true);
        PackageType def_type = mygui_ext.GetData(m_subMenuList.GetItem(SubCalssIndex)) as entity.PackageType;
        CurType = def_type.id;
        m_curtypeinfo = def_type;
        // Called after CurType and m_curtypeinfo are set so it works from the new subclass.
        UpdateFlags();
    }

    /// <summary>
    /// The split button only appears on subclass type 21 in package mode; leaving that type also
    /// clears split mode and unselects every item.
    /// </summary>
    void UpdatePetSplitButton()
    {
        bool isshow = m_type != STORAGETYPE && m_type != ChirmasGiftType;
        if (!isshow)
        {
            m_splitBtnGo.SetActive(false);
            return;
        }
        if (m_curtypeinfo.id != 21)
        {
            m_PetSplitFlag = false;
            m_splitBtnGo.SetActive(false);
            m_itemlistToggle.canChange = false;
            m_itemlistToggle.SetAllTogglesOff();
        }
        else
        {
            m_splitBtnGo.SetActive(true);
            if (m_PetSplitFlag)
            {
                mygui_ext.SetText(m_splitBtnGo, Lang.GetString("#PACKAGE_CANCEL_SPLIT")); //取消拆分
                m_itemlistToggle.canChange = true;
            }
            else
            {
                mygui_ext.SetText(m_splitBtnGo, Lang.GetString("#WG_CHANGELAYOUT")); // 切换到宠物拆分
                m_itemlistToggle.canChange = false;
                m_itemlistToggle.SetAllTogglesOff();
            }
        }
        // Refreshes the split box so its visibility and total follow the new flag state.
        updatePetSplitBox();
    }

    /// <summary>
    /// The sale button is hidden outside package mode, while give mode is on, or when the subclass
    /// sale_flag is not 1; in the last case sale mode and select-all are also cleared.
    /// </summary>
    void UpdateSaleButtonState()
    {
        bool isshow = m_type != STORAGETYPE && m_type != ChirmasGiftType;
        if (!isshow)
        {
            m_sellBtnGo.SetActive(false);
            return;
        }
        // While giving, selling is hidden rather than reset, so m_saleFlag keeps its value.
        if (this.m_zengsongFlag && !m_saleFlag)
        {
            m_sellBtnGo.SetActive(false);
        }
        else if (!isSaleType())
        {
            m_saleFlag = false;
            m_itemlistToggle.canChange = false;
            m_sellBtnGo.SetActive(false);
            mygui_ext.SetText(m_sellBtnGo, Lang.GetString("#PACKAGE_ONEKEY_CHUSHOU"));//一键出售
            m_sellallToggle.isOn = false;
        }
        else
        {
            m_sellBtnGo.SetActive(true);
            if (m_saleFlag)
            {
                mygui_ext.SetText(m_sellBtnGo, Lang.GetString("#PACKAGE_CANCEL_CHUSHOU")); //取消出售
                m_itemlistToggle.canChange = true;
            }
            else
            {
                mygui_ext.SetText(m_sellBtnGo, Lang.GetString("#PACKAGE_ONEKEY_CHUSHOU"));//一键出售
                m_itemlistToggle.canChange = false;
                m_itemlistToggle.SetAllTogglesOff();
                m_sellallToggle.isOn = false;
            }
        }
        // Refreshes the sale box so its visibility, total and the scroll view height follow the
        // new state.
        updateSaleBox();
    }

    /// <summary>
    /// Shows either the give or the cancel-give button, never both, and only when at least one
    /// equip 21011054 is held and the subclass give_flag is 1; sale mode hides both.
    /// </summary>
    void upateGiveState()
    {
        bool isshow = m_type != STORAGETYPE && m_type != ChirmasGiftType;
        if (!isshow)
        {
            m_giveBntGO.SetActive(false);
            m_cancelGiveBtnGO.SetActive(false);
            return;
        }
        if (m_saleFlag && !m_zengsongFlag)
        {
            m_giveBntGO.SetActive(false);
            m_cancelGiveBtnGO.SetActive(false);
            return;
        }

        int giveEquipFlag = PluginMM.packageControl.model.GetEquipNumberByID(21011054, false);
        if (giveEquipFlag > 0)
        {
            if (is_zengsongType())
            {
                m_giveBntGO.SetActive(!m_zengsongFlag);
                m_cancelGiveBtnGO.SetActive(m_zengsongFlag);
            }
            else
            {
                m_giveBntGO.SetActive(false);
                m_cancelGiveBtnGO.SetActive(false);
            }
        }
        else
        {
            // With none held only the give button is hidden; the cancel button keeps its current
            // state.
            m_giveBntGO.SetActive(false);
        }
    }

    /// <summary>
    /// Draws one row; the checks run in a fixed order (give mode, Christmas gift, sale mode, normal
    /// buttons, then pet split) and the first matching mode decides what the row shows.
    /// </summary>
    void updateItem(GameObject item, ChItemPackage iteminfo)
    {
        item.name = "subitem" + iteminfo.order_by;
        EquipBase iteminfoEquipBase = DB.EquipBaseMap[iteminfo.equip_id];
        if (iteminfo.is_new)
        {
            // Recorded so OnHide can clear is_new once the panel closes.
            m_haveShowDic[iteminfo.ch_equip_id] = iteminfo;
        }
        PackageUtils.updatePackageItem(item, iteminfo, iteminfoEquipBase, false);
        equip_ext.SetEquipItemNewIcon(mygui_ext.FindChild(item, "content_box/big_box", false, true), iteminfo.is_new, "equip_redpoint");
        GameObject deal_box = mygui_ext.FindChild(item, "deal_box", false, true);
        GameObject ores_num = mygui_ext.FindChild(item, "ores_num", false, true);

        // In give mode the row only shows a give limit, and only when present_limit is positive
        // and the equip is not expired; the price and chip boxes are hidden and the method stops
        // here.
        if (m_type == PACKAGETYPE && is_zengsongType() && m_zengsongFlag)
        {
            ChEquip cequipinfo = PluginMM.equipControl.model.GetEquipInfo(iteminfo.ch_equip_id, iteminfo.equip_id, 0ul);
            bool isExpire = iteminfoEquipBase.present_limit <= 0 || PluginMM.equipControl.model.isExpire(cequipinfo, iteminfoEquipBase, 0ul);
            GameObject num_box = mygui_ext.FindChild(item, "info_box/content_box/num_box", false, true);
            if (isExpire)
            {
                num_box.SetActive(false);
            }
            else
            {
                num_box.SetActive(true);
                mygui_ext.SetText(num_box, Lang.GetString("#GIVE_LIMIT"));
                num_box.SetData(iteminfo);
            }
            deal_box.SetActive(false);
            ores_num.SetActive(false);
            return;
        }

        // Same layout as give mode, with the owned-count label instead of the give limit.
        if (m_type == ChirmasGiftType)
        {
            ChEquip cequipinfo = PluginMM.equipControl.model.GetEquipInfo(iteminfo.ch_equip_id, iteminfo.equip_id, 0ul);
            bool isExpire = iteminfoEquipBase.present_limit <= 0 || PluginMM.equipControl.model.isExpire(cequipinfo, iteminfoEquipBase, 0ul);
            GameObject num_box = mygui_ext.FindChild(item, "info_box/content_box/num_box", false, true);
            if (isExpire)
            {
                num_box.SetActive(false);
            }
            else
            {
                num_box.SetActive(true);
                mygui_ext.SetText(num_box, Lang.GetString("#ITEM_HAV_NUM"));
                num_box.SetData(iteminfo);
            }
            deal_box.SetActive(false);
            ores_num.SetActive(false);
            return;
        }

        // Sale mode hides the action buttons and shows the price box for this row.
        if (m_type == PACKAGETYPE && isSaleType() && m_saleFlag)
        {
            mygui_ext.FindChild(item, "btn_box", false, true).SetActive(false);
            deal_box.SetActive(true);
            ores_num.SetActive(false);
            updateItemDealBox(deal_box, iteminfoEquipBase, iteminfo);
        }

        else if (m_type != PACKAGETYPE || !m_PetSplitFlag)
        {
            mygui_ext.FindChild(item, "btn_box", false, true).SetActive(true);
            deal_box.SetActive(false);
            PackageUtils.InitButtonBox(iteminfo, mygui_ext.FindChild(item, "btn_box", false, true), m_type);
        }
        else
        {
            ores_num.SetActive(true);
            mygui_ext.FindChild(item, "btn_box", false, true).SetActive(false);
            deal_box.SetActive(false);
            ChEquip cequipinfo = PluginMM.equipControl.model.GetEquipInfo(iteminfo.ch_equip_id, iteminfo.equip_id, 0ul);
            PetEvoUpstar petInfo = DB.PetEvoUpstarList.Find(delegate (PetEvoUpstar x)
            {
                return x.quality == iteminfoEquipBase.quality && x.star == cequipinfo.pet_evo.star;
            });
            if (petInfo == null)
                Log.LogError("petInfo is null equipid:{0} quality:{1} star:{2}", iteminfo.equip_id, iteminfoEquipBase.quality, cequipinfo.pet_evo.star);
            else
                mygui_ext.SetText(ores_num, Lang.GetString("#PACKAGE_SPLIT_CHIPNUM", petInfo.chips_num));
        }
    }

    /// <summary>
    /// Rebuilds the item rows for CurType from the storage model or the package model depending on
    /// m_type; the list is sorted in place before it is handed to UpdateItems.
    /// </summary>
    void updateItemList()
    {
        if (!Visible)
            return;
        isDressed_EverAvatar = PluginMM.equip_strong_ctrl.IsDressedEverAvatar(11);
        isDreesed_huanwu = PluginMM.equip_strong_ctrl.IsDressedEverAvatar(15);
        isDreesed_zuji = PluginMM.equip_strong_ctrl.IsDressedEverAvatar(16);

        List<ChItemPackage> itemlist;
        // Storage branch: shows the empty text, sorts and rebuilds, and returns without touching
        // the auto-mix box or scrolling.
        if (m_type != PACKAGETYPE && m_type != ChirmasGiftType)
        {
            itemlist = PluginMM.storage.model.getitemlist(CurType);
            if (itemlist.Count == 0)
            {
                m_emptyText.SetActive(true);
            }
            else
            {
                m_emptyText.SetActive(false);
            }

            PluginMM.packageControl.model.SortItemList(itemlist, CurType, m_saleFlag, m_zengsongFlag);
            m_itemList.UpdateItems<ChItemPackage>(itemlist, updateItem, CurType);
            return;
        }

        itemlist = PluginMM.packageControl.model.packageTypeDic[CurType];
        // Christmas gift mode always sorts as if give mode were on, whatever m_zengsongFlag holds.
        if (m_type == ChirmasGiftType)
        {
            PluginMM.packageControl.model.SortItemList(itemlist, CurType, m_saleFlag, true);
        }
        else
        {
            PluginMM.packageControl.model.SortItemList(itemlist, CurType, m_saleFlag, m_zengsongFlag);
        }
        m_itemList.UpdateItems<ChItemPackage>(itemlist, updateItem, CurType);
        // Runs before the empty check so the auto-mix box is also hidden for an empty list.
        updateAutoMixBox(itemlist);
        if (itemlist.Count == 0)
        {
            m_emptyText.SetActive(true);
            return;
        }
        m_emptyText.SetActive(false);
        // For big class 8 the list is scrolled to the first item after sorting.
        if (bigClasstype == 8)
        {
            m_itemList.MoveToItem(itemlist[0], false, false);
        }
    }

    /// <summary>
    /// Shows the stack's total sale value (sale_price times stack_num, e.g. 20 × 5 = 100) when the
    /// item can be sold; otherwise it shows the sell_box instead.
    /// </summary>
    void updateItemDealBox(GameObject dealbox, EquipBase info, ChItemPackage iteminfo)
    {
        GameObject addbox = mygui_ext.FindChild(dealbox, "num", false, true);
        int totalnum;
        if (PackageUtils.isItemCanDeal(iteminfo, false))
        {
            totalnum = info.sale_price * iteminfo.stack_num;
            addbox.SetActive(true);
            mygui_ext.SetTextByArgs(addbox, totalnum);
            mygui_ext.FindChild(dealbox, "sell_box", false, true).SetActive(false);
        }
        else
        {
            addbox.SetActive(false);
            mygui_ext.FindChild(dealbox, "sell_box", false, true).SetActive(true);
        }
    }

    /// <summary>
    /// Both checks read flags of the current subclass; with no subclass chosen yet they return
    /// false.
    /// </summary>
    bool isSaleType()
    {
        return m_curtypeinfo != null && m_curtypeinfo.sale_flag == 1;
    }

    bool is_zengsongType()
    {
        return m_curtypeinfo != null && m_curtypeinfo.give_flag == 1;
    }

    /// <summary>
    /// In sale mode shows the box with the value of the selected stacks and shrinks the scroll view
    /// from height 550 to 450 to make room; otherwise hides it and restores 550, keeping the
    /// current width.
    /// </summary>
    void updateSaleBox()
    {
        RectTransform myrect = m_itemlistscroll.transform as RectTransform;
        float width = myrect.rect.width;
        if (!isSaleType() || !m_saleFlag)
        {
            m_saleBox.SetActive(false);
            myrect.SetSize(new Vector2(width, 550));
            return;
        }

        m_saleBox.SetActive(true);
        List<object> selectlist = m_itemList.GetSelectedDataList();
        long salenum = 0;
        // Totals price times count for each selected stack, e.g. 10 × 3 plus 25 × 2 gives 80; a
        // null selection list counts as 0.
        for (int i = 0; selectlist != null && i < selectlist.Count; i++)
        {
            ChItemPackage itemPackage = selectlist[i] as ChItemPackage;
            int num = itemPackage.stack_num;
            EquipBase equip = DB.EquipBaseMap[itemPackage.equip_id];
            salenum += equip.sale_price * num;
        }
        mygui_ext.SetTextByArgs(mygui_ext.FindChild(m_saleBox, "num", false, true), salenum);
        myrect.SetSize(new Vector2(width, 450));
    }

    /// <summary>
    /// Mirrors updateSaleBox for split mode on type 21: the box shows the chip total of the
    /// selected pets and uses the same 550/450 heights.
    /// </summary>
    void updatePetSplitBox()
    {
        RectTransform myrect = m_itemlistscroll.transform as RectTransform;
        float width = myrect.rect.width;

        bool isshow = m_curtypeinfo.id == 21;
        if (!isshow || !m_PetSplitFlag)
        {
            m_splitboxGo.SetActive(false);
            myrect.SetSize(new Vector2(width, 550));
            return;
        }

        m_splitboxGo.SetActive(true);
        List<object> selectlist = m_itemList.GetSelectedDataList();
        long salenum = 0;

        // A pet with no matching PetEvoUpstar entry adds nothing to the total.
        for (int i = 0; selectlist != null && i < selectlist.Count; i++)
        {
            ChItemPackage itemPackage = selectlist[i] as ChItemPackage;

            EquipBase equipinfo = DB.EquipBaseMap[itemPackage.equip_id];
            ChEquip chequipinfo = PluginMM.equipControl.model.GetEquipInfo(itemPackage.ch_equip_id, itemPackage.equip_id, 0ul);
            PetEvoUpstar petInfo = DB.PetEvoUpstarList.Find(delegate (PetEvoUpstar x)
            {
                return x.quality == equipinfo.quality && x.star == chequipinfo.pet_evo.star;
            });
            if (petInfo != null)
                salenum += petInfo.chips_num;
        }
        GameObject sellbox = mygui_ext.FindChild(m_splitboxGo, "scroll view/Text", false, true);
        mygui_ext.SetText(sellbox, Lang.GetString("#PACKAGE_SPLIT_SALENUM", salenum));
        myrect.SetSize(new Vector2(width, 450));
    }

    /// <summary>
    /// Shows used slots against capacity, e.g. 40 items in a 100-slot bag; the storage model is
    /// used for every m_type other than package and Christmas gift.
    /// </summary>
    void updateSpace()
    {
        if (!Visible)
            return;
        UnityEngine.UI.Text textlabel = FindChild<UnityEngine.UI.Text>("center/time/invitenumber/Text", false, true);
        if (m_type != PACKAGETYPE && m_type != ChirmasGiftType)
        {
            StorageModel storage = PluginMM.storage.model;
            textlabel.SetText(Lang.GetString("#BAG_SPACE_NOW_INFO", storage.storageDic.Count, storage.size));
        }
        else
        {
            PackageModel package = PluginMM.packageControl.model;
            textlabel.SetText(Lang.GetString("#BAG_SPACE_NOW_INFO", package.packageDic.Count, package.bagSize));
        }
    }

    /// <summary>
    /// Adds or removes the red dot for one subclass row; outside storage and Christmas gift modes
    /// the dot follows redflag, in those two modes it is always removed.
    /// </summary>
    void updateChipRedFlag(int chiptypeid, bool redflag)
    {
        string flagName = "chip_redflag" + chiptypeid;
        if (m_type != STORAGETYPE && m_type != ChirmasGiftType && redflag)
        {
            UILogic.AddFlag(flagName, FlagType.RedDot, null, false, -15, -8);
        }
        else
        {
            UILogic.RemoveFlag(flagName);
        }
    }

    /// <summary>
    /// Sets the red dots on the big class rows 8 and 5 from the package model flags (only in
    /// package mode), then the per-subclass dots of whichever of those two big classes is open.
    /// </summary>
    void updateNotifyState()
    {
        PackageModel package = PluginMM.packageControl.model;
        bool equipchip = package.equip_chip_redflag;
        bool petchip = package.pet_chip_redflag;
        bool godchip = package.god_chip_redflag;
        bool avatorchip = package.avator_chip_redflag;
        bool otherchip = package.other_chip_redflag;
        bool equip = package.equip_redflag;
        bool twostar = package.twostar_redflag;
        bool isfalse;
        string flagName;

        // Big class 8 gets a dot if any of the six chip flags is set.
        flagName = "bigclass_redflag" + 8;
        isfalse = m_type == PACKAGETYPE && (equipchip || petchip || godchip || otherchip || avatorchip || twostar);
        if (isfalse)
        {
            UILogic.AddFlag(flagName, FlagType.RedDot, null, false, 0, -10);
        }
        else
        {
            UILogic.RemoveFlag(flagName);
        }

        flagName = "bigclass_redflag" + 5;
        isfalse = m_type == PACKAGETYPE && equip;
        if (isfalse)
        {
            UILogic.AddFlag(flagName, FlagType.RedDot, null, false, 0, -10);
        }
        else
        {
            UILogic.RemoveFlag(flagName);
        }

        // Subclass dots exist only for the open big class, so other classes skip this step.
        if (bigClasstype == 8)
        {
            updateChipRedFlag(9, equipchip);
            updateChipRedFlag(10, petchip);
            updateChipRedFlag(12, godchip);
            updateChipRedFlag(13, avatorchip);
            updateChipRedFlag(17, otherchip);
            updateChipRedFlag(19, twostar);
        }
        else if (bigClasstype == 5)
        {
            flagName = "chip_redflag" + 6;
            isfalse = m_type == PACKAGETYPE && equip;
            if (isfalse)
            {
                UILogic.AddFlag(flagName, FlagType.RedDot, null, false, -15, -8);
            }
            else
            {
                UILogic.RemoveFlag(flagName);
            }
        }
    }

    /// <summary>
    /// Reacts to toggle changes: item selection updates totals, a menu change resets all modes and
    /// rebuilds, and the select-all toggles select or clear the list.
    /// </summary>
    protected override void OnChange(string id)
    {
        // Both totals are recalculated; each returns early when its mode is off.
        if (id.StartsWith("subitem"))
        {
            updateSaleBox();
            updatePetSplitBox();
            return;
        }
        if (id.StartsWith("BigClass"))
        {
            // Takes the index of the toggled-on row; if several were on, the last one wins.
            for (int i = 0; i < m_mainMenuList.ItemCount; ++i)
            {
                if (!m_mainMenuList.GetItem(i).GetComponent<Toggle>().isOn)
                    continue;

                BigClassIndex = i;
            }
            bigClasstype = PluginMM.packageControl.model.BigClassList[BigClassIndex].bigclassinfo.id;
            // Switching big class goes back to its first subclass and leaves every mode.
            SubCalssIndex = 0;
            m_saleFlag = false;
            m_zengsongFlag = false;
            m_PetSplitFlag = false;
            updateSubMenu();
            updateItemList();
            UpdateSaleButtonState();
            UpdatePetSplitButton();
            upateGiveState();
            // Red dots only need refreshing for the two big classes that have subclass dots.
            if (bigClasstype == 8 || bigClasstype == 5)
            {
                updateNotifyState();
            }
            return;
        }
        if (id.StartsWith("top_item"))
        {
            for (int i = 0; i < m_subMenuList.ItemCount; ++i)
            {
                if (!m_subMenuList.GetItem(i).GetComponent<Toggle>().isOn)
                    continue;

                SubCalssIndex = i;
            }
            // The subclass is read from the newly selected row, so CurType and m_curtypeinfo
            // always match what is on screen.
            PackageType newtype = mygui_ext.GetData(m_subMenuList.GetItem(SubCalssIndex)) as PackageType;
            CurType = newtype.id;
            m_curtypeinfo = newtype;
            m_saleFlag = false;
            m_zengsongFlag = false;
            m_PetSplitFlag = false;
            updateItemList();
            UpdateSaleButtonState();
            UpdatePetSplitButton();
            upateGiveState();
            return;
        }
        // Select-all for selling picks only items that can be dealt; turning it off clears the
        // selection, but only when the list has items.
        if (id == "sellall")
        {
            List<ChItemPackage> itemlist = PluginMM.packageControl.model.packageTypeDic[CurType];
            bool isOn = ((Component)_cur_sender).GetComponent<Toggle>().isOn;
            if (isOn)
            {
                for (int i = 0; itemlist != null && i < itemlist.Count; i++)
                {
                    if (PackageUtils.isItemCanDeal(itemlist[i], false))
                        m_itemList.SelectItemByData(itemlist[i], true, false);
                }
            }
            else if (itemlist.Count != 0)
            {
                m_itemList.SelectNothing();
            }
            updateSaleBox();
            return;
        }
        // Select-all for splitting picks every item in the current type, with no quality check.
        if (id == "splitall")
        {
            List<ChItemPackage> itemlist = PluginMM.packageControl.model.packageTypeDic[CurType];
            bool isOn = ((Component)_cur_sender).GetComponent<Toggle>().isOn;
            if (isOn)
            {
                for (int i = 0; itemlist != null && i < itemlist.Count; i++)
                {
                    m_itemList.SelectItemByData(itemlist[i], true, false);
                }
            }
            else if (itemlist.Count != 0)
            {
                m_itemList.SelectNothing();
            }
            updatePetSplitBox();
            return;
        }
    }

    /// <summary>
    /// Runs before a toggle changes and can veto it by setting canceled on the event data.
    /// </summary>
    protected override void OnPreChange(string id)
    {
        // In sale mode, selecting an item that cannot be dealt is refused with a tip; nothing else
        // is checked in that mode.
        if (id.StartsWith("subitem") && m_saleFlag)
        {
            GameObject toggleitem = ((Component)_cur_event_data.item).gameObject;
            ChItemPackage iteminfo = mygui_ext.GetData(toggleitem) as ChItemPackage;
            if (!PackageUtils.isItemCanDeal(iteminfo, false))
            {
                BaseMM.notice.ShowTip(Lang.GetString("#PACKAGE_GIVE_ERROR"), false, false);
                _cur_event_data.canceled = true;
            }
            return;
        }

        if (!id.StartsWith("subitem") || !m_PetSplitFlag)
            return;

        GameObject splititem = ((Component)_cur_event_data.item).gameObject;
        ChItemPackage splitinfo = mygui_ext.GetData(splititem) as ChItemPackage;
        EquipBase equipinfo = DB.EquipBaseMap[splitinfo.equip_id];

        // Pets of quality 7 or more need confirmation before being selected for split: the change
        // is cancelled and a yes/no dialog is shown, and Yes turns the toggle on and updates the
        // split total.
        if (equipinfo.quality >= 7 && !splititem.GetComponent<UnityEngine.UI.Toggle>().isOn)
        {
            _cur_event_data.canceled = true;
            Action onClickYes = delegate ()
            {
                splititem.GetComponent<UnityEngine.UI.Toggle>().isOn = true;
                updatePetSplitBox();
            };

            string title = "";
            string content = Lang.GetString("#PACKAGE_CANNOT_SPLIT");
            CommonMessagePanel.ShowYesNo(title, content, onClickYes, null, "", 0);
        }
    }

    /// <summary>
    /// Handles button clicks by widget id; each branch returns so only one action runs per click.
    /// </summary>
    protected override void OnClick(string id)
    {
        // Row clicks only open the item tip while neither sale nor split mode is on.
        if (id.StartsWith("subitem"))
        {
            if (m_saleFlag || m_PetSplitFlag)
                return;
            ChItemPackage iteminfo = mygui_ext.GetData(_cur_sender) as ChItemPackage;
            PluginMM.packageControl.showItemTip(iteminfo);
            return;
        }
        // Sends the selected pets' ch_equip_id values as one split request; with nothing selected
        // a tip is shown and nothing is sent.
        if (id == "checkbutton")
        {
            List<object> itemlist = m_itemList.GetSelectedDataList();
            List<int> itemids = new List<int>();
            Hashtable msg = new Hashtable();
            for (int i = 0; i < itemlist.Count; i++)
            {
                ChItemPackage itemPackage = itemlist[i] as ChItemPackage;
                itemids.Add(itemPackage.ch_equip_id);
            }
            if (itemids.Count == 0)
            {
                BaseMM.notice.ShowTip(Lang.GetString("#PACKAGE_SPLIT_EMPTY"), false, false);
                return;
            }
            PluginMM.petenv.model.SendCardSplit(itemids, msg);
            return;
        }
        // Sells the selected stacks; with nothing selected the tip says either that nothing here
        // can be sold or that the player must pick items, depending on havedeal.
        if (id == "add_chirmas_sale_box/btt_check_sale")
        {
            List<PackChItemPackage.EquipSaleParam> saleItems = new List<PackChItemPackage.EquipSaleParam>();
            List<EquipBase> salelist = new List<EquipBase>();
            List<object> itemlist = m_itemList.GetSelectedDataList();
            List<ChItemPackage> _listpackage = PluginMM.packageControl.model.packageTypeDic[CurType];

            bool havedeal = false;
            for (int i = 0; i < _listpackage.Count; i++)
            {
                if (PackageUtils.isItemCanDeal(_listpackage[i], false))
                {
                    havedeal = true;
                    break;
                }
            }

            if (itemlist == null || itemlist.Count == 0)
            {
                if (!havedeal)
                    BaseMM.notice.ShowTip(Lang.GetString("#PACKAGE_SALE_NO_ITEM"), false, false);
                else
                    BaseMM.notice.ShowTip(Lang.GetString("#PACKAGE_SALE_SELECT_ITEM"), false, false);
                return;
            }

            for (int i = 0; i < itemlist.Count; i++)
            {
                PackChItemPackage.EquipSaleParam sale = new PackChItemPackage.EquipSaleParam();
                ChItemPackage itemPackage = itemlist[i] as ChItemPackage;
                sale.stack_num = itemPackage.stack_num;
                sale.equip_id = itemPackage.equip_id;
                sale.ch_equip_id = itemPackage.ch_equip_id;
                EquipBase equip = DB.EquipBaseMap[itemPackage.equip_id];
                salelist.Add(equip);
                saleItems.Add(sale);
            }
            // Sells at once when every item is below quality 5; otherwise the same sale is sent
            // only after the player confirms.
            bool isAllCanSale = checkSaleItem(salelist);
            if (isAllCanSale)
            {
                PluginMM.packageControl.model.SaleEquips(saleItems);
                return;
            }
            Action yourFunctionWhenClickYes = delegate ()
            {
                PluginMM.packageControl.model.SaleEquips(saleItems);
            };
            string title = "";
            string content = Lang.GetString("#TIP_SALE_MORE");
            CommonMessagePanel.ShowYesNo(title, content, yourFunctionWhenClickYes, null, "", 0);
            return;
        }
        // Extends storage in storage mode and the bag in every other mode.
        if (id == "center/time/packge_msgbtn/info/invite_payon")
        {
            if (m_type != STORAGETYPE)
            {
                PluginMM.packageControl.model.PackageExtend();
            }
            else
            {
                PluginMM.storage.model.StorageExtend();
            }
            return;
        }
        // Row action buttons: give mode opens the give list, Christmas gift mode opens the gift
        // send panel, and otherwise the ClickBtnInfo attached to the button chooses the action.
        if (id.StartsWith("package/"))
        {
            if (m_zengsongFlag && is_zengsongType())
            {
                ChItemPackage itempack = mygui_ext.GetData(_cur_sender) as ChItemPackage;
                PluginMM.packageControl.showGiveListpanel(itempack, DB.EquipBaseMap[itempack.equip_id]);
                return;
            }
            if (m_type == ChirmasGiftType)
            {
                ChItemPackage itempack = mygui_ext.GetData(_cur_sender) as ChItemPackage;
                PluginMM.christmas.showGiftSendPanel(DB.EquipBaseMap[itempack.equip_id], itempack, boxid);
                return;
            }
            ClickBtnInfo btninfo = mygui_ext.GetData(_cur_sender) as ClickBtnInfo;
            PluginMM.packageControl.ResolveItemFunctionClick(btninfo.clicktype, btninfo.iteminfo);
            return;
        }
        // Toggles sale mode; the sale button state is computed first because it can clear
        // m_saleFlag, and the give buttons and rows then follow the result.
        if (id == "package_set_place_label")
        {
            m_saleFlag = !m_saleFlag;
            UpdateSaleButtonState();
            upateGiveState();
            updateItemList();
            return;
        }
        if (id == "package_set_split_label")
        {
            m_PetSplitFlag = !m_PetSplitFlag;
            UpdatePetSplitButton();
            updatePetSplitBox();
            updateItemList();
            return;
        }
        // Enter and leave give mode; the give state is updated before the sale button because the
        // sale button is hidden while giving.
        if (id == "package_give_btn")
        {
            m_zengsongFlag = true;
            upateGiveState();
            UpdateSaleButtonState();
            updateItemList();
            return;
        }
        if (id == "package_cancel_give_btn")
        {
            m_zengsongFlag = false;
            upateGiveState();
            UpdateSaleButtonState();
            updateItemList();
            return;
        }
        // Starts mixing every mixable item of the current type, one request at a time through
        // autominx; an empty list is logged and nothing starts.
        if (id == "automixbtn")
        {
            List<ChItemPackage> itemlist = PluginMM.packageControl.model.packageTypeDic[CurType];
            List<ChItemPackage> sorteditemlist = getMixitemslist(itemlist);
            if (sorteditemlist == null || sorteditemlist.Count < 1)
            {
                Log.LogError("automix list is empty");
                return;
            }
            StartTask("autominx", autominx(sorteditemlist));
            return;
        }
        // One-key fetch from storage for the current type; with nothing stored a tip naming the
        // subclass title is shown instead.
        if (id == "center/time/invitenumber/invite_payon")
        {
            List<ChItemPackage> itemlist = PluginMM.storage.model.getitemlist(CurType);
            if (itemlist.Count != 0)
            {
                PluginMM.storage.model.SendOnekeyFetchitem(CurType);
                return;
            }
            BaseMM.notice.ShowTip(Lang.GetString("#PACKAGE_UPDATE_SPACE_2", m_curtypeinfo.title), false, false);
            return;
        }
        if (id == "left/more/storage")
        {
            PluginMM.storage.showlistpanel(CurType);
            return;
        }
        if (id == "left/more/package")
        {
            PluginMM.packageControl.ShowPackagePanel(STORAGETYPE);
        }
    }

    /// <summary>
    /// Returns false as soon as any item has quality 5 or more, which makes the sale ask for
    /// confirmation.
    /// </summary>
    bool checkSaleItem(List<EquipBase> salelist)
    {
        for (int i = 0; i < salelist.Count; i++)
        {
            if (salelist[i].quality >= 5)
                return false;
        }
        return true;
    }

    /// <summary>
    /// Sends one mix request per item and yields 500 to the task runner between them; it stops
    /// early when checkBagSize(true) returns true.
    /// </summary>
    IEnumerator autominx(List<ChItemPackage> itemlist)
    {
        for (int i = 0; i < itemlist.Count; i++)
        {
            if (PluginMM.packageControl.model.checkBagSize(true))
            {
                Log.LogInfo("测试--合成开始");
                yield break;
            }
            PluginMM.equipControl.model.SendChipMixtureEquip(itemlist[i].equip_id, true);
            yield return 500;
        }
    }
    /// <summary>
    /// Keeps only items that canItemHeCheng accepts, in their original order; an empty input gives
    /// an empty list.
    /// </summary>
    List<ChItemPackage> getMixitemslist(List<ChItemPackage> itemlist)
    {
        List<ChItemPackage> sorteditemlist = new List<ChItemPackage>();
        for (int i = 0; i < itemlist.Count; i++)
        {
            bool bt = PackageUtils.canItemHeCheng(itemlist[i]);
            if (bt)
            {
                sorteditemlist.Add(itemlist[i]);
            }
        }
        return sorteditemlist;
    }
    /// <summary>
    /// The auto-mix box shows only on types 9 and 19 outside sale mode, and only when at least 3
    /// items can be mixed, e.g. 2 gives no box and 4 shows the box with 4.
    /// </summary>
    void updateAutoMixBox(List<ChItemPackage> itemlist)
    {
        bool show = (CurType == 9 || CurType == 19) && !m_saleFlag;
        if (show)
        {
            List<ChItemPackage> sorteditemlist = getMixitemslist(itemlist);
            if (sorteditemlist.Count >= 3)
            {
                m_automixGo.SetActive(true);
                mygui_ext.SetText(mygui_ext.FindChild(m_automixGo, "num", false, true), Lang.GetString("#MIX_CHIPS_ONKEY", sorteditemlist.Count));
            }
            else
            {
                m_automixGo.SetActive(false);
            }
        }
        else
        {
            m_automixGo.SetActive(false);
        }
    }
}
