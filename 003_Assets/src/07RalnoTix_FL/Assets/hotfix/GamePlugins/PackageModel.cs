/*
 * Keeps the client's copy of the player's bag, filling and patching it from server messages, and
 * derives red-dot flags, bag-full checks and item orderings from it. OnAppInit registers the
 * message handlers. OnPackageGet resets everything, rebuilds the category tree from
 * DB.PackageTypeList and feeds the full item list to updateItems with firstFlag true. Later
 * OnGetPackageItem patches pass firstFlag false, so new-item marks, chip tips, wing tips and
 * OnPackageItemUpdate fire only for changes after the first load. packageDic (keyed by order_by)
 * and packageTypeDic (keyed by package type) hold the same ChItemPackage objects, so every add or
 * remove must touch both.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System.Text;
using entity;
using mygui2;

class PackageModel : Model
{
    /// <summary>
    /// Read by CheckEquipNum to open the item-get panel when a count falls short; this class never
    /// assigns it.
    /// </summary>
    public PackageControl control;
    /// <summary>
    /// Raised at the end of every updateItems call, the first full load included.
    /// </summary>
    public event Action OnPackageUpdate;
    /// <summary>
    /// Raised only by incremental updates (firstFlag false), never by the first full load.
    /// </summary>
    public event Action OnPackageItemUpdate;
    /// <summary>
    /// Raised after each updateItems call and again whenever an update message carries a nonzero
    /// size_show.
    /// </summary>
    public event Action OnPackageSizeUpdate;

    /// <summary>
    /// Maps a slot's order_by to its item; each entry is also held, as the same object, in the
    /// packageTypeDic list for its base package_type.
    /// </summary>
    public Dictionary<int, ChItemPackage> packageDic = new Dictionary<int, ChItemPackage>();
    /// <summary>
    /// Keys are the ids of child rows of DB.PackageTypeList, each created with an empty list by
    /// initClassList; items are appended in arrival order and only reordered when a caller sorts a
    /// list returned by GetItemList.
    /// </summary>
    public Dictionary<int, List<ChItemPackage>> packageTypeDic = new Dictionary<int, List<ChItemPackage>>();
    /// <summary>
    /// These seven flags are recomputed together by updateRedFlag and combined by updateRedFlagview
    /// into the package red dot.
    /// </summary>
    public bool equip_chip_redflag;
    public bool pet_chip_redflag;
    public bool god_chip_redflag;
    public bool avator_chip_redflag;
    public bool other_chip_redflag;
    public bool equip_redflag;
    public bool twostar_redflag;
    /// <summary>
    /// Top-level package categories with their child types; cleared and rebuilt on each full
    /// package get.
    /// </summary>
    public List<PackageModel.BigclassInfo> BigClassList = new List<PackageModel.BigclassInfo>();
    /// <summary>
    /// Bag capacity from the server's size_show; a bag counts as full when packageDic.Count reaches
    /// this value.
    /// </summary>
    public int bagSize;
    /// <summary>
    /// Set to true whenever initClassList runs.
    /// </summary>
    private bool ClassInitFlag;
    /// <summary>
    /// Better items found while the right tip bar is hidden; CheckMainUiNotify clears it at the
    /// start of each pass.
    /// </summary>
    public List<ChItemPackage> GoodItemList = new List<ChItemPackage>();

    /// <summary>
    /// The type passed with each opcode is the message class its handler later casts the object
    /// back to with as.
    /// </summary>
    public override void OnAppInit()
    {
        PluginMM.equipBarControl.model.OnEquipBarItemUpdate += udpateequipbar;

        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHITEM_PACKAGE_GET, OnPackageGet, typeof(PackChItemPackage.M2C_CHITEM_PACKAGE_GET));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHITEM_PACKAGE_UPDATE, OnGetPackageItem, typeof(PackChItemPackage.M2C_CHITEM_PACKAGE_UPDATE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHITEM_PACKAGE_EXTEND, OnPackageExtend, typeof(PackChItemPackage.M2C_CHITEM_PACKAGE_EXTEND));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHITEM_PACKAGE_EQUIP_SALE, OnEqipSale, typeof(PackChItemPackage.M2C_CHITEM_PACKAGE_EQUIP_SALE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_EQUIP_USE_EQUIP, OnUseEquip, typeof(PackUseFunctionEquip.M2C_CH_EQUIP_USE_EQUIP));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_EQUIP_GIFT_EQUIP_LIST, OnRecvGiftList, typeof(PackUseFunctionEquip.M2C_CH_EQUIP_GIFT_EQUIP_LIST));
    }

    /// <summary>
    /// Any equip-bar change can change which bag equipment counts as better, so every red flag is
    /// recomputed rather than only equip_redflag.
    /// </summary>
    private void udpateequipbar(ChItemBar barinfo)
    {
        updateRedFlag();
    }

    /// <summary>
    /// Only item data is cleared; BigClassList and bagSize stay until the next OnPackageGet
    /// rebuilds them. With packageTypeDic empty, OnGetPackageItem drops item patches until that
    /// full get arrives.
    /// </summary>
    public override void OnRestart()
    {
        packageDic.Clear();
        packageTypeDic.Clear();
        GoodItemList.Clear();
    }

    /// <summary>
    /// Runs in two passes so that a child row listed before its parent in DB.PackageTypeList still
    /// finds its parent, because every top-level BigclassInfo already exists before any child is
    /// attached. OnPackageGet clears both collections first; Dictionary.Add would throw on an id
    /// already present.
    /// </summary>
    private void initClassList()
    {
        ClassInitFlag = true;

        foreach (PackageType packageinfo in DB.PackageTypeList)
        {
            if (packageinfo.parent_id == 0)
            {
                PackageModel.BigclassInfo bigclass = new PackageModel.BigclassInfo();
                bigclass.subclass = new List<PackageType>();
                bigclass.bigclassinfo = packageinfo;
                BigClassList.Add(bigclass);
            }
        }

        foreach (PackageType packageinfo in DB.PackageTypeList)
        {

            if (packageinfo.parent_id != 0)
            {
                for (int n = 0; n < BigClassList.Count; n++)
                {
                    if (packageinfo.parent_id == BigClassList[n].bigclassinfo.id)
                    {
                        BigClassList[n].subclass.Add(packageinfo);
                    }
                }
                // Only child types get an item list, so a top-level id is never a key and
                // GetItemList returns null for it.
                List<ChItemPackage> package = new List<ChItemPackage>();
                packageTypeDic.Add(packageinfo.id, package);
            }
        }
    }

    /// <summary>
    /// Clears is_new when the equip_id sits on the equip bar, is embedded as a jewel or is held as
    /// a pet baowu item. Otherwise it looks up the first bag entry with the same equip_id: none
    /// found sets is_new true, a found entry that is new also sets it true, and a found entry that
    /// is not new leaves the flag as it was. For an existing slot the found entry can be the item
    /// itself.
    /// </summary>
    private void isNewItem(ChItemPackage iteminfo)
    {
        ChItemPackage item = null;

        if (PluginMM.equipBarControl.model.GetItemBarByEuqipId(iteminfo.equip_id) != null)
        {
            iteminfo.is_new = false;
            return;
        }

        if (PluginMM.equip_jewel_ctrl.model.isEmbedByJewelEid(iteminfo.equip_id))
        {
            iteminfo.is_new = false;
            return;
        }

        if (PluginMM.petEquipControl.model.GetBaowuItemByEquipId(iteminfo.equip_id) != null)
        {
            iteminfo.is_new = false;
            return;
        }

        item = GetItemByEquipid(iteminfo.equip_id);

        if (item == null)
        {
            iteminfo.is_new = true;
        }
        else
        {
            if (item.is_new)
            {
                iteminfo.is_new = true;
            }
        }
    }

    /// <summary>
    /// Returns true only when a scene is loaded and its scene_sort_id is 1 or 3; with no scene it
    /// returns false.
    /// </summary>
    public bool IsRightScene()
    {
        SceneBase sceneInfo = PluginMM.scene.model.scene_base;
        bool res = false;
        bool isFBScene = false;
        if (sceneInfo != null)
        {
            if (sceneInfo.scene_sort_id == 1 || sceneInfo.scene_sort_id == 3)
            {
                isFBScene = true;
            }
            else
            {
                isFBScene = false;
            }
        }
        else
        {
            return false;
        }
        res = isFBScene;
        return res;
    }

    /// <summary>
    /// For chip-type items only, shows a tip with the title, the current stack and the number
    /// needed. It shows nothing outside the scenes IsRightScene accepts, or while RouteLuckLogic or
    /// RouteZBLogic is showing. updateItems calls it only for incremental updates.
    /// </summary>
    private void ShowChipProcess(ChItemPackage packageItem, EquipBase equipinfo)
    {
        if (PackageUtils.isChipType(equipinfo))
        {
            int curNum = packageItem.stack_num;
            int NeedNum = PackageUtils.GetChipNeedNum(equipinfo);

            bool rs = IsRightScene();

            if (!rs)
            {
                return;
            }

            if (RouteLuckLogic.Showing)
            {
                return;
            }

            if (RouteZBLogic.Showing)
            {
                return;
            }

            if (rs)
            {
                BaseMM.notice.ShowTip(Lang.GetString("GetChip", equipinfo.title, curNum, NeedNum));
            }

        }
    }

    /// <summary>
    /// Applies a batch of slot changes keyed by order_by. A known slot with stack_num 0 is removed
    /// from both dictionaries; a known slot with any other value has the message copied onto the
    /// existing object; an unknown slot with a null or nonzero stack is created and indexed in
    /// both. The touched items then have their equip details requested in one call, red flags are
    /// recomputed and the events raised. Incremental batches also clean expired tips and check for
    /// better items to announce.
    /// </summary>
    private void updateItems(List<PackChItemPackage.ItemPackage> items, bool firstFlag)
    {
        // Maps ch_equip_id to equip_id for every updated or added item; it is the batch passed to
        // GetEquipsInfo after the loop.
        Dictionary<int, int> ch_equipid_dic = new Dictionary<int, int>();
        // Candidates for CheckMainUiNotify: existing slots whose stack grew, and new slots whose
        // ch_equip_id was not yet recorded in this batch.
        List<ChItemPackage> teshuequip = new List<ChItemPackage>();
        foreach (PackChItemPackage.ItemPackage item in items)
        {
            // On the first load a missing stack_num is treated as 1. On incremental patches it
            // stays null, which counts as "not a delete" in both branches below.
            if (firstFlag)
            {
                if (item.stack_num == null)
                {
                    item.stack_num = 1;
                }
            }

            bool iswingflag = false;
            ChItemPackage wingitem = null;
            ChItemPackage oldpackageitem = null;

            if (packageDic.TryGetValue((int)item.order_by, out oldpackageitem))
            {
                // The package type is taken from the stored item's equip_id, since the delete
                // message is only matched by order_by. The first entry with that order_by is
                // removed from the type list before the slot leaves packageDic.
                if (item.stack_num != null && item.stack_num == 0)
                {
                    int package_type = DB.EquipBaseMap[oldpackageitem.equip_id].package_type;
                    List<ChItemPackage> package_item = null;
                    if (packageTypeDic.TryGetValue(package_type, out package_item))
                    {
                        for (int i = 0; i < package_item.Count; i++)
                        {
                            if (package_item[i].order_by == item.order_by)
                            {
                                package_item.RemoveAt(i);
                                break;
                            }
                        }
                    }
                    else
                    {
                        Log.LogError(@"this package type is not exist!!!, type = {0}", package_type);
                    }
                    packageDic.Remove((int)item.order_by);
                }
                else
                {
                    EquipBase baseinfo = DB.EquipBaseMap[oldpackageitem.equip_id];
                    // Compared before the copy below overwrites the old stack. Example: a stored
                    // stack of 3 and an incoming 5 queues the item; an incoming 2 does not.
                    if (null != item.stack_num && item.stack_num > oldpackageitem.stack_num)
                    {
                        teshuequip.Add(oldpackageitem);
                    }
                    // Copying onto the existing object keeps the same reference that
                    // packageTypeDic already holds, so the type list shows the new values without
                    // being touched.
                    ConvertUtils.CopyProbufFields(item, oldpackageitem);

                    if (firstFlag == false)
                    {
                        isNewItem(oldpackageitem);
                        ShowChipProcess(oldpackageitem, baseinfo);
                    }

                    packageDic[(int)item.order_by] = oldpackageitem;

                    ch_equipid_dic[oldpackageitem.ch_equip_id] = oldpackageitem.equip_id;
                }
            }
            else
            {
                // A stack of 0 for an unknown slot has nothing to delete and is ignored.
                if (item.stack_num == null || item.stack_num != 0)
                {
                    ChItemPackage package_item = new ChItemPackage();
                    package_item = ConvertUtils.CopyProbufFields(item, package_item);

                    EquipBase baseinfo = DB.EquipBaseMap[package_item.equip_id];

                    // An item with no static data is logged and skipped before it is stored in
                    // either dictionary.
                    if (null == baseinfo)
                    {
                        Log.LogError("item with equip_id {0} not found!!!", package_item.equip_id);
                        continue;
                    }
                    if (firstFlag == false)
                    {
                        isNewItem(package_item);
                        ShowChipProcess(package_item, baseinfo);
                    }
                    int package_type = baseinfo.package_type;
                    packageDic[(int)item.order_by] = package_item;
                    // A type-0 item is logged but still stored in packageDic; the packageTypeDic
                    // lookup below logs again if no list exists for its type.
                    if (package_type == 0)
                    {
                        Log.LogError(@"equip package_type == 0!!!, equip_id = {0}", package_item.equip_id);
                    }
                    // The wing tip needs an incremental update, package type 101, a profession
                    // matching the role and no fitting wing found by haveFitWing. That check runs
                    // before this item is appended to the type-101 list below, so it reports
                    // whether a fitting wing was already owned. Appending first would make it
                    // always find this item and never set the flag.
                    if (firstFlag == false &&
                        package_type == 101 &&
                        !haveFitWing() &&
                        baseinfo.prof == PluginMM.role.model.role.prof)
                    {
                        iswingflag = true;
                        wingitem = package_item;
                    }
                    List<ChItemPackage> type_items = null;
                    if (packageTypeDic.TryGetValue(package_type, out type_items))
                    {
                        packageTypeDic[package_type].Add(package_item);
                    }
                    else
                    {
                        Log.LogError(@"this package type is not exist!!!, type = {0} , baseinfo_id = {1},name = {2}", package_type, package_item.equip_id, DB.EquipBaseMap[package_item.equip_id].title);
                    }

                    // A new item is queued for notification once per ch_equip_id in this batch;
                    // later items sharing that id are still stored but not queued.
                    if (!ch_equipid_dic.ContainsKey(package_item.ch_equip_id))
                    {
                        ch_equipid_dic.Add(package_item.ch_equip_id, package_item.equip_id);
                        teshuequip.Add(package_item);
                    }
                }
            }

            // The wing tip goes out only while the role's current wing quality is 0.
            if (iswingflag)
            {
                if (PluginMM.wing.model.RoleWingInfo.quality == 0)
                {
                    GetGoodItem(wingitem);
                }
            }
        }

        // One request per batch, covering every item updated or added above.
        PluginMM.equipControl.model.GetEquipsInfo(ch_equipid_dic);


        updateRedFlag();

        // The first load raises only OnPackageUpdate and OnPackageSizeUpdate; incremental batches
        // also raise OnPackageItemUpdate first.
        if (firstFlag == false && OnPackageItemUpdate != null)
            OnPackageItemUpdate();
        if (OnPackageUpdate != null)
            OnPackageUpdate();
        if (OnPackageSizeUpdate != null)
            OnPackageSizeUpdate();
        if (firstFlag == false)
        {
            PluginMM.mainui.right_tipbar.CleanExpiryItem();
            CheckMainUiNotify(teshuequip);
        }

    }

    //是否有适合翅膀
    private bool haveFitWing()
    {
        // Type 101 must be a key in packageTypeDic, which initClassList creates, or the indexer
        // throws. It returns true as soon as one stored item's base prof equals the role's prof.
        int itemType = 101;
        List<ChItemPackage> item = packageTypeDic[itemType];
        int itemN = item.Count;
        int playerPro = PluginMM.role.model.role.prof;
        bool haveFitWing = false;
        if (itemN > 0)
        {
            for (int i = 0; i < item.Count; i++)
            {
                EquipBase eB = DB.EquipBaseMap[item[i].equip_id];
                if (eB.prof == playerPro)
                {
                    haveFitWing = true;
                    break;
                }
            }
        }
        return haveFitWing;
    }

    private bool haveBetterEquip()
    {
        // True when any type-6 item is judged better by IsBetterZhBei; the scan stops at the first
        // hit.
        List<ChItemPackage> item = GetItemList(6);
        bool haveBetter = false;
        for (int i = 0; i < item.Count; i++)
        {
            ChItemPackage eItem = item[i];
            if (PluginMM.equipBarControl.IsBetterZhBei(eItem.ch_equip_id, eItem.equip_id))
            {
                haveBetter = true;
                break;
            }
        }
        return haveBetter;
    }

    /// <summary>
    /// Each chip flag comes from one type list: 9 equip, 10 pet, 12 god, 13 avator, 17 other and 19
    /// twostar, and equip_redflag from type 6. Each of these types must exist in packageTypeDic,
    /// because GetItemList returns null otherwise and haveItemCanHecheng reads Count.
    /// </summary>
    private void updateRedFlag()
    {
        List<ChItemPackage> item;
        item = GetItemList(9);
        equip_chip_redflag = haveItemCanHecheng(item);

        item = GetItemList(10);
        pet_chip_redflag = haveItemCanHecheng(item);

        item = GetItemList(12);
        god_chip_redflag = haveItemCanHecheng(item);

        item = GetItemList(13);
        avator_chip_redflag = haveItemCanHecheng(item);

        item = GetItemList(17);
        other_chip_redflag = haveItemCanHecheng(item);

        item = GetItemList(19);
        twostar_redflag = haveItemCanHecheng(item);

        equip_redflag = haveBetterEquip();

        updateRedFlagview();
        
    }

    private void updateRedFlagview()
    {
        // While function 9 is not open the red dot is left as it is, neither added nor removed.
        if (!PluginMM.func_open.IsFuncOpen(9))
        {
            return;
        }

        // Bag fullness alone is enough: with bagSize 100 and 100 stored slots the dot is added
        // even when every flag is false.
        if (god_chip_redflag || other_chip_redflag || twostar_redflag || pet_chip_redflag || equip_redflag || equip_chip_redflag || avator_chip_redflag || packageDic.Count >= bagSize)
        {
            UILogic.AddFlag("FunctionPackage", FlagType.RedDot);
        }
        else
        {
            UILogic.RemoveFlag("FunctionPackage");
        }
    }


    /// <summary>
    /// Queues the item while the right tip bar is hidden; otherwise it hands the item straight to
    /// the tip bar.
    /// </summary>
    public void GetGoodItem(ChItemPackage item)
    {
        if (!PluginMM.mainui.right_tipbar.Visible)
        {
            GoodItemList.Add(item);
        }
        else
        {
            PluginMM.mainui.right_tipbar.AddTip(item);
        }
    }

    /// <summary>
    /// Only types 6 and 102 are considered. Items in the dress-task list from TaskUtils and items
    /// not judged better by IsBetterZhBei are skipped, and the rest go through GetGoodItem.
    /// Clearing first drops anything queued by earlier batches.
    /// </summary>
    public void CheckMainUiNotify(List<ChItemPackage> items)
    {
        GoodItemList.Clear();
        foreach (ChItemPackage item in items)
        {
            int equip_id = item.equip_id;
            EquipBase baseinfo = DB.EquipBaseMap[equip_id];

            if (baseinfo.package_type == 6 || baseinfo.package_type == 102)
            {
                List<int> SPEquipId = TaskUtils.GetDressTaskZhbeiEquipId();
                if (SPEquipId.Contains(baseinfo.id))
                {
                    continue;
                }
                if (!PluginMM.equipBarControl.IsBetterZhBei(item.ch_equip_id, item.equip_id))
                {
                    continue;
                }
                GetGoodItem(item);
            }

        }
    }

    /// <summary>
    /// Returns the live list held in packageTypeDic, not a copy, so sorting or editing it changes
    /// the stored order; an unknown type gives null.
    /// </summary>
    public List<ChItemPackage> GetItemList(int packagetype)
    {
        List<ChItemPackage> package_item;
        if (packageTypeDic.TryGetValue(packagetype, out package_item))
        {
            return package_item;
        }
        return null;
    }

    public bool isBox(int itemid)
    {
        EquipBase baseinfo = DB.EquipBaseMap[itemid];

        bool isbox = false;

        // Only sort id 2101 counts, and then only with function_type 2, 3, 20, 22 or 24.
        if (baseinfo.equip_sort_id == 2101)
        {
            if (baseinfo.function_type == 2)
            {
                isbox = true;
            }

            if (baseinfo.function_type == 3)
            {
                isbox = true;
            }

            if (baseinfo.function_type == 24)
            {
                isbox = true;
            }

            if (baseinfo.function_type == 20)
            {
                isbox = true;
            }

            if (baseinfo.function_type == 22)
            {
                isbox = true;
            }
        }

        return isbox;
    }

    /// <summary>
    /// Returns true whenever the bag is full, whether or not the alert is shown. The optional
    /// dialog offers two actions: opening the package panel at index 1, or starting PackageExtend.
    /// </summary>
    public bool checkBagSize(bool showalert = true)
    {
        if (packageDic.Count >= bagSize)
        {
            if (showalert)
            {
                string content = Lang.GetString("BagIsFull");
                string title = Lang.GetString("Extend");
                string yes_label = Lang.GetString("Confirm");
                Action extend = PackageExtend;
                Action xiaohui = () => PluginMM.packageControl.ShowPackagePanel(1);
                CommonMessagePanel.ShowCustom2Cancel(title, Lang.GetString("Common_Cancel"), content,
                    yes_label, xiaohui, extend, null);
            }

            return true;
        }
        else
        {
            return false;
        }
    }

    public bool check2CengBagSize()
    {
        // Full once the slot count reaches 100 past bagSize. Example: bagSize 120 gives true from
        // 220 slots.
        if (packageDic.Count >= bagSize + 100)
        {
            return true;
        }
        else
        {
            return false;
        }
    }


    /// <summary>
    /// Sums stack_num over every slot holding this equip_id. With check_expire, items whose base
    /// useful_time is 0 or less are skipped entirely, as are expired ones, so only unexpired timed
    /// stacks count. Example: a permanent stack of 5 and an unexpired timed stack of 2 give 7
    /// without the check and 2 with it.
    /// </summary>
    public int GetEquipNumberByID(int equip_id, bool check_expire = false)
    {
        int stack_num = 0;
        foreach (var equip in packageDic)
        {
            if (equip.Value.equip_id == equip_id)
            {
                //检查是否过期
                if (check_expire)
                {
                    EquipBase equiped = DB.EquipBaseMap[equip.Value.equip_id];
                    if (equiped.useful_time <= 0)
                    {
                        continue;
                    }
                    ChEquip ch_equip = PluginMM.equipControl.model.GetEquipInfo(equip.Value.ch_equip_id, equip.Value.equip_id);
                    //过期
                    if (PluginMM.equipControl.model.isExpire(ch_equip, equiped))
                    {
                        continue;
                    }
                }
                stack_num += equip.Value.stack_num;
            }
        }
        return stack_num;
    }

    public int GetNumByChID(int chequipid)
    {
        // Sums across all slots, so several slots sharing one ch_equip_id add up.
        int stack_num = 0;
        foreach (var equip in packageDic)
        {
            if (equip.Value.ch_equip_id == chequipid)
            {
                stack_num += equip.Value.stack_num;
            }
        }
        return stack_num;
    }


    /// <summary>
    /// 根据ch_equip_id，获取物品信息
    /// </summary>
    public ChItemPackage GetItemByChEid(int ch_equip_id)
    {
        // Returns the first match in packageDic enumeration order, or null.
        foreach (var chItemKV in packageDic)
        {
            int key = chItemKV.Key;
            var item = packageDic[key];

            if (item.ch_equip_id == ch_equip_id)
            {
                return item;
            }
        }
        return null;
    }

    public bool HaveEquipBysortid(int equipsortid)
    {
        bool have_equip = false;
        foreach (var kvPair in packageDic)
        {
            EquipBase equiped = DB.EquipBaseMap[kvPair.Value.equip_id];

            // Zero-stack entries are ignored; the first match ends the scan.
            if (equiped.equip_sort_id == equipsortid && kvPair.Value.stack_num > 0)
            {
                have_equip = true;
                break;
            }
        }


        return have_equip;
    }

    public PackageEquipInfo GetTreatureMapUseEquip()
    {
        PackageEquipInfo use_equip = null;
        foreach (var kvPair in packageDic)
        {
            EquipBase equiped = DB.EquipBaseMap[kvPair.Value.equip_id];

            // Keeps the highest-quality item with sort id 3401 and a positive stack. The strict
            // greater-than means that among equal qualities the first one enumerated wins; with no
            // match it returns null.
            if (equiped.equip_sort_id == 3401 && kvPair.Value.stack_num > 0 && (use_equip == null || equiped.quality > use_equip.baseInfo.quality))
            {
                PackageEquipInfo equip = new PackageEquipInfo();
                equip.baseInfo = equiped;
                equip.chInfo = kvPair.Value;
                use_equip = equip;
            }
        }

        return use_equip;
    }

    public ChItemPackage GetItemByEquipid(int equipid)
    {
        int itemID = 0;
        ChItemPackage item = null;
        // When several slots hold the same equip_id, which one is returned depends on packageDic
        // enumeration order.
        foreach (var pitem in packageDic.Keys)
        {
            itemID = pitem;
            item = packageDic[itemID];
            if (item.equip_id == equipid)
            {
                return item;
            }
        }
        return null;
    }

    public static bool haveItemCanHecheng(List<ChItemPackage> items)
    {
        // Returns true at the first item PackageUtils.canItemHeCheng accepts; an empty list gives
        // false, and the list must not be null.
        for (int i = 0; i < items.Count; i++)
        {
            ChItemPackage item = items[i];
            if (PackageUtils.canItemHeCheng(item))
            {
                return true;
            }
        }
        return false;
    }

    public bool IsOwnByEquipId(int equip_id)
    {
        foreach (var id in packageDic.Keys)
        {
            ChItemPackage item = packageDic[id];
            // Only entries with a positive stack count as owned.
            if (item.equip_id == equip_id && item.stack_num > 0)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsOwnByChEquipId(int ch_equip_id)
    {
        foreach (var id in packageDic.Keys)
        {
            ChItemPackage item = packageDic[id];
            // Only entries with a positive stack count as owned.
            if (item.ch_equip_id == ch_equip_id && item.stack_num > 0)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsOwnEquipByEquipSortId(int equip_sort_id)
    {
        SafeDictionary<int, EquipBase> equip_base = DB.EquipBaseMap;
        foreach (var id in packageDic.Keys)
        {
            ChItemPackage item = packageDic[id];
            // Entries with no stack or a non-positive equip_id are skipped before the static
            // lookup.
            if (item.stack_num > 0 && item.equip_id > 0)
            {
                EquipBase baseinfo = equip_base[item.equip_id];
                if (baseinfo.equip_sort_id == equip_sort_id)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public bool IsOwnEquipByEquipSortIdArea(int sequip_sort_id, int eequip_sort_id)
    {
        SafeDictionary<int, EquipBase> equip_base = DB.EquipBaseMap;
        foreach (var id in packageDic.Keys)
        {
            ChItemPackage item = packageDic[id];
            if (item.stack_num > 0 && item.equip_id > 0)
            {
                EquipBase baseinfo = equip_base[item.equip_id];
                // Both bounds are inclusive. Example: bounds 100 and 200 accept 150 and 200 but
                // skip 201.
                if (baseinfo.equip_sort_id < sequip_sort_id)
                {
                    continue;
                }
                if (baseinfo.equip_sort_id > eequip_sort_id)
                {
                    continue;
                }
                return true;
            }
        }
        return false;
    }

    public bool IsOwnEverAvatar()
    {
        // With no type-102 list it returns false rather than throwing.
        if (false == packageTypeDic.ContainsKey(102))
            return false;

        List<ChItemPackage> avatars = packageTypeDic[102];
        SafeDictionary<int, EquipBase> equip_base = DB.EquipBaseMap;
        foreach (ChItemPackage item in avatars)
        {
            if (item.stack_num > 0)
            {
                // Only a useful_time of exactly 0 counts; any other value, negative included, does
                // not.
                if (equip_base[item.equip_id].useful_time == 0)
                    return true;
            }
        }
        return false;
    }

    public bool CheckEquipNum(int equipid, int needNum, bool showGetPanel = true)
    {
        // Counts all stacks without the expiry check. Example: needNum 3 with 2 owned returns
        // false and, by default, opens the item-get panel.
        int equipNum = GetEquipNumberByID(equipid);
        if (equipNum < needNum)
        {
            if (showGetPanel)
            {
                control.ShowItemGet(equipid);
            }
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// One top-level PackageType (parent_id 0) together with the child types whose parent_id equals
    /// its id.
    /// </summary>
    public class BigclassInfo
    {
        public PackageType bigclassinfo;
        public List<PackageType> subclass;
    }

    /// <summary>
    /// Performs a full reset: both dictionaries and the category tree are rebuilt before the items
    /// are applied. bagSize changes only when size_show is present. With items null, no events fire
    /// and the red flags are not recomputed.
    /// </summary>
    private void OnPackageGet(object obj)
    {
        packageDic.Clear();
        packageTypeDic.Clear();
        BigClassList.Clear();
        initClassList();

        PackChItemPackage.M2C_CHITEM_PACKAGE_GET response;
        response = obj as PackChItemPackage.M2C_CHITEM_PACKAGE_GET;
        if (response.size_show != null)
            bagSize = (int)response.size_show.Value;
        if (response.items != null)
        {
            updateItems(response.items, true);
        }
    }

    private void OnGetPackageItem(object obj)
    {
        PackChItemPackage.M2C_CHITEM_PACKAGE_UPDATE response;
        response = obj as PackChItemPackage.M2C_CHITEM_PACKAGE_UPDATE;

        // A size_show of 0 is treated like an absent one and leaves bagSize unchanged.
        if (response.size_show != null && response.size_show != 0)
        {
            bagSize = (int)response.size_show.Value;
            if (OnPackageSizeUpdate != null)
                OnPackageSizeUpdate();
        }
        if (response.items != null)
        {
            // Patches are applied only after a full get has built packageTypeDic; before that they
            // are dropped.
            if (packageTypeDic.Count != 0)
            {
                updateItems(response.items, false);
            }

        }
    }

    public void PackageExtend()
    {
        // 400 is the slot cap used throughout this method; at or above it only the "extend max"
        // message is shown.
        bool isBagExtend = bagSize < 400;

        if (isBagExtend)
        {
            int itemid = 21010601;
            EquipBase baseInfo = DB.EquipBaseMap[itemid];
            int num = GetEquipNumberByID(itemid);
            int price = PluginMM.equipControl.model.GetEquipPrice(itemid);

            string btnLab = Lang.GetString("Common_Use");
            string desc = Lang.GetString("BagIsFull");
            string name = Lang.GetString("BlackshopBagExtend", num, baseInfo.title);
            string moneyDesc = Lang.GetString("FullForMe");
            string desc2 = Lang.GetString("BlackShopBagextendTips");

            // restNum is the number of uses of the extend item needed to free one slot, at least
            // 1. maxAdd is the number needed to reach 400; function_value1 acts as slots per use.
            // Example: bagSize 100, 105 slots, function_value1 5 gives ceil(6/5) = 2 and maxAdd
            // ceil(300/5) = 60, so 2. With 90 slots ceil(-9/5) = -1, which is raised to 1.
            int restNum = Mathf.CeilToInt((float)(packageDic.Count - bagSize + 1) / baseInfo.function_value1);
            if (restNum < 1)
            {
                restNum = 1;
            }
            int maxAdd = Mathf.CeilToInt((float)(400 - bagSize) / baseInfo.function_value1);
            if (restNum >= maxAdd)
            {
                restNum = maxAdd;
            }

            // These are the two callbacks handed to ShowBuy. This one sends an extend request for
            // the chosen number; the other only reopens the package panel at index 1.
            Action<int> getnum = (input_value) =>
            {
                PackChItemPackage.C2M_CHITEM_PACKAGE_EXTEND request = new PackChItemPackage.C2M_CHITEM_PACKAGE_EXTEND();
                request.extend_num = input_value;

                PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_PACKAGE_EXTEND, request);
            };

            Action<int> response = delegate (int input_value) { PluginMM.packageControl.ShowPackagePanel(1); };

            CommonBuyInfo buyInfo = new CommonBuyInfo();
            buyInfo.itemid = itemid;
            buyInfo.GetItemDesc = desc2;
            buyInfo.MoneyDesc = moneyDesc;
            CommonNumberInputPanel.ShowBuy(name, buyInfo, restNum, maxAdd, desc, btnLab, response, getnum);
        }
        else
        {
            CommonMessagePanel.ShowCustom1("", Lang.GetString("BagExtendMax"), Lang.GetString("Confirm"), null);
        }

    }

    /// <summary>
    /// Only refreshes the red dot. bagSize changes only through size_show in get or update
    /// messages.
    /// </summary>
    public void OnPackageExtend(object obj)
    {
        updateRedFlagview();
    }

    public void SaleEquips(List<PackChItemPackage.EquipSaleParam> items)
    {
        PackChItemPackage.C2M_CHITEM_PACKAGE_EQUIP_SALE req = new PackChItemPackage.C2M_CHITEM_PACKAGE_EQUIP_SALE();
        req.items = items;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHITEM_PACKAGE_EQUIP_SALE, req);
    }

    private void OnEqipSale(object obj)
    {
    }

    /// <summary>
    /// order_by is narrowed to short for the request, and ex_value carries select_index.
    /// </summary>
    public void UseEquip(ChItemPackage packageItem, int useNum, int select_index = 0)
    {
        PackUseFunctionEquip.C2M_CH_EQUIP_USE_EQUIP request = new PackUseFunctionEquip.C2M_CH_EQUIP_USE_EQUIP();
        request.order_by = (short)packageItem.order_by;
        request.ch_equip_id = packageItem.ch_equip_id;
        request.equip_id = packageItem.equip_id;
        request.use_num = useNum;
        request.ex_value = select_index;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_EQUIP_USE_EQUIP, request);
    }

    public void OnUseEquip(object obj)
    {
        PackUseFunctionEquip.M2C_CH_EQUIP_USE_EQUIP response;
        response = obj as PackUseFunctionEquip.M2C_CH_EQUIP_USE_EQUIP;
    }

    /// <summary>
    /// Every received equip is shown in the reward panel. Box items that are also found in the bag
    /// are gathered so the panel's use-all action calls UseEquip on each with the received count. A
    /// box missing from the bag is logged and left out of use-all but still shown. With at least
    /// one equip but no box, the panel's action runs a rating check instead.
    /// </summary>
    public void OnRecvGiftList(object obj)
    {
        PackUseFunctionEquip.M2C_CH_EQUIP_GIFT_EQUIP_LIST response;
        response = obj as PackUseFunctionEquip.M2C_CH_EQUIP_GIFT_EQUIP_LIST;
        List<EquipItem> tempEquips = new List<EquipItem>();
        List<PackageEquipInfo> boxItems = new List<PackageEquipInfo>();
        for (int i = 0; i < response.equips.Count; i++)
        {
            EquipItem equip = new EquipItem();
            equip.equip_id = response.equips[i].equip_id;
            equip.stack_num = response.equips[i].equip_num;
            if (isBox(equip.equip_id))
            {
                PackageEquipInfo info = new PackageEquipInfo();
                info.chInfo = GetItemByEquipid(equip.equip_id);
                info.num = equip.stack_num;
                if (info.chInfo == null)
                {
                    Log.LogError("宝箱开出{0}装备，背包内没有这个装备！", equip.equip_id);
                }
                else
                {
                    boxItems.Add(info);
                }
            }
            tempEquips.Add(equip);
        }

        if (tempEquips.Count > 0)
        {
            if (boxItems.Count > 0)
            {
                Action useBoxes = () =>
                {
                    for (int n = 0; n < boxItems.Count; n++)
                    {
                        UseEquip(boxItems[n].chInfo, boxItems[n].num);
                    }
                };
                CommonRewardPanel.ShowRewardPanel("", tempEquips, "", Lang.GetString("OpenBoxUseAll"), true, useBoxes, true);
            }
            else
            {
                Action rate = () => PluginMM.rating.CheckRateEvent(new int[] { 3, 8, 10, 12, 14 });
                CommonRewardPanel.ShowRewardPanel("", tempEquips, "", "", true, rate, true);
            }
        }
    }

    /// <summary>
    /// Items with is_recycle == 1 come first; within the same group sortItems decides.
    /// </summary>
    private int SortSaleItemList(ChItemPackage a, ChItemPackage b)
    {
        int ret = 0;
        EquipBase equipinfoa = DB.EquipBaseMap[a.equip_id];
        EquipBase equipinfob = DB.EquipBaseMap[b.equip_id];
        if (equipinfoa.is_recycle == 1 && equipinfob.is_recycle != 1)
        {
            return -1;
        }
        else if ((equipinfoa.is_recycle == 1 && equipinfob.is_recycle == 1) || (equipinfoa.is_recycle != 1 && equipinfob.is_recycle != 1))
        {
            ret = sortItems(a, b);
        }
        else if (equipinfoa.is_recycle != 1 && equipinfob.is_recycle == 1)
        {
            return 1;
        }
        return ret;
    }

    /// <summary>
    /// Giving needs a positive present_limit and an item that isExpire does not report as expired.
    /// </summary>
    public bool canGiveItem(ChItemPackage iteminfo, EquipBase baseinfo)
    {
        ChEquip equip = PluginMM.equipControl.model.GetEquipInfo(iteminfo.ch_equip_id, iteminfo.equip_id);
        bool canGive = false;
        if (baseinfo.present_limit <= 0)
        {
            canGive = false;
        }
        else
        {
            canGive = !PluginMM.equipControl.model.isExpire(equip, baseinfo);
        }
        return canGive;
    }

    /// <summary>
    /// Giveable items come first; within the same group sortItems decides.
    /// </summary>
    private int SortGiveItemList(ChItemPackage a, ChItemPackage b)
    {
        EquipBase equipinfoa = DB.EquipBaseMap[a.equip_id];
        EquipBase equipinfob = DB.EquipBaseMap[b.equip_id];
        bool caia = canGiveItem(a, equipinfoa);
        bool caib = canGiveItem(b, equipinfob);

        if (caia && !caib)
        {
            return -1;
        }
        else if ((caia && caib) || (!caia && !caib))
        {
            return sortItems(a, b);
        }
        else if (!caia && caib)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Higher quality first (b minus a, so quality 5 against 3 returns -2 and a sorts first), then
    /// the role's own profession, then higher rank_weight.
    /// </summary>
    public int sortEquip(EquipBase equipinfoa, EquipBase equipinfob)
    {
        int ret = 0;
        if (equipinfoa.quality != equipinfob.quality)
        {
            ret = equipinfob.quality - equipinfoa.quality;
            return ret;
        }

        int self_prof = PluginMM.role.model.role.prof; 
        if (equipinfob.prof == self_prof && equipinfoa.prof != self_prof)
        {
            ret = 1;
            return ret;
        }
        if (equipinfoa.prof == self_prof && equipinfob.prof != self_prof)
        {
            ret = -1;
            return ret;
        }

        ret = equipinfob.rank_weight - equipinfoa.rank_weight;
        return ret;
    }
    /// <summary>
    /// Craftable chips first, then higher quality, then the role's profession, then larger stack,
    /// then higher rank_weight.
    /// </summary>
    private int sortEquipChip(ChItemPackage equipinfoa, ChItemPackage equipinfob)
    {
        int ret = 0;

        EquipBase baseinfoa = DB.EquipBaseMap[equipinfoa.equip_id];
        EquipBase baseinfob = DB.EquipBaseMap[equipinfob.equip_id];

        bool haveHecheng = PackageUtils.canItemHeCheng(equipinfoa);
        bool haveHecheng2 = PackageUtils.canItemHeCheng(equipinfob);

        if (haveHecheng && !haveHecheng2)
        {
            ret = -1;
            return ret;
        }

        if (!haveHecheng && haveHecheng2)
        {
            ret = 1;
            return ret;
        }

        if (baseinfoa.quality != baseinfob.quality)
        {
            ret = baseinfob.quality - baseinfoa.quality;
            return ret;
        }

		int self_prof = PluginMM.role.model.role.prof;

        if (baseinfob.prof == self_prof && baseinfoa.prof != self_prof)
        {
            return 1;
        }
        if (baseinfoa.prof == self_prof && baseinfob.prof != self_prof)
        {
            return -1;
        }

        if (equipinfoa.stack_num != equipinfob.stack_num)
        {
            ret = equipinfob.stack_num - equipinfoa.stack_num;
            return ret;
        }

        ret = baseinfob.rank_weight - baseinfoa.rank_weight;
        return ret;
    }

    /// <summary>
    /// Same order as sortEquipChip without the profession step: craftable first, then quality,
    /// stack size and rank_weight.
    /// </summary>
    private int sortPetChip(ChItemPackage equipinfoa, ChItemPackage equipinfob)
    {
        int ret = 0;

        bool haveHecheng = PackageUtils.canItemHeCheng(equipinfoa);
        bool haveHecheng2 = PackageUtils.canItemHeCheng(equipinfob);

        EquipBase baseinfoa = DB.EquipBaseMap[equipinfoa.equip_id];
        EquipBase baseinfob = DB.EquipBaseMap[equipinfob.equip_id];

        if (haveHecheng && !haveHecheng2)
        {
            ret = -1;
            return ret;
        }
        if (!haveHecheng && haveHecheng2)
        {
            ret = 1;
            return ret;
        }

        if (baseinfoa.quality != baseinfob.quality)
        {
            ret = baseinfob.quality - baseinfoa.quality;
            return ret;
        }

        if (equipinfoa.stack_num != equipinfob.stack_num)
        {
            ret = equipinfob.stack_num - equipinfoa.stack_num;
            return ret;
        }

        ret = baseinfob.rank_weight - baseinfoa.rank_weight;
        return ret;
    }

    /// <summary>
    /// Higher quality first; equal qualities put the lower id first.
    /// </summary>
    private int sortWing(EquipBase equipinfoa, EquipBase equipinfob)
    {
        int ret = 0;

        if (equipinfoa.quality != equipinfob.quality)
        {
            ret = equipinfob.quality - equipinfoa.quality;
            return ret;
        }
        else
        {
            ret = equipinfoa.id - equipinfob.id;
        }



        return ret;
    }

    /// <summary>
    /// The comparer is chosen by a's package type only; b's type is not consulted. Different equip
    /// ids use the per-type order, with ties broken by lower id. The same equip id puts the larger
    /// stack first.
    /// </summary>
    public int sortItems(ChItemPackage a, ChItemPackage b)
    {
        int ret = 0;

        EquipBase equipinfoa = DB.EquipBaseMap[a.equip_id];
        EquipBase equipinfob = DB.EquipBaseMap[b.equip_id];

        int a_type = equipinfoa.package_type;

        if (a.equip_id != b.equip_id)
        {
            if (a_type == 6)
            {
                ret = sortEquip(equipinfoa, equipinfob);
            }
            else if (a_type == 18)
            {
                ret = sortEquip(equipinfoa, equipinfob);
            }
            else if (a_type == 9)
            {
                ret = sortEquipChip(a, b);
            }
            else if (a_type == 14)
            {
                ret = sortPetChip(a, b);
            }
            else if (a_type == 15)
            {
                ret = sortPetChip(a, b);
            }
            else if (a_type == 17)
            {
                ret = sortPetChip(a, b);
            }
            else if (a_type == 19)
            {
                ret = sortPetChip(a, b);
            }
            else if (a_type == 10)
            {
                ret = sortPetChip(a, b);
            }
            else if (a_type == 12)
            {
                ret = sortPetChip(a, b);
            }
            else if (a_type == 13)
            {
                ret = sortEquipChip(a, b);
            }
            else if (a_type == 101)
            {
                ret = sortWing(equipinfoa, equipinfob);
            }
            else
            {
                ret = equipinfob.rank_weight - equipinfoa.rank_weight;
            }

            if (ret == 0)
            {
                ret = equipinfoa.id - equipinfob.id;
            }
            return ret;
        }
        else
        {
            // Only type 6 with equal stacks falls through to fight_capacity (higher first); other
            // types with equal stacks compare as 0.
            if (a.stack_num != b.stack_num || a_type != 6)
            {
                ret = b.stack_num - a.stack_num;
            }
            else
            {
                ChEquip equipchEquipa = PluginMM.equipControl.model.GetEquipInfo(a.ch_equip_id, a.equip_id);
                ChEquip equipchEquipb = PluginMM.equipControl.model.GetEquipInfo(b.ch_equip_id, b.equip_id);

                ret = equipchEquipb.fight_capacity - equipchEquipa.fight_capacity;
            }

            return ret;
        }
    }

    /// <summary>
    /// Sorts the given list in place, with zengsong_flag taking precedence over saleFlag. List.Sort
    /// is not stable, so entries that compare equal may change their relative order.
    /// </summary>
    public void SortItemList(List<ChItemPackage> items, int itemtype, bool saleFlag = false, bool zengsong_flag = false)
    {
        if (zengsong_flag)
        {
            items.Sort(new Comparison<ChItemPackage>(SortGiveItemList));
        }
        else if (saleFlag)
        {
            items.Sort(new Comparison<ChItemPackage>(SortSaleItemList));
        }
        else
        {
            items.Sort(new Comparison<ChItemPackage>(sortItems));
        }
    }
}
