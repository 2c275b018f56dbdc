/*
 * Shows, for one chip equip id, the list of players a chip can be taken from and sends grab
 * requests for them. ShowRobInfo stores the id, takes the shared chip model, asks it to refresh
 * and then shows the panel. The model's list-update event and OnShow both lead to UpdateListInfo,
 * which rebuilds the rows through OnInitRoberInfo. Each row and its two buttons carry the row's
 * chip record, so OnClick can read it back from the clicked control and pass it to DoQiangduo.
 */
using System;
using UnityEngine;
using entity;
using System.Collections.Generic;
using mygui2;
using UnityEngine.UI;

//************************************************************
// DuobaoMainPanel
//************************************************************

public class DuobaoMainPanel : MyPanel2
{
    PetBaowuChipModel _model;

    UnityEngine.UI.List _item_list;
    
    int _chip_equip_id = 0;
    /// <summary>
    /// Sets _model before base.Show(), because OnInit and OnTerm both reach _model to add and
    /// remove the list handler.
    /// </summary>
    public void ShowRobInfo(int chip_equip_id)
    {
        _chip_equip_id = chip_equip_id;
        _model = PluginMM.petBaowuChipControl.model;
        _model.BaowuChipRefresh(_chip_equip_id);
        base.Show();
    }

    MoneyBarLogic _moneybar;

    protected override void OnInit()
    {
        base.OnInit();

        // 查找
        mygui_ext.SetRawImage(FindChild<RawImage>("panel_common_bg/bg_decorate_bottom/bg_light/handle_head", false, true), "pet_icon_29.png");

        _moneybar.MoneyMask = MoneyMask.Gold | MoneyMask.BindGold;
        _model.OnCanRobChipListUpdate += UpdateListInfo;

        _item_list = FindChild<UnityEngine.UI.List>("bg_sub/Scroll View/Viewport/Content", false, true);
        FindChild<Text>("bg_sub/bottom/DestoryNum_TXT", false, true).SetTextByArgs(2);
        FindChild<UnityEngine.UI.Text>("bg_sub/list_bg/txt_num_bg/txt_num", false, true).SetTextByArgs(23, 9);
    }

    protected override void OnTerm()
    {
        _model.OnCanRobChipListUpdate -= UpdateListInfo;
        base.OnTerm();
    }

    protected override void OnShow()
    {
        UpdateListInfo();
    }

    /// <summary>
    /// Closes the panel and returns to the main panel, the same as the btn_clear button.
    /// </summary>
    public override bool OnPressBack()
    {
        PluginMM.petBaowuChipControl.HideQiangduoPanel();
        PluginMM.petBaowuChipControl.ShowMainPanel();

        return true;
    }

    /// <summary>
    /// Game time of the last accepted refresh. Starting at 0, the first refresh is accepted once
    /// one second of game time has passed.
    /// </summary>
    System.Single _last_refresh_time = 0;
    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "btn_clear":
                PluginMM.petBaowuChipControl.HideQiangduoPanel();
                PluginMM.petBaowuChipControl.ShowMainPanel();
                break;
            case "btn_refresh":
                {
                    // Allows at most one refresh per second. With the last refresh at 10.0, a
                    // click at 10.6 only shows a tip and leaves the time unchanged, while a click
                    // at 11.2 refreshes and stores 11.2.
                    bool r = Time.time - _last_refresh_time < 1f;
                    if (r)
                    {
                        BaseMM.notice.ShowTip(Lang.GetString("duobao_refresh_too_fast"));
                    }
                    else
                    {
                        _last_refresh_time = Time.time;
                        _model.BaowuChipRefresh(_chip_equip_id);
                    }
                }
                break;
            case "btn_change":
                // The row record comes from the data that OnInitRoberInfo attached to this button.
                // btn_change sends 0 as the multi-rob flag and btn_rob sends 1.
                DoQiangduo(mygui_ext.GetData(_cur_sender) as BaowuChipForClient, 0);
                break;
            case "btn_rob":
                {
                    bool is_func_open = PluginMM.func_open.IsFuncOpen(57);
                    if (is_func_open)
                    {
                        DoQiangduo(mygui_ext.GetData(_cur_sender) as BaowuChipForClient, 1);
                    }
                    else
                    {
                        BaseMM.notice.ShowTip(Lang.GetString("duobao_no_opportunity", 37));
                    }
                }
                break;
            default:
                break;
        }
    }

    void UpdateListInfo()
    {
        // The model event can fire while the panel is hidden. Those updates are dropped, and
        // OnShow redraws the list.
        if (!base.Visible || _item_list == null)
            return;

        List<BaowuChipForClient> info = _model.GetCanRobList(_chip_equip_id);
        if (info == null)
        {
            // A null list from the model empties the list instead of leaving old rows.
            _item_list.RemoveAllItems(false);
            return;
        }
        _item_list.UpdateItems<BaowuChipForClient>(info, OnInitRoberInfo, 0);
        // Renames the rows with 1-based numbers, so three rows become "1_item_1" to "1_item_3".
        for (int i = 1, max = _item_list.ItemCount; i <= max; ++i)
        {
            GameObject item = _item_list.GetItem(i - 1);
            string name = string.Format("1_item_{0}", i);
            item.name = name;
        }
    }

    public override void OnCollectDepends(ResPack pack)
    {
        pack.AddItems("DuobaoMainPanel");
    }

    void OnInitRoberInfo(GameObject item, BaowuChipForClient baowuChip)
    {
        // Attaches the record to the row and to both buttons, which is what OnClick reads through
        // _cur_sender.
        mygui_ext.SetData(item, baowuChip);
        mygui_ext.SetData(mygui_ext.FindChild(item, "btn_change", false, true), baowuChip);
        mygui_ext.SetData(mygui_ext.FindChild(item, "btn_rob", false, true), baowuChip);
        mygui_ext.SetSprite(mygui_ext.FindChild(item, "class_icon", false, true), EntityUtils.GetProfIconName(baowuChip.prof));
        mygui_ext.SetTextAndActive(mygui_ext.FindChild(item, "detail_obj", false, true), string.Format("{0} Lv.{1}", baowuChip.nick, baowuChip.level));
        mygui_ext.FindChild(item, "label_fightValue", false, true).SetText(Lang.GetString("label_fight_capacity", baowuChip.fight_capacity));

        bool is_robot = PluginMM.petBaowuChipControl.model.IsRobot(baowuChip.cid);
        // Exactly one of btn_rob and icon_tongyi is visible, depending on whether the model
        // reports this cid as a robot.
        mygui_ext.FindChild(item, "btn_rob", false, true).SetActive(is_robot);
        mygui_ext.FindChild(item, "icon_tongyi", false, true).SetActive(!is_robot);

        GameObject fight_img = mygui_ext.FindChild(item, "fight_img", false, true);
        GameObject heti_item_0 = mygui_ext.FindChild(item, "heti_item_0", false, true);
        GameObject heti_item_1 = mygui_ext.FindChild(item, "heti_item_1", false, true);

        PetUIExt.SetPetBoxUI(fight_img, baowuChip.fight_pet_id, 0, 0, 0, false);
        fight_img.SetActive(baowuChip.fight_pet_id != 0);
        // Both heti slots are reset and hidden first, so a reused row keeps no pets from an
        // earlier record. If heti_pet_ids is null, they stay hidden.
        PetUIExt.SetPetBoxUI(heti_item_0, 0, 0, 1, 0, false);
        heti_item_0.SetActive(false);
        PetUIExt.SetPetBoxUI(heti_item_1, 0, 0, 2, 0, false);
        heti_item_1.SetActive(false);

        if (baowuChip.heti_pet_ids == null)
            return;

        // Only the first two ids are used. A slot becomes visible only when its id is above 0, so
        // [0, 12] shows only heti_item_1.
        for (int number = 0; number < baowuChip.heti_pet_ids.Count; ++number)
        {
            int petId = baowuChip.heti_pet_ids[number];
            if (number == 0)
            {
                PetUIExt.SetPetBoxUI(heti_item_0, petId, 0, 1, 0, false);
                if (petId > 0)
                    heti_item_0.SetActive(true);
            }
            else if (number == 1)
            {
                PetUIExt.SetPetBoxUI(heti_item_1, petId, 0, 2, 0, false);
                if (petId > 0)
                    heti_item_1.SetActive(true);
            }
        }
    }

    void _model_OnMianzhanExpireUpdate(int t1)
    {
    }
    
    void DoQiangduo(BaowuChipForClient target, byte is_multi_rob)
    {
        // Does nothing for a null target, for example when the clicked control has no record
        // attached.
        bool r = (target != null);
        if (!r)
        {
            return;
        }
        
        // 抢夺频率限制
        r = TimeUtils.CheckFreq("Qiangduo", 1000);
        if (!r)
        {
            return;
        }
        PluginMM.petBaowuChipControl.model.StartChipRob(target.chip_equip_id, target.cid, is_multi_rob, 1);

    }
}
