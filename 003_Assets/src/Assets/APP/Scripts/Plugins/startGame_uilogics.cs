/*
 * Drives an equipment fumo panel: a left list of the non-empty equipment bars, and a right box
 * showing the selected bar's fumo slots, the item put in for the attempt, the chosen boost items
 * and a success bar. OnInit caches child objects and subscribes fumoRes to the model's
 * OnEquipFuMoUpdate event, and OnTerm unsubscribes it. Toggle changes, clicks and the callbacks
 * from the select panels update the shared selection state (current bar, slot id, put item id,
 * boost items) and redraw through updateRightBox. Results arrive in fumoRes, which clears the put
 * item and boost items and then redraws. Red dots mark bars where a held FUMOQUANZHOU item has a
 * higher quality than one of the bar's slots.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class EquipFuMoLogic : UILogic
{
    GameObject m_emptyGo;
    List m_headList;
    GameObject m_rightBoxGo;
    GameObject m_rightBottomGo;

    EquipBarControl m_equipbar_control;

    /// <summary>
    /// Bar shown in the right box; stays null until updateLeftList picks the first bar or a
    /// ToggleStrong change sets it.
    /// </summary>
    ChItemBar m_curEquipBar;

    /// <summary>
    /// Id of the selected slot; slot ids count from 1, and the field stays 0 until a toggle change
    /// sets it.
    /// </summary>
    int m_curFumoPos;
    /// <summary>
    /// Equip id of the item put in for the attempt; 0 means none is chosen, and every branch that
    /// reads the put item checks this first.
    /// </summary>
    int m_putEquipId;
    /// <summary>
    /// Boost items chosen in the up panel; their boost_value_2 times stack_num adds to the success
    /// value shown.
    /// </summary>
    List<EquipItem> m_upSelectItem;

    GameObject m_fumoCancelBtnGo;
    GameObject m_fumoSureBtnGo;
    GameObject m_fumoBtnGo;

    /// <summary>
    /// Slot whose id matched m_curFumoPos in the last updateRightBox pass; the cost display, the
    /// buttons and updateBottomBox read its new_effects to tell whether a result is waiting.
    /// </summary>
    chItemBarFumo m_curFumoInfo;

    /// <summary>
    /// Called by the model's OnEquipFuMoUpdate event with the outcome. It plays the success or
    /// failure effect and drops the put item and boost items, so the next attempt starts with an
    /// empty selection.
    /// </summary>
    void fumoRes(bool res)
    {
        if (res)
        {
            PlayEffect("ui:fumochenggongzhufuguang", gameObject, Vector2.zero, 5f, -5);
        }
        else
        {
            PlayEffect("ui:fumoshibaizhufuguang", gameObject, Vector2.zero, 5f, -5);
        }

        m_upSelectItem.Clear();
        m_putEquipId = 0;

        updateview();
    }

    /// <summary>
    /// The bar argument is not read; it recomputes the tab flag and redraws the whole view.
    /// </summary>
    void updateBar(ChItemBar info)
    {
        updateRedFlag();
        updateview();
    }

    /// <summary>
    /// Returns true as soon as one package item of the fumo sort lists this bar's equip sort id in
    /// its "equipSortIds" entry and its quality is above some slot's quality. For example, slots
    /// with qualities 5 and 0 and an item of quality 3 give true, because 3 &gt; 0. The package
    /// list is fetched only when the caller passes none.
    /// </summary>
    public bool barHaveRedFlag(ChItemStrong item_strong, EquipBase bar_equipbase, List<ChItemPackage> daojuList = null)
    {
        if (daojuList == null)
            daojuList =  PluginMM.packageControl.model.GetItemList(PackageType.FUMOQUANZHOU);
            
        for (int idx = 0; idx < daojuList.Count; ++idx)
        {
            EquipBase daojuInfo = DB.EquipBaseMap[daojuList[idx].equip_id];

            if (daojuInfo.equip_sort_id == EquipDefs.EQUIP_SORT_ID_FUMO)
            {
                ArrayList values = HashtableUtils.GetArrayList(daojuInfo.function_value2, "equipSortIds");
                if (values.Contains(bar_equipbase.equip_sort_id))
                {
                    // A bar with no slot list yet gets two slots with ids 1 and 2, stored on
                    // item_strong, so even this query changes the model. A list that exists but is
                    // empty gives no match for this item.
                    if (item_strong.fumo == null)
                    {
                        item_strong.fumo = new List<chItemBarFumo>();

                        chItemBarFumo fumo_1 = new chItemBarFumo();
                        item_strong.fumo.Add(fumo_1);
                        fumo_1.id = 1;

                        chItemBarFumo fumo_2 = new chItemBarFumo();
                        fumo_2.id = 2;
                        item_strong.fumo.Add(fumo_2);
                    }

                    for (int posId = 0; posId < item_strong.fumo.Count; ++posId)
                    {
                        int oldColor = item_strong.fumo[posId].quality;
                        if (daojuInfo.quality > oldColor)
                            return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Checks every non-empty bar and stops at the first one with a red flag. It fetches the
    /// package list once and passes it on, so it is not fetched again for each bar. With no package
    /// list it returns false.
    /// </summary>
    public bool hasRedFlag()
    {
        bool hasRed = false;

        List<ChItemPackage> daojuList = PluginMM.packageControl.model.GetItemList(PackageType.FUMOQUANZHOU);
        if (daojuList != null)
        {
            List<ChItemBar> equip_bar = PluginMM.equipBarControl.model.GetNoEmptyBarItems(false);
            Dictionary<int, ChItemStrong> dic = PluginMM.equipBarControl.model.chItemStrongDic;

            int barSize = equip_bar.Count;
            for (int idx = 0; idx < barSize; ++idx)
            {
                ChItemBar barItem = equip_bar[idx];
                // chItemStrongDic is keyed by the bar's order_by; each non-empty bar is expected
                // to have an entry.
                ChItemStrong item_strong = dic[barItem.order_by];
                EquipBase equipbase = DB.EquipBaseMap[barItem.equip_id];

                if (barHaveRedFlag(item_strong, equipbase, daojuList))
                {
                    hasRed = true;
                    break;
                }
            }
        }

        return hasRed;
    }

    public void updateRedFlag()
    {
        bool hasRed = hasRedFlag();
        if (hasRed == false)
            RemoveFlag("equip_tab_flag_3");
        else
            AddFlag("equip_tab_flag_3", FlagType.RedDot, null, false, -14, -19);
    }

    protected override void OnInit()
    {
        m_headList = FindChild("Strong_bar_Left/List").GetComponent<List>();
        m_emptyGo = FindChild("BoxEmpty");

        m_curEquipBar = null;
        m_equipbar_control = PluginMM.equipBarControl;

        m_rightBoxGo = FindChild("BoxRight/fumoroot");
        m_rightBottomGo = mygui_ext.FindChild(m_rightBoxGo, "fumoroot_down");

        m_fumoCancelBtnGo = mygui_ext.FindChild(m_rightBottomGo, "FumoExit");
        m_fumoSureBtnGo = mygui_ext.FindChild(m_rightBottomGo, "FumoOk");
        m_fumoBtnGo = mygui_ext.FindChild(m_rightBottomGo, "FumoBegin");

        m_upSelectItem = new List<EquipItem>();
        m_upSelectItem.Clear();
        m_putEquipId = 0;
        PluginMM.equip_strong_ctrl.model.OnEquipFuMoUpdate += fumoRes;
    }

    protected override void OnTerm()
    {
        PluginMM.equip_strong_ctrl.model.OnEquipFuMoUpdate -= fumoRes;
    }

    protected override void OnShow()
    {
        updateview();
    }

    void updateview()
    {
        if (Visible)
        {
            updateLeftList();
            updateRightBox();
        }
    }

    /// <summary>
    /// With no current bar the first non-empty bar is taken, so the list must have at least one
    /// entry here. The selection is then reapplied after the rows are rebuilt.
    /// </summary>
    void updateLeftList()
    {
        List<ChItemBar> list = m_equipbar_control.model.GetNoEmptyBarItems(false);

        if (m_curEquipBar == null)
            m_curEquipBar = list[0];

        m_headList.UpdateItems<ChItemBar>(list, updateEquipItem);
        m_headList.SelectItemByData(m_curEquipBar);
    }

    /// <summary>
    /// Row callback for the left list: it fills the equip box, the red dot, the slot name and a
    /// summary of slot qualities.
    /// </summary>
    void updateEquipItem(GameObject itemgo, ChItemBar item_data)
    {
        mygui_ext.SetData(itemgo, item_data);

        // The flag key below adds "equipItem" again to this name, so order_by 3 gives the row name
        // "equipItem3" and the flag key "equipItemequipItem3".
        itemgo.name = "equipItem" + item_data.order_by;

        Dictionary<int, ChItemStrong> dic = m_equipbar_control.model.chItemStrongDic;
        ChItemStrong item_strong = dic[item_data.order_by];

        ChEquip equip = PluginMM.equipControl.model.GetEquipInfo(item_data.ch_equip_id, item_data.equip_id);
        EquipBase equipbase = DB.EquipBaseMap[equip.equip_id];
        GameObject equip_i = mygui_ext.FindChild(itemgo, "EquipBox");

        equip_ext.SetItemBarEquipBoxUI(equip_i, item_data.equip_id, item_strong.level);

        bool isflag = barHaveRedFlag(item_strong, equipbase, null);
        if (isflag)
        {
            AddFlag("equipItem" + itemgo.name, FlagType.RedDot, null, false, -14, -19);
        }
        else
        {
            RemoveFlag("equipItem" + itemgo.name);
        }

        string itemImage = EquipUtils.GetEquipBarOrderByName(item_data.order_by);
        mygui_ext.SetText(mygui_ext.FindChild(itemgo, "Image"), itemImage);

        List<chItemBarFumo> fumoList = item_strong.fumo;

        // Cleared first, so a reused row for a bar with no slots does not keep another bar's
        // summary.
        mygui_ext.SetText(mygui_ext.FindChild(itemgo, "Text2"), "");

        if (fumoList == null || fumoList.Count <= 0)
            return;

        string text = "";

        int pingFlag = 0;
        int jiFlag = 0;
        int jingFlag = 0;
        int xiaShi = 0;
        int youFlag = 0;

        using (List<chItemBarFumo>.Enumerator enumItem = fumoList.GetEnumerator())
        {
            while (enumItem.MoveNext())
            {
                chItemBarFumo item = enumItem.Current;
                // Slots are counted in buckets: 5 and 6 together, 7, 3 and 4 together, 9, and 1;
                // any other quality value is not counted.
                if (item.quality == 5 || item.quality == 6)
                    jingFlag++;
                else if (item.quality == 7)
                    jiFlag++;
                else if (item.quality == 3 || item.quality == 4)
                    youFlag++;
                else if (item.quality == 9)
                    xiaShi++;
                else if (item.quality == 1)
                    pingFlag++;
            }
        }

        // The buckets are written as count plus label, in a fixed order. For example, slot
        // qualities 1, 5 and 6 give "1" plus the equip_none_quality text, then "2" plus the
        // equip_jing_quality text.
        if (pingFlag > 0)
            text = text + pingFlag + Lang.GetString("equip_none_quality");

        if (xiaShi > 0)
            text = text + xiaShi + Lang.GetString("equip_xs_quality");

        if (youFlag > 0)
            text = text + youFlag + Lang.GetString("equip_goog_quality");

        if (jiFlag > 0)
            text = text + jiFlag + Lang.GetString("equip_ji_quality");

        if (jingFlag > 0)
            text = text + jingFlag + Lang.GetString("equip_jing_quality");

        mygui_ext.SetText(mygui_ext.FindChild(itemgo, "Text2"), text);
    }

    /// <summary>
    /// Rebuilds the slot list for m_curEquipBar from scratch, then sets the cost area, the action
    /// buttons and the bottom box. All of these depend on the selected slot and on m_putEquipId.
    /// </summary>
    void updateRightBox()
    {
        ChItemStrong item_strong = m_equipbar_control.model.chItemStrongDic[m_curEquipBar.order_by];
        equip_ext.SetItemBarEquipBoxUI(mygui_ext.FindChild(m_rightBoxGo, "equipBar"), m_curEquipBar.equip_id, item_strong.level);

        EquipBase equip = DB.EquipBaseMap[m_curEquipBar.equip_id];
        equip_ext.SetEquipTitle(mygui_ext.FindChild(m_rightBoxGo, "fumoroot_top"), equip);

        List stlist = mygui_ext.FindChild(m_rightBoxGo, "FumoSelect/List").GetComponent<List>();
        stlist.RemoveAllItems();

        EquipBase putEquip = null;
        if (m_putEquipId != 0)
            putEquip = DB.EquipBaseMap[m_putEquipId];

        // The slot count is 2, becomes 3 when function 288 is open and 4 when function 289 is
        // open; 289 wins whatever 288 says.
        int maxSize = 2;
        if (PluginMM.func_open.IsFuncOpen(288))
            maxSize = 3;
        if (PluginMM.func_open.IsFuncOpen(289))
            maxSize = 4;

        if (item_strong.fumo == null)
        {
            item_strong.fumo = new List<chItemBarFumo>();
        }

        // Existing slots are never removed; only missing ones are added, numbered after the
        // current count. With 2 slots and a size of 4, slots with ids 3 and 4 are added. A list
        // already at or over the size is left as it is.
        int oldSize = item_strong.fumo.Count;
        for (int i = 1; i <= maxSize - oldSize; ++i)
        {
            chItemBarFumo pos = new chItemBarFumo();
            item_strong.fumo.Add(pos);
            pos.id = i + oldSize;
        }

        for (int i = 0; i < item_strong.fumo.Count; ++i)
        {
            GameObject itemgo = stlist.AddItem();

            chItemBarFumo pos = item_strong.fumo[i];

            mygui_ext.SetData(itemgo, pos);

            // m_curFumoInfo is set only here, for the slot whose id equals m_curFumoPos.
            if (m_curFumoPos == pos.id)
            {
                itemgo.GetComponent<Toggle>().isOn = true;
                m_curFumoInfo = pos;
            }
            else
            {
                itemgo.GetComponent<Toggle>().isOn = false;
            }

            GameObject name = mygui_ext.FindChild(itemgo, "TextNames");
            GameObject qualityShow = mygui_ext.FindChild(itemgo, "imgBg");
            GameObject tip = mygui_ext.FindChild(itemgo, "Tip/Text_tip");

            if (pos.effects != null)
            {
                mygui_ext.SetText(name, qishiUtils.GetEffectString(pos.effects));
                name.GetComponent<Text>().color = PackageUtils.GetColorByQuality(pos.quality);
            }
            else
            {
                mygui_ext.SetText(name, Lang.GetString("shifu_unlock_tips"));
                name.GetComponent<Text>().color = TextStyleUtils.GetColor(TextStyleId.Gray);
            }

            // The tip under a slot is shown only for the selected slot. A waiting result shows the
            // new effects in the new quality's color. Otherwise, with a put item, it shows the
            // item's attribute range as "label:min~max". Otherwise the tip is hidden.
            if (m_curFumoPos != pos.id)
            {
                tip.SetActive(false);
                qualityShow.SetActive(false);
            }
            else if (pos.new_effects != null)
            {
                tip.SetActive(true);
                mygui_ext.SetText(tip, qishiUtils.GetEffectString(pos.new_effects));
                qualityShow.SetActive(true);
                tip.GetComponent<Text>().color = PackageUtils.GetColorByQuality(pos.new_quality);
            }
            else if (m_putEquipId != 0)
            {
                tip.SetActive(true);

                int minValue = HashtableUtils.GetInt(putEquip.function_value2, "min");
                int maxValue = HashtableUtils.GetInt(putEquip.function_value2, "max");
                string str = HashtableUtils.GetString(putEquip.function_value2, "holeTitle");
                Log.LogInfo("equip.function_value2=>{0}", MiniJSON.JsonEncode(putEquip.function_value2));

                mygui_ext.SetText(tip, Lang.GetString("fumo_attr_" + str) + ":" + minValue + "~" + maxValue);
                qualityShow.SetActive(true);
                tip.GetComponent<Text>().color = PackageUtils.GetColorByQuality(putEquip.quality);
            }
            else
            {
                tip.SetActive(false);
                qualityShow.SetActive(false);
            }
        }

        GameObject costShow = mygui_ext.FindChild(m_rightBottomGo, "FumoCost");

        // While a result is waiting the cost area is hidden, and the progress bar keeps its last
        // value.
        if (m_curFumoInfo.new_effects != null)
        {
            costShow.SetActive(false);
        }
        else
        {
            ClipSlider progress = mygui_ext.FindChild(m_rightBottomGo, "Progress").GetComponent<ClipSlider>();

            if (m_putEquipId != 0)
            {
                costShow.SetActive(true);

                // The success value starts from the put item's FuMoSuccessRate, and each boost
                // item adds boost_value_2 times its stack count. The total is divided by
                // boost_value_1. For example, 30 plus one boost item with value 10 and a stack of
                // 2 gives 50; over a need of 100 that is 0.5, shown as 50.
                int stack_num = HashtableUtils.GetInt(putEquip.function_value2, "FuMoSuccessRate");
                int need_num = HashtableUtils.GetInt(putEquip.function_value2, "boost_value_1");

                Log.LogInfo("--stack_num={0},need_num={1},up_num={2}", stack_num, need_num, m_upSelectItem.Count);

                for (int i = 0; i < m_upSelectItem.Count; ++i)
                {
                    EquipBase item2base = DB.EquipBaseMap[m_upSelectItem[i].equip_id];

                    stack_num += HashtableUtils.GetInt(item2base.function_value2, "boost_value_2") * m_upSelectItem[i].stack_num;
                }

                progress.Value = ((float)stack_num) / (float)need_num;

                mygui_ext.SetText(mygui_ext.FindChild(m_rightBottomGo, "FumoCost/Number"), Lang.GetString("fumocostshow", Mathf.FloorToInt(progress.Value * 100)));
            }
            else
            {
                costShow.SetActive(false);
                mygui_ext.SetText(mygui_ext.FindChild(costShow, "Number"), Lang.GetString("fumocostshow", 0));

                progress.Value = 0;
            }
        }

        // FumoBegin shows when no result is waiting; FumoExit and FumoOk show only while one is
        // waiting.
        m_fumoBtnGo.SetActive(m_curFumoInfo.new_effects == null);
        m_fumoCancelBtnGo.SetActive(m_curFumoInfo.new_effects != null);
        m_fumoSureBtnGo.SetActive(m_curFumoInfo.new_effects != null);

        updateBottomBox();
    }

    /// <summary>
    /// Fields of Effects are compared in the order reflection returns them, and only value-type
    /// fields are read. A field counts only when both the old and the new value are above 0, and
    /// the first such field that differs decides. For example, old attack 10 with new attack 0 is
    /// skipped; if old defense is 3 and new is 5, the result is 1.
    /// </summary>
    int isNewBetter()
    {
        // 1: new effect is better, 2: old effect is better, 0: no difference
        if (m_curFumoInfo.effects == null)
            return 1;

        if (m_curFumoInfo.new_effects == null)
            return 2;

        double oldValue;
        double newValue;

        System.Type type = typeof (Effects);
        FieldInfo[] fields = type.GetFields();
        for (int i = 0; i < fields.Length; ++i)
        {
            FieldInfo item = fields[i];

            if (item.FieldType.IsValueType == false)
                continue;

            oldValue = Convert.ToDouble(item.GetValue(m_curFumoInfo.effects));
            newValue = Convert.ToDouble(item.GetValue(m_curFumoInfo.new_effects));

            if (oldValue > 0 && newValue > 0)
            {
                if (newValue > oldValue)
                    return 1;

                if (newValue < oldValue)
                    return 2;
            }
        }

        return 0;
    }

    protected override void OnClick(string id)
    {
        if (id == "FumoAdd")
        {
            if (m_putEquipId == 0)
            {
                BaseMM.notice.ShowTip(Lang.GetString("fumo_beter_effect"));
                return;
            }

            PluginMM.equip_strong_ctrl.showFuMoUpPanel(m_upSelectItem, m_curEquipBar, m_putEquipId, onUpItemsSelected);
        }
        else if (id == "BoxSelect" || id == "EquipBox")
        {
            PluginMM.equip_strong_ctrl.showFuMoSelectPanel(onPutEquipSelected, m_curEquipBar);
        }
        else if (id == "FumoExit")
        {
            // Exit sends SendFuMoSure with false. When the new result is better, the player must
            // confirm first.
            if (isNewBetter() == 1)
            {
                CommonMessagePanel.ShowYesNo("", Lang.GetString("fumo_sure_exit"), sendFumoCancel);
            }
            else
            {
                PluginMM.equip_strong_ctrl.model.SendFuMoSure(m_curEquipBar.order_by, m_curFumoPos, false);
            }
        }
        else if (id == "FumoOk")
        {
            // Ok sends SendFuMoSure with true. When the old effect is better, the player must
            // confirm the replacement first.
            if (isNewBetter() == 2)
            {
                CommonMessagePanel.ShowYesNo("", Lang.GetString("fumo_sure_replace"), sendFumoSure);
            }
            else
            {
                PluginMM.equip_strong_ctrl.model.SendFuMoSure(m_curEquipBar.order_by, m_curFumoPos, true);
            }
        }
        else if (id == "FumoBegin")
        {
            if (m_putEquipId == 0)
            {
                BaseMM.notice.ShowTip(Lang.GetString("fumo_beter_effect"));
                return;
            }

            ChItemStrong item_strong = m_equipbar_control.model.chItemStrongDic[m_curEquipBar.order_by];
            chItemBarFumo curFumo = item_strong.fumo.Find(isCurFumoPos);

            // Boost items are sent as equip_id mapped to stack_num; a repeated equip_id keeps only
            // its last stack count.
            Hashtable upitems = new Hashtable();
            for (int i = 0; i < m_upSelectItem.Count; ++i)
            {
                EquipItem uip_equip_item = m_upSelectItem[i];
                upitems[uip_equip_item.equip_id] = uip_equip_item.stack_num;
            }

            EquipBase equipbase = DB.EquipBaseMap[m_putEquipId];
            // A put item of lower quality than the slot's current quality needs confirmation
            // first. The lambda sends the same upitems table that was built before the dialog
            // opened.
            if (equipbase.quality < curFumo.quality)
            {
                CommonMessagePanel.ShowYesNo("", Lang.GetString("fumo_over_hight_quality"), () =>
                {
                    PluginMM.equip_strong_ctrl.model.SendFuMo(m_curEquipBar.order_by, m_curFumoPos, upitems, m_putEquipId);
                });
            }
            else
            {
                PluginMM.equip_strong_ctrl.model.SendFuMo(m_curEquipBar.order_by, m_curFumoPos, upitems, m_putEquipId);
            }
        }
    }

    protected override void OnChange(string id)
    {
        // Choosing a slot only redraws the right box; the put item and boost items stay selected.
        if (id == "ToggleFumo")
        {
            chItemBarFumo item_strong = mygui_ext.GetData(_cur_sender.GetComponent<ToggleGroup>().GetSelectedItem()) as chItemBarFumo;

            m_curFumoPos = item_strong.id;

            Log.LogInfo("m_curFumoPos ========={0}", m_curFumoPos);
            updateRightBox();
        }
        else if (id == "ToggleStrong")
        {
            // Switching bars drops the put item and boost items and selects slot 1 before
            // redrawing the right box. The left list is not rebuilt.
            m_curEquipBar = mygui_ext.GetData(_cur_sender.GetComponent<ToggleGroup>().GetSelectedItem()) as ChItemBar;

            m_putEquipId = 0;
            m_upSelectItem.Clear();

            m_curFumoPos = 1;

            Log.LogInfo("m_curEquipBar === id={0},iwth={1}", m_curEquipBar.equip_id, m_curEquipBar.order_by);
            updateRightBox();
        }
    }

    /// <summary>
    /// Items are copied into m_upSelectItem, so the list is not tied to the one the up panel passed
    /// in.
    /// </summary>
    void onUpItemsSelected(List<EquipItem> itemlist)
    {
        m_upSelectItem.Clear();

        for (int i = 0; i < itemlist.Count; ++i)
        {
            m_upSelectItem.Add(itemlist[i]);
        }

        updateRightBox();
    }

    /// <summary>
    /// Only the put item changes here; boost items chosen earlier stay selected.
    /// </summary>
    void onPutEquipSelected(int equipid)
    {
        m_putEquipId = equipid;

        updateRightBox();
    }

    /// <summary>
    /// While a result is waiting, only the FumoAdd button is hidden, and the method returns before
    /// fumoEmpty and FumoItem are updated. Otherwise the empty placeholder and the put item box
    /// switch on whether m_putEquipId is set.
    /// </summary>
    void updateBottomBox()
    {
        GameObject btnPutDown = mygui_ext.FindChild(m_rightBottomGo, "FumoAdd");

        if (m_curFumoInfo.new_effects != null)
        {
            btnPutDown.SetActive(false);
            return;
        }

        btnPutDown.SetActive(true);
        mygui_ext.FindChild(m_rightBottomGo, "fumoEmpty").SetActive(m_putEquipId == 0);

        GameObject downGo = mygui_ext.FindChild(m_rightBottomGo, "FumoItem");
        downGo.SetActive(m_putEquipId != 0);

        if (m_putEquipId != 0)
        {
            equip_ext.SetEquipBoxNoTips(downGo, m_putEquipId, 0, 0, EquipDefs.EQUIP_SORT_ID_WUQI, true);
            // Makes sure the put item box carries a Button component.
            GameObjectUtils.GetOrCreateComponent<Button>(downGo);
        }
    }

    /// <summary>
    /// Confirm callback for the FumoExit dialog; it sends false for the selected bar and slot.
    /// </summary>
    void sendFumoCancel()
    {
        PluginMM.equip_strong_ctrl.model.SendFuMoSure(m_curEquipBar.order_by, m_curFumoPos, false);
    }

    /// <summary>
    /// Confirm callback for the FumoOk dialog; it sends true for the selected bar and slot.
    /// </summary>
    void sendFumoSure()
    {
        PluginMM.equip_strong_ctrl.model.SendFuMoSure(m_curEquipBar.order_by, m_curFumoPos, true);
    }

    /// <summary>
    /// Predicate for List.Find in the FumoBegin click, matching the selected slot id.
    /// </summary>
    bool isCurFumoPos(chItemBarFumo x)
    {
        return x.id == m_curFumoPos;
    }
}
