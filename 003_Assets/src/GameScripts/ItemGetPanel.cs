/*
 * Builds and shows the list of ways to obtain a needed item, or a pet through its linked item.
 * OnShow resolves NeedItemid according to getItemType and collects matching ItemGetBase rows from
 * the database. It then sorts them with sortpath and renders each row through updateItem, which
 * also attaches the row to its button. A button click reads that row back and hands it to
 * DoGoGetItem, which navigates to the source and may start a drop guide. The chapter list event
 * only redraws the rows already collected.
 */
using mygui2;
using entity;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using System.Collections;

public class ItemGetPanel : MyPanel2
{
    public const int ItemType = 1;
    public const int PetType = 2;
    /// <summary>
    /// Selects how OnShow reads NeedItemid: ItemType treats it as an equipment id, PetType as a pet
    /// id.
    /// </summary>
    public int getItemType = 1;
    /// <summary>
    /// For PetType, OnShow replaces this with the linked item id, so later lookups here and in
    /// DoGoGetItem use the item id.
    /// </summary>
    public int NeedItemid = 0;
    List<ItemGetBase> m_getList = new List<ItemGetBase>();
    List m_itemlist;
    GameObject m_tipGo;

    public override void OnCollectDepends(ResPack pack)
    {
        pack.AddItems("UITemplate/ItemGetPanel");
        pack.AddItems("UITemplate/item_get");
        pack.AddItems("UITemplate/item_get_way");
    }

    protected override void OnInit()
    {
        m_itemlist = FindChild("scrolllist").GetComponent<List>();
        m_tipGo = FindChild("Tip1");
        PluginMM.tollgate.model.ChapterListUpdateEvent += UpdateItems;
    }

    protected override void OnTerm()
    {
        PluginMM.tollgate.model.ChapterListUpdateEvent -= UpdateItems;
    }

    /// <summary>
    /// For function 42 or 196 with a nonzero param1, the tollgate-open check replaces the
    /// function-open result. Function 261 depends only on whether a task can be collected.
    /// Otherwise the row shows as open when its function is open.
    /// </summary>
    void updateItem(GameObject item, ItemGetBase info)
    {
        mygui_ext.SetSprite(mygui_ext.FindChild(item, "Icon"), info.pic);
        mygui_ext.SetText(mygui_ext.FindChild(item, "Title"), info.function_name);
        mygui_ext.SetText(mygui_ext.FindChild(item, "Descript"), info.sub_function_name);
        bool show = PluginMM.func_open.IsFuncOpen(info.function_id);
        if (info.function_id == 42)
        {
            if (info.param1 != 0)
            {
                show = PluginMM.tollgate.model.isOpen(info.param1);
            }
        }
        else if (info.function_id == 196)
        {
            if (info.param1 != 0)
            {
                show = PluginMM.dhh_tollgate.model.isOpen(info.param1);
            }
        }
        else if (info.function_id == 261)
        {
            show = PluginMM.task.model.HasCanGetTask();
        }
        mygui_ext.FindChild(item, "Button_1").SetActive(show);
        mygui_ext.FindChild(item, "NotOpen").SetActive(!show);
        // The row is stored on the button so OnClick can read it back through _cur_sender.
        mygui_ext.SetData(mygui_ext.FindChild(item, "Button_1"), info);
    }

    /// <summary>
    /// Comparer: rows with open functions come first. Two function-42 rows with nonzero param1 put
    /// open tollgates first, ordered by param1 descending (9 before 5, since 9-5=4 puts a=5 after).
    /// Unopened tollgates are ordered ascending. All other pairs are ordered by id ascending.
    /// </summary>
    private int sortpath(ItemGetBase itema, ItemGetBase itemb)
    {
        int result = 0;
        bool itemaOpen = PluginMM.func_open.IsFuncOpen(itema.function_id);
        bool itembOpen = PluginMM.func_open.IsFuncOpen(itemb.function_id);
        if (itemaOpen && !itembOpen)
        {
            return -1;
        }
        if (!itemaOpen && itembOpen)
        {
            return 1;
        }
        if (itema.function_id == 42 && itemb.function_id == 42 && itema.param1 != 0 && itemb.param1 != 0)
        {
            bool itemaTollgateOpen = PluginMM.tollgate.model.isOpen(itema.param1);
            bool itembTollgateOpen = PluginMM.tollgate.model.isOpen(itemb.param1);
            if (itemaTollgateOpen && !itembTollgateOpen)
            {
                return -1;
            }
            if (!itemaTollgateOpen && itembTollgateOpen)
            {
                return 1;
            }
            if (itemaTollgateOpen)
            {
                result = itemb.param1 - itema.param1;
            }
            else
            {
                result = itema.param1 - itemb.param1;
            }
            return result;
        }
        result = itema.id - itemb.id;
        return result;
    }

    /// <summary>
    /// Returns the id of the first EquipDJBaseList row whose pet_base_id matches, or 0 when none
    /// matches.
    /// </summary>
    int GetPetItemid(int petid)
    {
        int itemid = 0;
        for (int i = 0; i < DB.EquipDJBaseList.Count; i++)
        {
            if (DB.EquipDJBaseList[i].pet_base_id == petid)
            {
                itemid = DB.EquipDJBaseList[i].id;
                break;
            }
        }
        return itemid;
    }

    /// <summary>
    /// Returns the first key of need_chips as an int. An empty map gives 0.
    /// </summary>
    int GetSuipianId(entity.EquipBase equipinfo)
    {
        foreach (object key in (IEnumerable)equipinfo.need_chips.Keys)
        {
            return Convert.ToInt32(key);
        }
        return 0;
    }

    /// <summary>
    /// Scans every ItemGetBase row and appends those whose itemids contain needitemid. The Contains
    /// check stops a row from being added twice, whether it lists the id twice or is matched again
    /// on a second call.
    /// </summary>
    private void GetWay(List<ItemGetBase> getlist, int needitemid)
    {
        for (int i = 0; i < DB.ItemGetBaseList.Count; i++)
        {
            int[] itemids = DB.ItemGetBaseList[i].itemids;
            int itemid;
            foreach (int current in itemids)
            {
                itemid = current;
                if (needitemid == itemid)
                {
                    if (!getlist.Contains(DB.ItemGetBaseList[i]))
                    {
                        getlist.Add(DB.ItemGetBaseList[i]);
                    }
                }
            }
        }
    }

    protected override void OnShow()
    {
        string petname = "";
        entity.EquipBase equipinfo = null;
        entity.PetBase petinfo = null;
        // The list is rebuilt on every show, so it is cleared first.
        m_getList.Clear();
        m_tipGo.SetActive(false);
        if (getItemType == ItemType)
        {
            equipinfo = DB.EquipBaseMap[NeedItemid];
            if (equipinfo.equip_sort_id != 8900)
            {
                FindChild("RollTitle").SetTextByArgs(equipinfo.title);
            }
            else
            {
                FindChild("RollTitle").SetText(equipinfo.title);
            }
        }
        else if (getItemType == PetType)
        {
            petinfo = DB.PetBaseMap[NeedItemid];
            petname = petinfo.nick;
            // From here on NeedItemid holds the item linked to the pet, or 0 when no link exists,
            // which skips the lookup below.
            NeedItemid = GetPetItemid(NeedItemid);
            FindChild("RollTitle").SetTextByArgs(petname);
            m_tipGo.SetActive(true);
            m_tipGo.SetText(PetUtils.GetPetSortName(petinfo.sort_id) + "PRO_ONE" + Lang.GetString("PET_HECHENG_MSG3", petinfo.aptitude));
            if (petinfo.quality < 4)
            {
                // This synthetic entry has id 0, so GetWay's Contains check never treats it as a
                // duplicate of a database row.
                AddOneFunction(m_getList, 39, "UITemplate/item_get/openbox");
            }
        }

        if (NeedItemid != 0)
        {
            equipinfo = DB.EquipBaseMap[NeedItemid];
            // For package_type 6, the sources of its first chip are collected as well as the
            // sources of the item itself.
            if (equipinfo.package_type == 6)
            {
                int suipianId = GetSuipianId(equipinfo);
                Log.LogInfo("{0} {1}", suipianId, equipinfo.id);
                if (suipianId != 0)
                {
                    GetWay(m_getList, suipianId);
                }
            }
            GetWay(m_getList, NeedItemid);
        }

        m_getList.Sort(new Comparison<ItemGetBase>(sortpath));
        FindChild("descript").SetActive(m_getList.Count == 0);
        m_itemlist.UpdateItems(m_getList, updateItem, 1);
        // Rows are rendered before the chapter info request. UpdateItems redraws them again
        // without re-sorting when the chapter list event fires while the panel is visible.
        PluginMM.tollgate.GetTollgateChapterInfo();
    }

    void UpdateItems()
    {
        if (Visible)
        {
            m_itemlist.UpdateItems(m_getList, updateItem, 1);
        }
    }

    /// <summary>
    /// Fills an external list from NeedItemid alone. It skips the pet and chip extras that OnShow
    /// adds, and leaves m_getList untouched.
    /// </summary>
    public void UpdateItemsEx(GameObject go_list, GameObject go_item_get)
    {
        List<ItemGetBase> getlist = new List<ItemGetBase>();
        if (NeedItemid != 0)
        {
            GetWay(getlist, NeedItemid);
        }
        getlist.Sort(new Comparison<ItemGetBase>(sortpath));
        go_list.GetComponent<List>().UpdateItems(getlist, updateItem, 1);
        go_item_get.FindChild("descript").SetActive(getlist.Count == 0);
    }

    private void AddOneFunction(List<ItemGetBase> getlist, int functionid, string pic)
    {
        ItemGetBase oneif = new ItemGetBase();
        oneif.function_id = functionid;
        oneif.function_name = Lang.GetString("FUNCTION_NAME_" + oneif.function_id);
        oneif.pic = pic;
        oneif.id = 0;
        getlist.Add(oneif);
    }

    protected override void OnClick(string id)
    {
        if (id == "Button_1")
        {
            // Hide follows the navigation, so the panel closes even when DoGoGetItem returns
            // early.
            DoGoGetItem(mygui_ext.GetData(_cur_sender) as ItemGetBase);
            Hide();
        }
    }

    public void DoGoGetItem(ItemGetBase data)
    {
        // When the needed item has equip_sort_id 8901, the item id is passed instead of the row's
        // param1, and no guide is played.
        if (NeedItemid != 0)
        {
            entity.EquipBase equipInfo = DB.EquipBaseMap[NeedItemid];
            if (equipInfo.equip_sort_id == 8901)
            {
                PluginMM.dailytask.GotoFunction(data.function_id, NeedItemid, 0);
                return;
            }
        }

        if (data.function_id == 261)
        {
            Hide();
            PluginMM.task_guide.PlayViewDropGuide(data.guide_id, 0);
            return;
        }

        PluginMM.dailytask.GotoFunction(data.function_id, data.param1, 0);
        Log.LogInfo("function_id: {0} guide_id: {1}", data.id, data.guide_id);
        // Navigation alone when no guide is set. Otherwise the guide targets the row's
        // guide_itemid when nonzero, else the needed item.
        if (data.guide_id == 0)
        {
            return;
        }
        if (data.guide_itemid != 0)
        {
            Log.LogInfo("data.guide_itemid: {0}", data.guide_itemid);
            PluginMM.task_guide.PlayViewDropGuide(data.guide_id, data.guide_itemid);
        }
        else
        {
            PluginMM.task_guide.PlayViewDropGuide(data.guide_id, NeedItemid);
        }
    }
}
