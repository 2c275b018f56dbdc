/*
 * Drives a mount equipment screen. It shows the current mount in a 3D preview room, fills the slot
 * widgets from the mount's item bars, and shows either a training panel with experience progress
 * or, at the top level, a ranking line. OnInit builds the room and subscribes updateview and
 * OnGetEqupipUpdate to toplist and item-bar events, and OnTerm removes them, so the two must stay
 * paired. OnShow asks for toplist data and redraws. Clicks lead to training requests, other
 * panels, or per-slot handling through the ChItemBar stored on each slot widget.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using entity;
using mygui2;

public class ZuoqiEquipLogic : UILogic
{
    /// <summary>
    /// Indexed in OnClick by a slot's order_by minus 19 to pick the item passed to the item-get
    /// screen.
    /// </summary>
    int[] m_equipids = null;

    GuiAppearRoom m_horseRoom;

    HorseBase m_horsebaseinfo;
    ChHorse m_horseData;

    /// <summary>
    /// Character id whose horse item bars are read and stamped onto each slot widget in updateview.
    /// </summary>
    public ulong m_gcid = 0;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnGetEqupipUpdate(ChItemBar info)
    {
        // Item-bar events can arrive while the screen is closed, so a redraw happens only when it
        // is visible; updateview checks this again itself.
        bool visible = this.Visible;
        if (visible)
        {
            this.updateview();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
        this.m_horseRoom = CustomRoom.CreateRoom<GuiAppearRoom>("zuoqi/equip/room");
        this.m_horseRoom.SetImage(base.FindChild<RawImage>("room/Image", false, true));
        this.m_horseRoom.SetTouchArea(base.FindChild("mask", false, true));
        this.m_horseRoom.ViewType = AppearViewType.All;
        this.m_horseRoom.RotateY = 90f;
        this.m_horseRoom.SetCameraAdjust(3.4f, 8.9f, -0.88f);
        // Both handlers are removed in OnTerm; without that, the models would keep calling into a
        // terminated logic.
        PluginMM.toplist.model.ToplistUpdateEvent += this.updateview;
        PluginMM.equipBarControl.model.OnEquipBarItemUpdate += this.OnGetEqupipUpdate;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        // The ToplistUpdateEvent subscription made in OnInit redraws when that event fires, so
        // this immediate draw may still use older rank data.
        PluginMM.toplist.GetToplistInfo(13, false, false);
        this.updateview();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void updateview()
    {
        if (!base.Visible)
        {
            return;
        }

        ZuoqiModel model = PluginMM.zuoqi.model;
        ChHorse chHorseInfoData = model.ChHorseInfoData;
        ChHorseInfo ch_info = model.ch_info;
        // With no mount or a mount id of 0, nothing on the screen is refreshed.
        if (chHorseInfoData == null || chHorseInfoData.id == 0)
        {
            Log.LogError("horse data not found", new object[0]);
            return;
        }

        this.m_horsebaseinfo = DB.HorseBaseMap[chHorseInfoData.id];
        mygui_ext.SetText(base.FindChild("HorseInfo", false, true), Lang.GetString("speech_equip_sub", new object[]
        {
            this.m_horsebaseinfo.add_speed_perc
        }));

        Dictionary<int, ChItemBar> horseItemBars = PluginMM.equipBarControl.model.GetHorseItemBars(this.m_gcid);
        foreach (KeyValuePair<int, ChItemBar> keyValuePair in horseItemBars)
        {
            // Maps a bar key to a widget number: key 19 gives po_1, and key 22 gives po_4.
            int index = keyValuePair.Key - 19 + 1;
            GameObject obj = base.FindChild("po_" + index, false, true);
            equip_ext.SetEquipBoxGcid(obj, this.m_gcid);
            equip_ext.SetItemBarEquipBoxUI(obj, keyValuePair.Value.equip_id, 0, -1);
            // The bar stored here is what OnClick reads back from the clicked slot.
            mygui_ext.SetData(obj, keyValuePair.Value);

            GameObject orderIcon = mygui_ext.FindChild(obj, "canenhance", false, true);
            // The order icon shows only for slots with no worn equipment and order_by up to 22,
            // using sprite order_by_N; for example, order_by 20 shows order_by_20.
            if (keyValuePair.Value.ch_equip_id > 0 || keyValuePair.Value.order_by > 22)
            {
                orderIcon.SetActive(false);
            }
            else
            {
                orderIcon.SetActive(true);
                mygui_ext.SetSprite(orderIcon, "order_by_" + keyValuePair.Value.order_by);
            }

            // For an empty slot, the return marker and the order icon exclude each other:
            // equip_ret shows when something can be worn and canenhance otherwise, overriding the
            // choice made above.
            if (keyValuePair.Value.equip_id == 0)
            {
                bool canDress = PluginMM.equipBarControl.IsHasEnDressZhBei(keyValuePair.Value);
                mygui_ext.SetActive(obj, "equip_ret", canDress, false);
                mygui_ext.SetActive(obj, "canenhance", !canDress, false);
            }
        }

        HorseAppearData appearData = new HorseAppearData();
        appearData.SetBaseId(this.m_horsebaseinfo.id);
        this.m_horseRoom.SetAppearData(appearData);
        this.m_horseRoom.RotateY = 90f;

        // The last upgrade row is the top level, and any lower level has a next row at level+1.
        // With 10 rows, maxLevel is 9 and level 8 reads row 9.
        int maxLevel = DB.HorseUpgradeBaseList.Count - 1;
        GameObject horseBaseInfo = base.FindChild("HorseBase", false, true);
        // Below the top level, the current and next speeds are shown; at the top level, one line
        // with level, speed and toplist bonus replaces them.
        if (ch_info.level < maxLevel)
        {
            mygui_ext.FindChild(horseBaseInfo, "lv_up_info", false, true).SetActive(true);
            mygui_ext.SetText(mygui_ext.FindChild(horseBaseInfo, "HorseBase/general_info", false, true), Lang.GetString("toplist_equip", new object[]
            {
                ch_info.level,
                ch_info.now_speed
            }));
            mygui_ext.SetText(mygui_ext.FindChild(horseBaseInfo, "HorseBase/upgrade_info", false, true), string.Concat(new object[]
            {
                "Lv.",
                ch_info.level + 1,
                " ",
                ch_info.next_speed
            }));
            mygui_ext.SetText(mygui_ext.FindChild(horseBaseInfo, "base_info", false, true), "");
        }
        else
        {
            mygui_ext.SetText(mygui_ext.FindChild(horseBaseInfo, "HorseBase/general_info", false, true), "");
            mygui_ext.SetText(mygui_ext.FindChild(horseBaseInfo, "HorseBase/upgrade_info", false, true), "");
            mygui_ext.FindChild(horseBaseInfo, "lv_up_info", false, true).SetActive(false);
            mygui_ext.SetText(mygui_ext.FindChild(horseBaseInfo, "base_info", false, true), Lang.GetString("equip_horse", new object[]
            {
                ch_info.level,
                ch_info.now_speed,
                ch_info.toplist_add_speed
            }));
        }

        GameObject horseBar = base.FindChild("HorseBar", false, true);
        GameObject train_btn = mygui_ext.FindChild(horseBar, "train_btn", false, true);
        GameObject train_ten_btn = mygui_ext.FindChild(horseBar, "btn_open_train", false, true);
        GameObject show = mygui_ext.FindChild(horseBar, "headicon", false, true);
        GameObject needItem = mygui_ext.FindChild(horseBar, "needitem", false, true);
        GameObject rankInfo = mygui_ext.FindChild(horseBar, "bazaar", false, true);

        // Training is allowed only when every bar holds equipment of at least need_equip_quality.
        if (ch_info.level < maxLevel)
        {
            HorseUpgradeBase upgradeBase = DB.HorseUpgradeBaseList[ch_info.level + 1];
            bool allQualified = true;
            bool allWorn = true;
            // The loop stops at the first failing slot, so allWorn turns false only if an empty
            // slot comes before any low-quality one.
            foreach (KeyValuePair<int, ChItemBar> keyValuePair in horseItemBars)
            {
                if (keyValuePair.Value.ch_equip_id != 0)
                {
                    if (DB.EquipBaseMap[keyValuePair.Value.equip_id].quality < upgradeBase.need_equip_quality)
                    {
                        allQualified = false;
                        break;
                    }
                }
                else
                {
                    allQualified = false;
                    allWorn = false;
                    break;
                }
            }

            if (!allQualified)
            {
                train_btn.SetActive(false);
                train_ten_btn.SetActive(false);
                rankInfo.SetActive(false);
                show.SetActive(false);
                needItem.SetActive(false);
                // An empty slot gives the level_not_enough text; otherwise the text names the
                // required rarity through key rare_N.
                if (!allWorn)
                {
                    mygui_ext.SetText(mygui_ext.FindChild(horseBar, "needitem/text", false, true), Lang.GetString("level_not_enough"));
                }
                else
                {
                    mygui_ext.SetText(mygui_ext.FindChild(horseBar, "needitem/text", false, true), Lang.GetString("horse_equip_need_poit", new object[]
                    {
                        Lang.GetString("rare_" + upgradeBase.need_equip_quality)
                    }));
                }
            }
            else
            {
                train_btn.SetActive(true);
                train_ten_btn.SetActive(true);
                rankInfo.SetActive(false);
                show.SetActive(true);
                needItem.SetActive(true);
                mygui_ext.SetText(mygui_ext.FindChild(horseBar, "needitem/text", false, true), "");
                // Shows the owned count of the training item against one needed.
                this.updateitembox(needItem, 21010090, 1);
                // Fill fraction for the experience bar; for example, 50 exp of 200 needed gives
                // 0.25.
                float progress = (float)ch_info.exp / (float)upgradeBase.need_exp;
                mygui_ext.FindChild(show, "Image", false, true).GetComponent<ClipSlider>().Value = progress;
                string expText = Lang.GetString("horse_train", new object[]
                {
                    ch_info.exp,
                    upgradeBase.need_exp
                });
                mygui_ext.SetText(mygui_ext.FindChild(show, "text", false, true), expText);
            }
        }
        else
        {
            // At the top level, the training buttons stay active and the rank line replaces the
            // experience bar.
            train_btn.SetActive(true);
            train_ten_btn.SetActive(true);
            rankInfo.SetActive(true);
            show.SetActive(false);
            needItem.SetActive(false);
            mygui_ext.SetText(mygui_ext.FindChild(horseBar, "needitem/text", false, true), "");
            this.updateitembox(needItem, 21010090, 1);
            PackToplist.B2C_TOPLIST_GET toplist = PluginMM.toplist.GetToplistInfo(13, true, false);
            // With no toplist answer or a rank of 0, the head text takes the place of a rank
            // number.
            if (toplist != null && toplist.my_rank > 0)
            {
                mygui_ext.SetText(mygui_ext.FindChild(rankInfo, "rank_text", false, true), Lang.GetString("toplist_my_rank_unknow", new object[]
                {
                    ch_info.exp,
                    toplist.my_rank
                }));
            }
            else
            {
                mygui_ext.SetText(mygui_ext.FindChild(rankInfo, "rank_text", false, true), Lang.GetString("toplist_my_rank_unknow", new object[]
                {
                    ch_info.exp,
                    Lang.GetString("head")
                }));
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void updateitembox(GameObject itembox, int itemid, int neednum)
    {
        // The owned count decides the text key: for example, 0 owned of 1 needed uses
        // equip_hascount_more, and 1 or more uses equip_hascount.
        int equipnum = PluginMM.packageControl.model.GetEquipNumberByID(itemid, false);
        equip_ext.SetEquipBoxUI(itembox, itemid, equipnum, 0, 2, true, false, true, -1);
        string text;
        if (equipnum < neednum)
        {
            text = Lang.GetString("equip_hascount_more", new object[] { equipnum, neednum });
        }
        else
        {
            text = Lang.GetString("equip_hascount", new object[] { equipnum, neednum });
        }
        mygui_ext.SetTextAndActive(mygui_ext.FindChild(itembox, "num", false, true), text);
        EquipBase equipBase = DB.EquipBaseMap[itemid];
        // The EquipBase becomes this widget's data, the same way each slot widget holds its
        // ChItemBar.
        mygui_ext.SetData(itembox, equipBase);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnTerm()
    {
        PluginMM.toplist.model.ToplistUpdateEvent -= this.updateview;
        PluginMM.equipBarControl.model.OnEquipBarItemUpdate -= this.OnGetEqupipUpdate;
        // Skips teardown when the room reference tests false, as it does after an earlier OnTerm
        // has set it to null.
        if (!this.m_horseRoom)
        {
            return;
        }
        this.m_horseRoom.Destroy();
        this.m_horseRoom = null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnEquipBarClick(ChItemBar ch_item)
    {
        // A slot with equipment only shows tips, and so does any slot when the root logic is not
        // the player's own role; an empty slot in that case does nothing. Only the player's own
        // empty slots reach dressing.
        bool a = ch_item.equip_id != 0 || !ObjUtils.IsSelfRole<UILogic>(base.GetRootLogic());
        if (a)
        {
            if (ch_item.equip_id <= 0)
            {
                return;
            }
            EquipTipsPanel.ShowZhbei(ch_item, true, ObjUtils.GetGcid(base.GetRootLogic()), true);
            return;
        }

        // Opens the dress panel when some owned item fits the slot, and otherwise shows the
        // add_flag tip.
        if (PluginMM.equipBarControl.IsHasEnDressZhBei(ch_item))
        {
            EquipDressPanel.Show(ch_item);
        }
        else
        {
            BaseMM.notice.ShowTip(Lang.GetString("add_flag"), false, false);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void updatereq(int num)
    {
        int a = PluginMM.packageControl.model.GetEquipNumberByID(21010090, false);
        int price = PluginMM.equipControl.model.GetEquipPrice(21010090);
        // With enough training items, the request is sent at once. Otherwise the shortfall is
        // priced and confirmed first; for example, num 10 with 3 owned at price 5 gives a cost of
        // 35.
        if (a >= num)
        {
            PluginMM.zuoqi.model.SendHorseUpdate(num);
            return;
        }

        string yesButtonText = "";
        string bodyText = Lang.GetString("add_cost_zuanshi", new object[]
        {
            TipsUtils.GetConsumeTips(price * (num - a), true),
            Lang.GetString("count_unit" + num)
        });
        // The callback sends the full count, not just the shortfall.
        Action yesEvent = delegate
        {
            PluginMM.zuoqi.model.SendHorseUpdate(num);
        };
        CommonMessagePanel.ShowYesNo(yesButtonText, bodyText, yesEvent, null, "zuoqi_refine", 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
        if (id == "train_btn")
        {
            this.updatereq(1);
            return;
        }
        if (id == "btn_open_train")
        {
            this.updatereq(10);
            return;
        }
        if (id == "Image ")
        {
            PluginMM.zuoqi.ShowZuoqiReward(13);
            return;
        }
        if (id == "btn_help")
        {
            PluginMM.toplist.ShowToplistCommonPanel(13);
            return;
        }
        if (id == "btn_click_close_horse")
        {
            PluginMM.zuoqi.ShowZuoqiList();
            return;
        }
        // The only remaining ids handled are slot widgets named po_N, whose ChItemBar was stored
        // by updateview.
        if (!id.StartsWith("po_"))
        {
            return;
        }

        ChItemBar itemBar = mygui_ext.GetData(this._cur_sender) as ChItemBar;
        if (itemBar == null)
        {
            return;
        }
        // Worn slots go to OnEquipBarClick for tips. Empty slots with nothing to wear open the
        // item-get screen, and empty slots with a candidate go on to dressing.
        if (itemBar.ch_equip_id != 0)
        {
            OnEquipBarClick(itemBar);
            return;
        }
        bool canDress = PluginMM.equipBarControl.IsHasEnDressZhBei(itemBar);
        if (!canDress)
        {
            PluginMM.packageControl.ShowItemGet(this.m_equipids[itemBar.order_by - 19]);
            return;
        }
        OnEquipBarClick(itemBar);
    }
}
