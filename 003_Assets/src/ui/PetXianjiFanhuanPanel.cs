/*
 * Shows the items a pet xianji gives back, read from the model's fanhuan_equips list, and offers a
 * continue button. OnShow subscribes to the model's OnPetXianjiGetFanhuan event and OnHide
 * unsubscribes, so UpdateUI rebuilds the list whenever that event fires while the panel is shown.
 * SetEquipItemData draws each row as either an equipment item or a pet.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using entity;
using mygui2;

internal partial class PetXianjiFanhuanPanel : MyPanel2
{
    //缺少的道具材料不足时也能继续洗练
    public static bool is_confirm_xianji;
    PetXianjiControl _pet_xianji_ctrl;
    SafeDictionary<int, EquipBase> _equip_base_map;
    /// <summary>
    /// Once true, OnShow skips its own UpdateUI call. It is set only inside UpdateUI, after the
    /// visibility check.
    /// </summary>
    bool _is_called_update_ui;
    /// <summary>
    /// Called after once after the Init
    /// </summary>
    protected override void OnInit()
    {
    }
    /// <summary>
    /// Called after the panel shows.
    /// </summary>
    protected override void OnShow()
    {
        _pet_xianji_ctrl.model.OnPetXianjiGetFanhuan += OnPetXianjiGetFanhuan;
        bool is_ui_updated = _is_called_update_ui;
        
        //每次打开需要重置
        is_confirm_xianji = false;
        
        if(is_ui_updated) return;
        UpdateUI();
    }
    /// <summary>
    /// Called after the panel hides.
    /// </summary>
    protected override void OnHide()
    {
        _pet_xianji_ctrl.model.OnPetXianjiGetFanhuan -= OnPetXianjiGetFanhuan;
    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
            case UI_EVENT.CONTINUE_XIANJI:
                // Set before XianjiSelChPets runs, so the static flag is already true during that
                // call. It stays true until the next OnShow clears it.
                is_confirm_xianji = true;
                _pet_xianji_ctrl.XianjiSelChPets();
                break;
            default:
                if(id==UI_EVENT.CLOSE) PlayHide();
                break;
        }
    }
    
    void UpdateUI()
    {
        //show and setup back equip list
        bool visible = Visible;
        // A hidden panel leaves _is_called_update_ui false, so the next OnShow still builds the
        // list.
        if (!visible)
        {
            return;
        }

        _is_called_update_ui = true;
        GameObject go = FindChild(UI_BindName.equip_list);
        bool has_equips = _pet_xianji_ctrl.model.fanhuan_equips.Count != 0;
        if (!has_equips)
        {
            go.SetActive(false);
            return;
        }
        List list = go.GetComponent<List>();
        
        go.SetActive(true);
        list.UpdateItems(_pet_xianji_ctrl.model.fanhuan_equips, SetEquipItemData);
    }

    void SetEquipItemData(GameObject go_item, EquipItem item_data)
    {
        GameObject pic_go =  go_item.FindChild(UI_BindName.pet_pic);
        // For rows with ch_equip_id -100, equip_id is used as a PetBaseMap key.
        bool is_pet = item_data.ch_equip_id == -100;
        if (!is_pet)
        {
            equip_ext.SetEquipItemUI(go_item,item_data.equip_id, item_data.stack_num, true);
            pic_go.SetActive(false);
            return;
        }

        GameObject bg_go = go_item.FindChild(UI_BindName.item_box);
        PetBase p_data = DB.PetBaseMap[item_data.equip_id];
        equip_ext.SetEquipBoxUI(bg_go, 0, item_data.stack_num, 0, 2, true, false, true, -1);
        
        // Mapping the pet quality to an equip quality lets the equip box sprite and title lookups
        // serve pets too.
        int quality = PetUtils.GetEquipQualityByPetQuality(p_data.quality);
        
        bg_go.SetSprite(equip_ext.GetItemBoxPicByQuality(quality));
        GameObject title_go =  go_item.FindChild(UI_BindName.item_box_quality);
        title_go.SetText(p_data.nick);
        equip_ext.SetEquipTitleByQuality(title_go, quality);
        pic_go.SetActive(true);
        pic_go.SetRawImage(p_data.pic_id.ToString());
    }

    void OnPetXianjiGetFanhuan()
    {
        UpdateUI();
    }
}
