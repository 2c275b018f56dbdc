/*
 * Controls the package (inventory) UI: it opens and hides the bag, storage, gift, give and
 * item-source panels, shows item tips, builds chat share messages, handles clicked chat links and
 * carries out item function buttons. Each panel field is created on first use and then reused, and
 * every show or hide goes through ShowPanel with a ref to that cached field. Tip requests from any
 * entry point end in showItemTip(chiteminfo, equipBase), or in ShowShareItemTip for another
 * player's shared item, and both choose a tip panel from the item's package_type and
 * equip_sort_id. OnAppInit must run first, because it connects chat link clicks to
 * OnClickChatLink.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using entity;

partial class PackageControl : Control
{
    /// <summary>
    /// Package data that IsOwnJewel queries; the other methods here reach package data through
    /// PluginMM.packageControl.model instead.
    /// </summary>
    public PackageModel model;
    /// <summary>
    /// One shared panel for the BAG, ALLITEM, REPLACEEQUIP and SPECIAL_BOX modes; its m_type is
    /// reset on each show, so the last caller decides its mode.
    /// </summary>
    PackagePanel m_bagview;
    /// <summary>
    /// Panel for every package type that ShowPackagePanel does not send to the bag view.
    /// </summary>
    PackagePanel m_storageview;
    /// <summary>
    /// Shared by ShowItemGet and ShowPetGet, which tell it apart through getItemType.
    /// </summary>
    ItemGetPanel m_itemgetpanel;
    SelectBoxPanel m_boxselectpanel;
    PackageGiveListPanel m_givelistpanel;
    PackageGiveCountPanel m_givecountpanel;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        // Without this subscription, clicks on shared item, wing, petenv and shengqi links in chat
        // are never handled.
        PluginMM.chat_sys.model.OnClickLinkEvent += this.OnClickChatLink;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowBoxSelectpanel(entity.ChItemPackage iteminfo)
    {
        if (m_boxselectpanel == null)
        {
            m_boxselectpanel = new SelectBoxPanel();
        }
        // The item info is assigned after the panel is shown, while ShowGiftpanel and the give
        // panels assign their data before showing.
        ShowPanel<SelectBoxPanel>(ref m_boxselectpanel, true);
        m_boxselectpanel.ch_iteminfo = iteminfo;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowPackagePanel(int packagetype = (int)PackageType.BAG)
    {//1背包，2仓库
        // BAG opens the bag view and closes an open storage view, so both are never left visible
        // from this branch.
        if (packagetype == (int)PackageType.BAG)
        {
            if (m_bagview == null)
            {
                m_bagview = new PackagePanel();
            }
            ShowPanel<PackagePanel>(ref m_bagview, true);
            // The storage view is hidden only if it has already been created.
            if (m_storageview != null)
            {
                ShowPanel<PackagePanel>(ref m_storageview, false);
            }
            m_bagview.m_type = packagetype;
            return;
        }
        // These modes reuse the bag view but, unlike BAG, leave any open storage view as it is.
        if (packagetype == (int)PackageType.ALLITEM
            || packagetype == (int)PackageType.REPLACEEQUIP)
        {
            if (m_bagview == null)
            {
                m_bagview = new PackagePanel();
            }
            ShowPanel<PackagePanel>(ref m_bagview, true);
            m_bagview.m_type = packagetype;
        }
        else
        {
            // Every other type falls through to here. For example, packagetype 2 opens the storage
            // view with m_type 2 and leaves the bag view untouched.
            if (m_storageview == null)
            {
                m_storageview = new PackagePanel();
            }
            ShowPanel<PackagePanel>(ref m_storageview, true);
            m_storageview.m_type = packagetype;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowGiftpanel(int boxid)
    {
        if (m_bagview == null)
        {
            m_bagview = new PackagePanel();
        }
        // The box id and SPECIAL_BOX mode are set before showing, so the shared bag view opens in
        // gift mode; a later ShowPackagePanel call replaces m_type again.
        m_bagview.boxid = boxid;
        m_bagview.m_type = (int)PackageType.SPECIAL_BOX;
        ShowPanel<PackagePanel>(ref m_bagview, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void hideGiftPanel()
    {
        // Hides the shared bag view whatever mode it is in, including a plain bag opened through
        // ShowPackagePanel.
        ShowPanel<PackagePanel>(ref m_bagview, false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void showGiveListpanel(entity.ChItemPackage chinfo = null, entity.EquipBase baseinfo = null)
    {
        if (m_givelistpanel == null)
        {
            m_givelistpanel = new PackageGiveListPanel();
        }
        // Both fields are always overwritten, so an argument left out clears the value from an
        // earlier call to null.
        m_givelistpanel.base_info = baseinfo;
        m_givelistpanel.ch_info = chinfo;
        ShowPanel<PackageGiveListPanel>(ref m_givelistpanel, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void hidegivepanel()
    {
        ShowPanel<PackageGiveListPanel>(ref m_givelistpanel, false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void hidegiveCountpanel()
    {
        ShowPanel<PackageGiveCountPanel>(ref m_givecountpanel, false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void showGiveCountpanel(entity.FriendsData roleinfo, entity.ChItemPackage chinfo,
        entity.EquipBase baseinfo)
    {
        if (m_givecountpanel == null)
        {
            m_givecountpanel = new PackageGiveCountPanel();
        }
        // Unlike the give list panel, a null argument keeps the value from the previous call
        // instead of clearing it.
        if (chinfo != null)
        {
            m_givecountpanel.ch_info = chinfo;
        }
        if (baseinfo != null)
        {
            m_givecountpanel.base_info = baseinfo;
        }
        // The target role is always replaced, even when it is null.
        m_givecountpanel.roleinfo = roleinfo;
        ShowPanel<PackageGiveCountPanel>(ref m_givecountpanel, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsOwnJewel()
    {
        // The model decides how the bounds 2401 and 2409 of the sort id area are applied.
        return model.IsOwnEquipByEquipSortIdArea(2401, 2409);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowItemGet(int itemid)
    {
        if (m_itemgetpanel == null)
        {
            m_itemgetpanel = new ItemGetPanel();
        }
        // The same panel serves both item and pet sources; the type constant tells it how to read
        // NeedItemid.
        m_itemgetpanel.getItemType = ItemGetPanel.ItemType;
        m_itemgetpanel.NeedItemid = itemid;
        ShowPanel<ItemGetPanel>(ref m_itemgetpanel, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowPetGet(int petid)
    {
        if (m_itemgetpanel == null)
        {
            m_itemgetpanel = new ItemGetPanel();
        }
        m_itemgetpanel.getItemType = ItemGetPanel.PetType;
        m_itemgetpanel.NeedItemid = petid;
        // The id and type are written to the panel before the lookup, but the panel is shown only
        // when the pet entry is non-null.
        PetBase petbaseinfo = DB.PetBaseMap[petid];
        if (petbaseinfo != null)
        {
            ShowPanel<ItemGetPanel>(ref m_itemgetpanel, true);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendItemShare(int idItem, int ch_equipid = 0)
    {
        // Each share method repeats this pattern: the item's quality gives the color style, a
        // localized template gives the link content, and "{eid_<id>}" is the third argument. For
        // example, idItem 1001 gives param "{eid_1001}".
        EquipBase baseinfo = DB.EquipBaseMap[idItem];
        UnityEngine.UI.TextStyleId style_id = EntityUtils.GetColorStyleByQuality(baseinfo.quality);
        string name = baseinfo.title;
        string content = "";
        // The content carries the item id, the local role's gcid and the instance id.
        // OnClickChatLink reads these back to choose whether the tip may be shown and which
        // instance to show.
        content = string.Format(Lang.GetString("StrDefineItemShareChEquip"), idItem, PluginMM.role.model.role.gcid, ch_equipid);
        string param = "{eid_" + idItem + "}";
        Log.LogInfo("SendItemShare itemid style_id:{0} content:{1} name:{2} ", style_id.ToString(), content, baseinfo.title);
        // All four share methods send the same format key with the same argument order: style,
        // content, param.
        PluginMM.chat_sys.SendItemshare("StrDefinePackageSystemShareitemFormat", new string[] { style_id.ToString(), content, param });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendWingShare(int itemid, int figureid, int level, int quality, int prof)
    {
        EquipBase baseinfo = DB.EquipBaseMap[itemid];
        UnityEngine.UI.TextStyleId style_id = EntityUtils.GetColorStyleByQuality(baseinfo.quality);
        string name = baseinfo.title;
        // Wing content has no gcid, so the receiving side builds the tip only from the level,
        // figure, quality and prof values in the link.
        string content = string.Format(Lang.GetString("StrDefineItemShareWing"), itemid, level, figureid, quality, prof);
        string param = "{eid_" + itemid + "}";
        PluginMM.chat_sys.SendItemshare("StrDefinePackageSystemShareitemFormat", new string[] { style_id.ToString(), content, param });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendPetenvShare(int itemid, int chequipid, int barid, int posid)
    {
        EquipBase baseinfo = DB.EquipBaseMap[itemid];
        UnityEngine.UI.TextStyleId style_id = EntityUtils.GetColorStyleByQuality(baseinfo.quality);
        string name = baseinfo.title;
        // The bar and position ids travel in the link so that PetenvTipPanel.ShowChTip can locate
        // the shared item on the receiver's side.
        string content = string.Format(Lang.GetString("StrDefinePackageSystemSharepetenvFormat")
            , itemid, PluginMM.role.model.role.gcid, chequipid, barid, posid);
        string param = "{eid_" + itemid + "}";
        PluginMM.chat_sys.SendItemshare("StrDefinePackageSystemShareitemFormat", new string[] { style_id.ToString(), content, param });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendShengqiShare(int itemid, int temp_sortid, int pos_id)
    {
        EquipBase baseinfo = DB.EquipBaseMap[itemid];
        UnityEngine.UI.TextStyleId style_id = EntityUtils.GetColorStyleByQuality(baseinfo.quality);
        string name = baseinfo.title;
        // The content carries temp_sortid and pos_id, which OnClickChatLink passes on to
        // ShenqiTipsPanel.ShowForOtherPlayer.
        string content = string.Format(Lang.GetString("StrDefinePackageSystemSharesqFormat"),
            itemid, PluginMM.role.model.role.gcid,
            temp_sortid, pos_id);
        string param = "{eid_" + itemid + "}";
        PluginMM.chat_sys.SendItemshare("StrDefinePackageSystemShareitemFormat",
            new string[] { style_id.ToString(), content, param });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnClickChatLink(string id)
    {
        Log.LogInfo("OnClickChatLink id:{0}", id);
        // The link is dispatched on its prefix, and the first matching branch wins. Each branch
        // parses the link into a key/value dictionary with TextParser.ParseUrl and reads typed
        // values by key. A link matching no prefix is only logged.
        if (id.StartsWith(ChatSysModel.CHAT_LINK_ITEM))
        {
            var link_parma_dict = TextParser.ParseUrl(id);
            int itemid = StringDictUtils.GetInt(link_parma_dict, ChatSysModel.LINK_ITEM_PARAM_ITEM_ID);
            ulong gcid = (ulong)StringDictUtils.GetLong(link_parma_dict, ChatSysModel.LINK_ITEM_PARAM_GCID);
            int chequipid = StringDictUtils.GetInt(link_parma_dict, ChatSysModel.LINK_ITEM_PARAM_CH_EQUIP_ID);
            // Only item links check the area: the tip opens when the sharer's gcid is in the main
            // role's area, and otherwise a notice is shown.
            if (PluginMM.mainRole.IsSameArea(gcid))
            {
                ShowShareItemTip(chequipid, itemid, gcid);
            }
            else
            {
                string tip = Lang.GetString("StrDefineChatLinkOtherArea");
                // In the editor, the notice also shows both area ids derived from the gcids, to
                // make area mismatches visible.
                if (UnityEngine.Application.isEditor)
                {
                    tip = tip + " my_aid:" + ObjUtils.GetAidByGcid(PluginMM.role.model.role.gcid).ToString();
                    tip = tip + " target_aid:" + ObjUtils.GetAidByGcid(gcid).ToString();
                }
                BaseMM.notice.ShowTip(tip, false, false);
            }
        }
        else if (id.StartsWith(ChatSysModel.CHAT_LINK_WING))
        {
            var link_parma_dict = TextParser.ParseUrl(id);
            int chlevel = StringDictUtils.GetInt(link_parma_dict, ChatSysModel.LINK_ITEM_PARAM_LEVEL);
            int itemid = (int)StringDictUtils.GetLong(link_parma_dict, ChatSysModel.LINK_ITEM_PARAM_ITEM_ID);
            int chquality = StringDictUtils.GetInt(link_parma_dict, ChatSysModel.LINK_ITEM_PARAM_CHEQUALITY);
            int figureid = StringDictUtils.GetInt(link_parma_dict, ChatSysModel.LINK_ITEM_PARAM_FIGUREID);
            int prof = StringDictUtils.GetInt(link_parma_dict, ChatSysModel.LINK_ITEM_PARAM_PROF);
            // The values go to WingTipView in the order level, figure, item, quality, prof, which
            // differs from the order in which they are read.
            WingTipView.ShowShareTip(chlevel, figureid, itemid, chquality, prof);
        }
        else if (id.StartsWith(ChatSysModel.CHAT_LINK_PETENV))
        {
            var link_parma_dict = TextParser.ParseUrl(id);
            int itemid = StringDictUtils.GetInt(link_parma_dict, ChatSysModel.LINK_ITEM_PARAM_ITEM_ID);
            ulong gcid = (ulong)StringDictUtils.GetLong(link_parma_dict, ChatSysModel.LINK_ITEM_PARAM_GCID);
            int chequipid = StringDictUtils.GetInt(link_parma_dict, ChatSysModel.LINK_ITEM_PARAM_CH_EQUIP_ID);
            int barid = StringDictUtils.GetInt(link_parma_dict, ChatSysModel.LINK_ITEM_PARAM_BARID);
            int posid = StringDictUtils.GetInt(link_parma_dict, ChatSysModel.LINK_ITEM_PARAM_POSID);

            // Petenv links open the tip for the sharer's gcid without the area check that item
            // links get.
            PetenvTipPanel.ShowChTip(itemid, chequipid, barid, posid, gcid);
        }
        else if (id.StartsWith(ChatSysModel.CHAT_LINK_SHENGQI))
        {
            var link_parma_dict = TextParser.ParseUrl(id);
            int temp_sortid = StringDictUtils.GetInt(link_parma_dict, ChatSysModel.LINK_ITEM_PARAM_TEMP_SORT_ID);
            int itemid = (int)StringDictUtils.GetLong(link_parma_dict, ChatSysModel.LINK_ITEM_PARAM_ITEM_ID);
            int pos_id = (int)StringDictUtils.GetLong(link_parma_dict, ChatSysModel.LINK_ITEM_PARAM_POS_ID);
            ulong gcid = (ulong)StringDictUtils.GetLong(link_parma_dict, ChatSysModel.LINK_ITEM_PARAM_GCID);

            // The sharer's gcid is passed along so the panel can show that player's item.
            ShenqiTipsPanel.ShowForOtherPlayer(temp_sortid, pos_id, itemid, gcid);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowShareItemTip(int ch_equipid, int equipid, ulong gcid)
    {
        // Routing runs in order and the first match wins. Sort id 1080 gets a tip from the base
        // entry only, while the rest of the first group gets the other player's instance. Anything
        // unmatched falls back to a local base-only tip without the sharer's gcid.
        EquipBase itembase = DB.EquipBaseMap[equipid];
        if (itembase.package_type == 6
            || EquipUtils.IsPetTStarZhBei(itembase.equip_sort_id)
            || EquipUtils.IsDragonZhBei(itembase.equip_sort_id))
        {
            if (itembase.equip_sort_id == 1080)
            {
                EquipTipsPanel.Show(itembase, null, gcid);
            }
            else
            {
                EquipTipsPanel.ShowOtherPlayerZhbei(ch_equipid, equipid, gcid);
            }
        }
        else if (itembase.package_type == 7)
        {
            PetEquipTipsPanel.ShowOtherPlayerBaowu(ch_equipid, equipid, gcid);
        }
        else if (itembase.package_type == 21)
        {
            // Bar and position are 0 here because an item link carries neither of them.
            PetenvTipPanel.ShowChTip(equipid, ch_equipid, 0, 0, gcid);
        }
        else if (EquipUtils.IsHasExpireZhBei(itembase.equip_sort_id))
        {
            EquipTipsPanel.ShowOtherPlayerZhbei(ch_equipid, equipid, gcid);
        }
        else if (itembase.package_type == 13)
        {
            EquipTipsPanel.ShowOtherPlayerZhbei(ch_equipid, equipid, gcid);
        }
        else if (EquipUtils.IsSprite(itembase.equip_sort_id))
        {
            SpriteTipsPanel.Show(ch_equipid, equipid, gcid);
        }
        else if (EquipUtils.IsRune(itembase.equip_sort_id))
        {
            RuneTipsPanel.Show(ch_equipid, equipid, gcid);
        }
        else
        {
            showItemTip(null, itembase);
        }
    }

    ///<summary>显示物品悬浮窗</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void showItemTip(entity.ChItemPackage chiteminfo)
    {
        // chiteminfo must be non-null, since its equip_id is read to find the base entry.
        var itembase = DB.EquipBaseMap[chiteminfo.equip_id];
        showItemTip(chiteminfo, itembase);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void showDefalutDaojuTip(entity.ChItemPackage chiteminfo, EquipBase equipBase)
    {
        // Shows the instance tip when an owned item is given, and otherwise a tip from the base
        // entry alone.
        if (chiteminfo != null)
        {
            DaojuTipsPanel.Show(chiteminfo);
        }
        else
        {
            DaojuTipsPanel.Show(equipBase, false, null);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void showItemTip(entity.ChItemPackage chiteminfo, entity.EquipBase equipBase)
    {
        // Branches are tested in order and the first match wins. Every panel here gets 0 where
        // ShowShareItemTip passes the sharer's gcid.
        if (equipBase.package_type == 2 || equipBase.package_type == 3)
        {
            showDefalutDaojuTip(chiteminfo, equipBase);
        }
        else if (equipBase.package_type == 6
            || EquipUtils.IsPetTStarZhBei(equipBase.equip_sort_id)
            || EquipUtils.IsDragonZhBei(equipBase.equip_sort_id)
            || equipBase.package_type == 9
            || EquipUtils.IsHasExpireZhBei(equipBase.equip_sort_id)
            || equipBase.package_type == 13)
        {
            // Sort id 1080 always uses the base-entry tip and passes the instance only as extra
            // data, even when an owned item is given.
            if (equipBase.equip_sort_id == 1080)
            {
                EquipTipsPanel.Show(equipBase, chiteminfo, 0);
            }
            else if (chiteminfo == null)
            {
                EquipTipsPanel.Show(equipBase, null, 0);
            }
            else
            {
                EquipTipsPanel.ShowZhbei(chiteminfo, true, 0, true);
            }
        }
        else if (equipBase.package_type == 7)
        {
            if (chiteminfo == null)
            {
                PetEquipTipsPanel.Show(equipBase, 0, true);
            }
            else
            {
                PetEquipTipsPanel.Show(chiteminfo, 0, true);
            }
        }
        else if (equipBase.package_type == 10)
        {
            // Package type 10 opens the pet info for pet_base_id unless function_type is 54, which
            // falls back to the default tip.
            if (equipBase.function_type != 54)
            {
                SingePetInfoPanel.ShowPetInfo(equipBase.pet_base_id, 0);
            }
            else
            {
                showDefalutDaojuTip(chiteminfo, equipBase);
            }
        }
        else if (equipBase.package_type == 101)
        {
            if (chiteminfo != null)
            {
                WingTipView.ShowBagWing(chiteminfo);
            }
            else
            {
                WingTipView.ShowBagWing(equipBase, false);
            }
        }
        else if (EquipUtils.IsSprite(equipBase.equip_sort_id))
        {
            if (chiteminfo != null)
            {
                SpriteTipsPanel.Show(chiteminfo.ch_equip_id, chiteminfo.equip_id, 0);
            }
            else
            {
                // With no owned item, the negated base id is passed in the instance id slot; for
                // example, id 5003 is passed as -5003.
                SpriteTipsPanel.Show(-1 * equipBase.id, equipBase.id, 0);
            }
        }
        else if (EquipUtils.IsRune(equipBase.equip_sort_id))
        {
            if (chiteminfo != null)
            {
                RuneTipsPanel.Show(chiteminfo.ch_equip_id, chiteminfo.equip_id, 0);
            }
            else
            {
                RuneTipsPanel.Show(-1 * equipBase.id, equipBase.id, 0);
            }
        }
        else if (equipBase.package_type == 21)
        {
            if (chiteminfo != null)
            {
                PetenvTipPanel.ShowChTip(chiteminfo.equip_id, chiteminfo.ch_equip_id, 0, 0, 0);
            }
            else
            {
                PetenvTipPanel.ShowTip(equipBase.id);
            }
        }
        else
        {
            showDefalutDaojuTip(chiteminfo, equipBase);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowItemTip(int itemid)
    {
        // This overload, with a capital S, takes a bare item id and ends in showItemTip(null,
        // base), so it always shows a tip built from the base entry only.
        Log.LogInfo("ShowItemTip itemid:{0}", itemid);
        entity.EquipBase equipBase = DB.EquipBaseMap[itemid];
        showItemTip(equipBase);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void showItemTip(entity.EquipBase itembaseinfo)
    {
        showItemTip(null, itembaseinfo);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResolveItemFunctionClick(int clicktype, ChItemPackage packetinfo)
    {
        // The click type picks the action from the item's button, and the item's base entry
        // decides the details inside several cases. An unknown click type is only logged as an
        // error.
        int itemid = packetinfo.equip_id;
        int ch_equipid = packetinfo.ch_equip_id;
        ChEquip chequip = PluginMM.equipControl.model.GetEquipInfo(ch_equipid, itemid, 0);
        EquipBase itembaseinfo = DB.EquipBaseMap[itemid];
        switch (clicktype)
        {
            case 1:
                {
                    // In the use case, function_type is checked before batch use. For example, a
                    // batch-usable item with function_type 50 is still used one at a time, after
                    // the bag view is hidden.
                    if (itembaseinfo.equip_sort_id == 2101 && itembaseinfo.function_type == 51)
                    {
                        PluginMM.zuoqi.model.SendSkinDress(packetinfo.equip_id, packetinfo.ch_equip_id);
                    }
                    else if (itembaseinfo.function_type == 50)
                    {
                        ShowPanel<PackagePanel>(ref m_bagview, false);
                        PluginMM.packageControl.model.UseEquip(packetinfo, 1, 0);
                    }
                    else if (itembaseinfo.function_type == 62)
                    {
                        ShowBoxSelectpanel(packetinfo);
                    }
                    else if (itembaseinfo.function_type == 61)
                    {
                        int active_sub_id = itembaseinfo.function_value1;
                        ActiveSubBase activesub = DB.ActiveSubBaseMap[active_sub_id];
                        // The confirmation appears only if the team check allows entry into the
                        // activity named by function_value1; if it does not, nothing else happens
                        // here.
                        if (PluginMM.team.IsCanEntry(activesub.game_type_id, activesub.id, true, true))
                        {
                            CommonMessagePanel.ShowYesNo("",
                                Lang.GetString("StrDefineActiveEntryConfirm", itembaseinfo.title, activesub.child_game_title),
                                () => PluginMM.packageControl.model.UseEquip(packetinfo, 1, 0), null, "", 0);
                        }
                    }
                    else if (itembaseinfo.is_use_batch == 1 && packetinfo.stack_num > 1)
                    {
                        // The stack count is passed as both the limit and the start value. For
                        // example, with stack_num 5 the input opens at 5, and the chosen number
                        // goes to UseEquip.
                        CommonNumberInputPanel.ShowUse(Lang.GetString("StrDefineUseCountTitle"), packetinfo.stack_num, packetinfo.stack_num,
                            Lang.GetString("StrDefineNumberInputPanelHint"),
                            (Action<int>)((int num) =>
                            {
                                PluginMM.packageControl.model.UseEquip(packetinfo, num, 0);
                            }), null);
                    }
                    else
                    {
                        PluginMM.packageControl.model.UseEquip(packetinfo, 1, 0);
                    }
                }
                break;
            case 2:
                // Function ids 21 and 20 gate the two jewel tabs, and a closed function shows the
                // same notice as case 5.
                if (PluginMM.func_open.IsFuncOpen(21))
                {
                    PluginMM.equip_jewel_ctrl.ShowMainPanel("jewel_box_tab", packetinfo.equip_id.ToString());
                }
                else
                {
                    BaseMM.notice.ShowTip(Lang.GetString("StrDefineFuncNotOpen"), false, false);
                }
                break;
            case 3:
                if (PluginMM.func_open.IsFuncOpen(20))
                {
                    PluginMM.equip_jewel_ctrl.ShowMainPanel("jewel_main_tab", "");
                }
                else
                {
                    BaseMM.notice.ShowTip(Lang.GetString("StrDefineFuncNotOpen"), false, false);
                }
                break;
            case 5:
                BaseMM.notice.ShowTip(Lang.GetString("StrDefineFuncNotOpen"), false, false);
                break;
            case 6:
                // Sort id 1080 and dragon items open their own panels, and everything else is
                // dressed directly.
                if (itembaseinfo.equip_sort_id == 1080)
                {
                    PluginMM.goddess.ShowGoddessPanel("goddess_main_tab", 0);
                }
                else if (EquipUtils.IsDragonZhBei(itembaseinfo))
                {
                    PluginMM.dailytask.GotoFunction(293, 0, 0);
                }
                else
                {
                    PluginMM.equipBarControl.DressEquip(packetinfo, 1);
                }
                break;
            case 7:
                PluginMM.pet.ShowMainPanel("pet_main_tab", "");
                break;
            case 8:
                PluginMM.petEquipControl.ShowMainPanel("pet_equip_tab", "");
                break;
            case 9:
                if (PluginMM.func_open.IsFuncOpenAndTip(44))
                {
                    PluginMM.petEquipControl.ShowMainPanel("pet_equip_open_tab", "");
                }
                break;
            case 10:
                // Conditions are tested in order and the first match wins. Matching items are
                // combined, opened as a tip or used as a whole stack; for example, a package_type
                // 12 item with stack_num 8 calls UseEquip with 8. If nothing matches, nothing
                // happens.
                if (itembaseinfo.package_type == 10)
                {
                    PackageUtils.petChipHeChengReq(packetinfo);
                }
                else if (itembaseinfo.package_type == 9)
                {
                    EquipTipsPanel.ShowZhbei(packetinfo, true, 0, true);
                }
                else if (itembaseinfo.package_type == 12)
                {
                    PluginMM.packageControl.model.UseEquip(packetinfo, packetinfo.stack_num, 0);
                }
                else if (itembaseinfo.equip_sort_id == 2313)
                {
                    EquipTipsPanel.ShowZhbei(packetinfo, true, 0, true);
                }
                else if (itembaseinfo.equip_sort_id == 2801)
                {
                    PluginMM.equipControl.model.SendChipMixtureEquip(itemid, false);
                }
                else if (itembaseinfo.equip_sort_id == 2901
                    || itembaseinfo.equip_sort_id == 3101
                    || itembaseinfo.equip_sort_id == 3201)
                {
                    PluginMM.packageControl.model.UseEquip(packetinfo, packetinfo.stack_num, 0);
                }
                else if (itembaseinfo.package_type == 19)
                {
                    PluginMM.equipControl.model.SendChipMixtureEquip(itemid, false);
                }
                else if (itembaseinfo.package_type == 17)
                {
                    PluginMM.packageControl.model.UseEquip(packetinfo, packetinfo.stack_num, 0);
                }
                break;
            case 11:
                ShowItemGet(itemid);
                break;
            case 12:
                PluginMM.pet.ShowMainPanel("pet_main_tab", "");
                break;
            case 13:
                PluginMM.pet.ShowMainPanel("pet_sub_tab", "");
                break;
            case 14:
                PluginMM.wing.model.WearWingReq(packetinfo.ch_equip_id);
                break;
            case 15:
                PluginMM.role.ShowWingPanel(packetinfo);
                break;
            case 16:
                // The function to jump to comes from the item's own open_function_id.
                PluginMM.dailytask.GotoFunction(itembaseinfo.open_function_id, 0, 0);
                break;
            case 17:
                if (PluginMM.func_open.IsFuncOpen(114))
                {
                    // A nonzero ring equip id is taken to mean the role owns a ring; otherwise a
                    // notice is shown instead of the ring tab.
                    if (PluginMM.mojie.model.GetRingEquipId() != 0)
                    {
                        PluginMM.role.ShowMainRolePanel("role_ring_tab", "");
                    }
                    else
                    {
                        BaseMM.notice.ShowTip(Lang.GetString("StrDefineRingNotOwned"), false, false);
                    }
                }
                else
                {
                    BaseMM.notice.ShowTip(Lang.GetString("StrDefineFuncNotOpen"), false, false);
                }
                break;
            case 18:
                RenamePanel.ShowRenamePanel();
                break;
            case 19:
                {
                    // function_value2 must hold a "reward_list" of rows, each with an equip id at
                    // index 0 and a count at index 1. Both must be boxed ints, because the
                    // unboxing casts fail for any other type. A null list shows nothing.
                    ArrayList rewardlist = HashtableUtils.GetArrayList(itembaseinfo.function_value2, "reward_list");
                    if (rewardlist != null)
                    {
                        List<EquipItem> items = new List<EquipItem>();
                        for (int i = 0; i < rewardlist.Count; i++)
                        {
                            ArrayList row = (ArrayList)rewardlist[i];
                            EquipItem item = new EquipItem();
                            item.equip_id = (int)row[0];
                            item.stack_num = (int)row[1];
                            items.Add(item);
                        }
                        // The panel key is built from function_value1, for example "reward_box_7",
                        // and confirming the panel uses one item.
                        CommonRewardPanel.ShowRewardPanel(Lang.GetString("StrDefineRewardPanelTitle"), items,
                            Lang.GetString("StrDefineRewardPanelButton"), "reward_box_" + itembaseinfo.function_value1, true,
                            () => PluginMM.packageControl.model.UseEquip(packetinfo, 1, 0), true);
                    }
                }
                break;
            case 20:
                PluginMM.gang.showChangenamePanel();
                break;
            case 21:
                PluginMM.role.ShowMainRolePanel("role_info_tab", "role_sub_1");
                break;
            case 22:
                {
                    Character role = PluginMM.role.model.role;
                    // A nonzero lover_cid leads to the divorce confirmation; otherwise the item is
                    // offered as a sex change.
                    if (role.lover_cid != 0)
                    {
                        CommonMessagePanel.ShowYesNo("", Lang.GetString("StrDefineDivorceConfirm"),
                            () => PluginMM.lovers.ShowDivorcePanel(), null, "", 0);
                    }
                    else
                    {
                        // gender 2 selects the "B" gender name and any other value selects the "A"
                        // name.
                        string gendername = role.gender == 2
                            ? Lang.GetString("StrDefineGenderNameB")
                            : Lang.GetString("StrDefineGenderNameA");
                        CommonMessagePanel.ShowYesNo("",
                            Lang.GetString("StrDefineChangeSexConfirm", CharacterUIExt.GetJobName(role.prof), gendername),
                            () => PluginMM.role.model.SendChangeSex(), null, "", 0);
                    }
                }
                break;
            case 23:
                PluginMM.dailytask.GotoFunction(132, 0, 0);
                break;
            case 24:
                PluginMM.dailytask.GotoFunction(158, 0, 0);
                break;
            case 25:
                PluginMM.petEquipControl.ShowMainPanel("pet_equip_sub_tab", "");
                break;
            case 26:
                PluginMM.dhh_fruit.ShowDHHFruitPanel();
                break;
            case 27:
                PluginMM.role.ShowMainRolePanel("role_info_tab", "role_sub_2");
                break;
            case 28:
                PluginMM.role.ShowMainRolePanel("role_info_tab", "role_sub_3");
                break;
            case 29:
                PluginMM.storage.model.SendFetchitem(itemid, ch_equipid);
                break;
            case 30:
                PluginMM.cardschest.ShowCardsChestPanel(ch_equipid, itemid);
                break;
            case 31:
                PluginMM.pet.ShowMainPanel("pet_extra_tab", "");
                break;
            default:
                Log.LogError("ResolveItemFunctionClick unknown clicktype:{0}", clicktype);
                break;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetEquipTitleNum(int equip_id, bool return_null_if_none)
    {
        EquipBase itembaseinfo = DB.EquipBaseMap[equip_id];
        string retstr = null;
        {
            // The count comes from the package model and the title from the base entry. For
            // example, "Potion" with 3 owned gives "Potion(3)". With 0 owned it gives null when
            // return_null_if_none is true, and "Potion(0)" when it is false.
            int sub_num = PluginMM.packageControl.model.GetEquipNumberByID(equip_id);
            if (sub_num > 0 || !return_null_if_none)
            {
                retstr = string.Format("{0}({1})", itembaseinfo.title, sub_num);
            }
        }
        return retstr;
    }

}
