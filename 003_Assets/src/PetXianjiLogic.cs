/*
 * Runs a pet "xianji" panel. It lists the player's pets in a scrolling toggle list, lets the
 * player pick them one at a time or in bulk by quality, requests what the picked pets give back,
 * and shows those returned items. OnShow clears old return data and calls UpdateUI, which gets the
 * eligible pets, builds their item data, requests their shouhun counts and redraws both the list
 * and the return panel. Each selection change goes through DoGetXianjiFanhuanInfo. Results that
 * arrive later come back through three model events, which OnInit subscribes and OnTerm removes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using entity;
using mygui2;

class PetXianjiLogic : UILogic
{
    /// <summary>
    /// The Content child holds the List component whose items carry PetXianjiItemData; the
    /// selection code reads and writes it.
    /// </summary>
    GameObject _obj_pet_scroll;
    GameObject _obj_pet_scroll_content;
    PetXianjiControl _pet_xianji_ctrl;
    Button _btn_xianji;

    /// <summary>
    /// Child pet id to select again after each list rebuild; 0 or less means none. Every change
    /// event resets it to 0, and so does SelectByCpidBase when the id is no longer owned.
    /// </summary>
    public int default_sel_cpid;

    protected override void OnInit() 
    {
        _obj_pet_scroll = FindChild("Pets/Scroll_Pet");
        _obj_pet_scroll_content = _obj_pet_scroll.FindChild("Content");
        _btn_xianji = FindChild("BtnXianji").GetComponent<Button>();
        // Each subscription here has a matching removal in OnTerm, so these handlers stop firing
        // once the panel is terminated.
        _pet_xianji_ctrl.model.OnPetXianjiGetFanhuan += OnPetXianjiGetFanhuan;
        _pet_xianji_ctrl.model.OnGetPetXJFanhuanShouhuns += OnGetPetXJFanhuanShouhuns;
        PluginMM.pet.model.OnPetXianjiFinish += OnPetXianjiFinish;
    }

    protected override void OnTerm()
    {
        _pet_xianji_ctrl.model.OnPetXianjiGetFanhuan -= OnPetXianjiGetFanhuan;
        _pet_xianji_ctrl.model.OnGetPetXJFanhuanShouhuns -= OnGetPetXJFanhuanShouhuns;
        PluginMM.pet.model.OnPetXianjiFinish -= OnPetXianjiFinish;
    }

    protected override void OnShow() 
    {
        // Clearing first keeps the return panel from showing the result of an earlier opening
        // until the new request answers.
        _pet_xianji_ctrl.model.ClearXianjiFanhuan();

        var go_attr = FindChild("Abilities");

        FindChild("qishi_panel").SetActiveIfNeed(false);
        go_attr.SetActiveIfNeed(true);

        go_attr.FindChild<Toggle>("jcsx").isOn = false;
        go_attr.FindChild<Toggle>("btn2").isOn = false;
        go_attr.FindChild<Toggle>("btn3").isOn = false;

        UpdateUI();
    }

    protected override void OnHide() {
        base.OnHide();
    }

    protected override void OnClick(string id) 
    {
        switch (id) {
            case "BtnXianji":
                // The first selected pet with quality 3 or higher opens a yes/no prompt and
                // returns; OnConfirmXianji then reads the selection again and goes on. For
                // example, with selected qualities 1 and 4, the prompt names quality 4.
                var arr_ch_pet_id = GetSelectedChPetIds();

                for (var i=0; i<arr_ch_pet_id.Count; ++i)
                {
                    var ch_pet = PluginMM.pet.model.PetsDict[arr_ch_pet_id[i]];
                    var quality = DB.PetBaseMap[ch_pet.pet_id].quality;

                    if (quality >= 3)
                    {
                        string msg_gj_zj = Lang.GetString("pet_cj_fh_{0}", Lang.GetString("pet_quality_" + quality));

                        CommonMessagePanel.ShowYesNo("", msg_gj_zj, OnConfirmXianji);

                        return;
                    }
                }

                // Reached only when no selected pet has quality 3 or higher, so no prompt is
                // shown.
                _pet_xianji_ctrl.ShowPetXianjiFanhuan(arr_ch_pet_id);
                break;
            case "Btn_help":
                _pet_xianji_ctrl.ShowPetXianjiHelp();
                break;
            default:
                break;
        }
    }

    protected override void OnPreChange(string id)
    {
        switch (id)
        {
            case "Content":
                Toggle tog;
                PetXianjiItemData xianji_item_data;
                bool is_enable_xianji;

                // Runs before the toggle changes; a non-Toggle sender is ignored.
                tog = _cur_event_data.item as Toggle;

                if (tog == null) return;

                xianji_item_data = tog.GetData() as PetXianjiItemData;

                is_enable_xianji = _pet_xianji_ctrl.isEnableXianji(xianji_item_data.ch_pet_id);

                // Cancelling the event keeps pets that isEnableXianji rejects from being toggled
                // on or off.
                if (!is_enable_xianji) {
                    _cur_event_data.canceled = true;
                }
                break;
            default:
                break;
        }
    }

    protected override void OnChange(string id)
    {
        // Any change drops the pending default selection, so a later list rebuild will not force
        // that pet back into the selection.
        default_sel_cpid = 0;

        switch (id)
        {
            case "Content":
                OnSelPetItem();
                break;
            case "jcsx":
                SelectPetsByQuality(1);
                DoGetXianjiFanhuanInfo();
                break;
            case "btn2":
                SelectPetsByQuality(2);
                DoGetXianjiFanhuanInfo();
                break;
            case "btn3":
                SelectPetsByQuality(3);
                DoGetXianjiFanhuanInfo();
                break;
            default:
                break;
        }
    }

    void OnPetXianjiGetFanhuan()
    {
        UpdateXianjiFanhuanUI();
    }

    void OnSelPetItem()
    {
        // This only turns the button on when something is selected; nothing here turns it off.
        var has_sel_item = ((Component)this._cur_sender).GetComponent<ToggleGroup>().GetFirstSelected() != null;

        if (has_sel_item) {
            _btn_xianji.interactable = true;
        }

        DoGetXianjiFanhuanInfo();
    }

    void OnGetPetXJFanhuanShouhuns()
    {
        // While hidden the redraw is skipped; UpdateUI rebuilds everything on the next show.
        if (!this.Visible) return;

        UpdateXianjiPetItemsUI();
    }

    void OnPetXianjiFinish(List<int> arr_ch_pet_id)
    {
        // The finished pets are gone, so the eligible list and its item data are rebuilt before
        // the tip is shown.
        UpdateUI();

        BaseMM.notice.ShowTip(Lang.GetString("pet_xianji_success"));    
    }

    void OnConfirmXianji()
    {
        var arr_ch_pet_id = GetSelectedChPetIds();

        _pet_xianji_ctrl.ShowPetXianjiFanhuan(arr_ch_pet_id);
    }

    void SelectByCpidBase(int cpid)
    {
        // Builds fresh item data for the pet and selects by that data, then scrolls to the first
        // selected item.
        var xianji_item_datas = _obj_pet_scroll_content.GetComponent<List>();

        var enable_sel = PluginMM.pet.model.PetsDict.ContainsKey(cpid);

        if (enable_sel)
        {
            var pet = PluginMM.pet.model.PetsDict[cpid];
            var xianji_item_data = _pet_xianji_ctrl.model.NewPetXianjiItemData(pet);

            xianji_item_datas.SelectItemByData(xianji_item_data, 
              true, true);
            xianji_item_datas.MoveToFirstSelectedItem(false, false);
        }else
        {
            default_sel_cpid = 0;
        }
    }

    void UpdateUI()
    {
        var visible = this.Visible;

        if (!visible) return;

        // Order matters: the item data must exist before the list redraw reads
        // model.xianji_item_datas, and the shouhun request comes before the redraw so the counts
        // can fill in when they arrive.
        var arr_xianji_pets = _pet_xianji_ctrl.GetEnXianjiPets();

        _pet_xianji_ctrl.model.initEnXianjiPetsItemData(arr_xianji_pets);

        _pet_xianji_ctrl.GetPetsFanhuanShouhun(arr_xianji_pets);

        UpdateXianjiPetItemsUI();

        UpdateXianjiFanhuanUI();
    }

    void UpdateXianjiPetItemsUI()
    {
        var xianji_item_datas = _obj_pet_scroll_content.GetComponent<List>();

        xianji_item_datas.UpdateItems(
          this._pet_xianji_ctrl.model.xianji_item_datas, 
          this.SetPetItemData
        );

        // Every redraw clears the selection, so only default_sel_cpid, when set, is selected
        // again.
        xianji_item_datas.SelectNothing();

        if (this.default_sel_cpid <= 0) return;

        this.SelectByCpidBase(this.default_sel_cpid);
    }

    void UpdateXianjiFanhuanUI()
    {
        if (!this.Visible) return;

        var go_fanhuan = FindChild("FanhuanInfo");
        var panel_tip_whole = FindChild("Panel_TipWhole");
        var has_equips = _pet_xianji_ctrl.model.fanhuan_equips.Count != 0;

        // With no returned equipment, every FanhuanInfo child is hidden except BtnXianji, and the
        // whole-panel tip is shown instead.
        if (has_equips) {
            panel_tip_whole.SetActive(false);

            go_fanhuan.SetChildsActive(true);

            var scroll_item = FindChild<List>("Scroll_Item");

            scroll_item.UpdateItems(
              _pet_xianji_ctrl.model.fanhuan_equips, 
              this.SetEquipItemData
            );
        }else {
            go_fanhuan.SetChildsActive(false);

            panel_tip_whole.SetActive(true);

            go_fanhuan.FindChild("BtnXianji").SetActive(true);
        }
    }

    void SetEquipItemData(GameObject go_item, EquipItem item_data) 
    {  
        var go_box = go_item.FindChild("Box_Item");
        var go_pic =  go_item.FindChild("Box_PetHead_M");

        // A ch_equip_id of -100 marks an entry whose equip_id is a pet base id. The box is then
        // drawn with item id 0, framed by the equip quality mapped from the pet's quality, and the
        // pet picture is shown over it.
        var is_empty = item_data.ch_equip_id == -100;

        if (is_empty) {
            var base_data = DB.PetBaseMap[item_data.equip_id];

            equip_ext.SetEquipBoxUI(go_box, 0, item_data.stack_num);
            go_box.SetSprite(equip_ext.GetItemBoxPicByQuality(
              PetUtils.GetEquipQualityByPetQuality(base_data.quality)));
            go_pic.SetActive(true);
            go_pic.SetRawImage(base_data.pic_id.ToString());
        }else {
            equip_ext.SetEquipBoxUI(go_box, item_data.equip_id, item_data.stack_num);
            go_pic.SetActive(false);
        }
    }

    void SetPetItemData(GameObject go_pet_item, PetXianjiItemData xianji_item_data) 
    {
        string str;
        int fanhuan_num = 0;
        bool has_fanhuan = false;

        // The item data is stored on the GameObject so that OnPreChange can read it back from the
        // toggle.
        go_pet_item.SetData(xianji_item_data);

        go_pet_item.name = "PetHeadBig_" + xianji_item_data.ch_pet_id;

        var go_nick= go_pet_item.FindChild("Nick");

        var pet_base = xianji_item_data.pet_base;
        var ch_pet = PluginMM.pet.model.GetPet(xianji_item_data.ch_pet_id);

        var nick = PetUtils.GetPetNick(pet_base.nick, ch_pet);
        var lv_str = nick + "\nLV." + xianji_item_data.level;

        PetUIExt.SetPetNickByQuality(go_nick, pet_base.quality);

        go_nick.SetText(lv_str);
        // Every 'x' in the intro text is shown as '%'.
        go_pet_item.FindChild("Txt_BZhan").SetText(pet_base.intro.Replace("x", "%"));

        PetUIExt.SetPetBoxUI(go_pet_item.FindChild("Box_PetHead_M"),
          xianji_item_data.pet_id, xianji_item_data.star);

        // The head toggle is disabled so clicks on the head do not act as a separate toggle.
        var tog = go_pet_item.FindChild<Toggle>("Box_PetHead_M");

        tog.enabled = false;

        go_pet_item.FindChild("BG_Selected").SetActive(false);
        go_pet_item.FindChild("Box_PetHead_M").SetActiveIfNeed(true);
        go_pet_item.FindChild("Toggle_Item").SetActiveIfNeed(false);

        var go_info = go_pet_item.FindChild("Txt_GengBeiZhan");
        var go_fanhuan_nums = go_info.FindChild("Num_Fanhuan");

        // fanhuan_shouhuns2 is checked second, so its value wins when both maps hold the id. For
        // example, 5 in the first map and 8 in the second shows 8.
        if (_pet_xianji_ctrl.model.fanhuan_shouhuns.ContainsKey(xianji_item_data.ch_pet_id))
        {
            has_fanhuan = true;
            fanhuan_num = _pet_xianji_ctrl.model.fanhuan_shouhuns[xianji_item_data.ch_pet_id];
        }

        if (_pet_xianji_ctrl.model.fanhuan_shouhuns2.ContainsKey(xianji_item_data.ch_pet_id))
        {
            has_fanhuan = true;
            fanhuan_num = _pet_xianji_ctrl.model.fanhuan_shouhuns2[xianji_item_data.ch_pet_id];
        }

        go_fanhuan_nums.FindChild("Num_Fanghuan").SetText(fanhuan_num.ToString());

        var go_gou = go_pet_item.FindChild("Check");

        go_gou.SetActive(false);

        var ch_pet_id = xianji_item_data.ch_pet_id;

        // The first matching reason wins: fighting pet, merged pet, pet in a troop, then pet in
        // use. With none of those, a non-zero count or no map entry shows no message, and the
        // check mark follows is_yuanfen. An entry with a count of 0 shows the cannot-get-shouhun
        // message.
        if (ch_pet_id == PluginMM.pet.model.FightCPid)
        {
            str = Lang.GetString("dj_cant_xj_pet_yinshen");
        }
        else if (PluginMM.pet.model.HeTiCPids.IndexOf(ch_pet_id) != -1)
        {
            str = Lang.GetString("dj_cant_xj_pet_heti");
        }
        else if (PluginMM.qishi.model.isPetInTroop(ch_pet_id))
        {
            str = Lang.GetString("dj_cant_xj_in_troop");
        }
        else if (xianji_item_data.is_inuse)
        {
            str = Lang.GetString("dj_cant_xj_in_use");
        }
        else if (fanhuan_num != 0 || !has_fanhuan)
        {
            str = "";

            go_gou.SetActive(xianji_item_data.is_yuanfen);
        }
        else
        {
            str = Lang.GetString("pet_cannt_get_shouhun");
        }

        var go_copy_txt = go_info.FindChild("Info_Copy");

        // The message and the count are never both visible; an empty message shows the count.
        go_copy_txt.SetActive(str != "");
        go_copy_txt.SetText(str);

        go_fanhuan_nums.SetActive(str == "");
    }

    void SelectPetsByQuality(int quality)
    {
        // is_sel comes from the sender toggle, so the same pass selects or deselects every
        // matching pet.
        var tog = ((Component)this._cur_sender).gameObject.GetComponent<Toggle>();
        if (tog == null) return;

        var is_sel = tog.isOn;

        var scroll_content = _obj_pet_scroll_content.GetComponent<List>();

        var pet_xianji_item_datas = this._pet_xianji_ctrl.model.xianji_item_datas;
        
        if (pet_xianji_item_datas.Count <= 0) return;

        for(var i=0; i<pet_xianji_item_datas.Count; i++)
        {
            var xianji_item_data = pet_xianji_item_datas[i];

            // Pets of another quality, or pets that isEnableXianji rejects, are left as they are.
            var item_cond = (xianji_item_data.pet_base.quality == quality) &&
                _pet_xianji_ctrl.isEnableXianji(xianji_item_data.ch_pet_id);

            if (!item_cond) continue;

            scroll_content.SelectItemByData(xianji_item_data, is_sel, false);
        }
        
        // The button becomes interactable even after a deselect pass that leaves nothing selected.
        _btn_xianji.interactable = true;
    }

    List<int> GetSelectedChPetIds()
    {
        var scroll_content = _obj_pet_scroll_content.GetComponent<List>();
        // The ids come out in the order that GetSelectedDataList returns them.
        var list_data = scroll_content.GetSelectedDataList();

        var ret = new List<int>();

        for (var i=0; i<list_data.Count; i++)
        {
            var item_data = list_data[i] as PetXianjiItemData;

            ret.Add(item_data.ch_pet_id);
        }

        return ret;
    }

    /// <summary>
    /// Adds up GetShouhunByChPet for each selected pet. It looks each pet up in PetsDict, so every
    /// selected id must still be owned.
    /// </summary>
    int GetSelPetsShouhunTotal()
    {
        var scroll_content = _obj_pet_scroll_content.GetComponent<List>();
        var list_data = scroll_content.GetSelectedDataList();

        var pet_md = PluginMM.pet.model;
        var ret = 0;

        for (var i=0; i<list_data.Count; i++)
        {
            var item_data = list_data[i] as PetXianjiItemData;
            var ch_pet = pet_md.PetsDict[item_data.ch_pet_id];

            ret += _pet_xianji_ctrl.GetShouhunByChPet(ch_pet);
        }

        return ret;
    }

    void DoGetXianjiFanhuanInfo()
    {
        var ch_pet_ids = GetSelectedChPetIds();

        // The redraw right after the request uses whatever fanhuan_equips holds now;
        // OnPetXianjiGetFanhuan redraws again when the model raises it.
        _pet_xianji_ctrl.model.SendGetXianjiFanhuan(ch_pet_ids);

        UpdateXianjiFanhuanUI();
    }
}
