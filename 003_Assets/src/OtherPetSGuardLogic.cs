/*
 * Panel logic for the guard view of a pet list. Selection queries go straight to the pet list
 * logic. updateView runs only while the panel is visible: it refreshes that list first, then
 * refreshes the sprite guard view only if a pet is selected.
 */
using mygui2;
using System.Collections.Generic;
using UnityEngine;
using entity;

public class OtherPetSGuardLogic : UILogic, IPetMPanel
{
    private const string CUR_SEL_TAB_ID = "<unreadable>";

    // 添加玩家神格守护面板
    private PetSpriteGuardLogic _sprite_guard_logic;
    private PetListUILogic _sguard_pet_list_logic;
    public List<ChPet> others_cpet_list;
	protected override void OnInit()
    {

    }

    protected override void OnShow()
    {

    }

    protected override void OnTerm()
    {

    }

    /*
     *@brief 获取选中精灵的信息
     */
    public ChPet GetSelectedChPet()
    {
        return _sguard_pet_list_logic.GetSelectedChPet();
    }

    /*
     *@brief 获取选中精灵的id，参与活动的口袋精灵id
     */
    public int GetSelectedCPid()
    {
        ChPet ch_pet = _sguard_pet_list_logic.GetSelectedChPet();
        if (ch_pet == null)
        {
            // 0 stands for no selection, so callers test an int rather than a null pet.
            return 0;
        }
        return ch_pet.id;
    }
    
    public void updateView()
    {
        if (!Visible) return;

        _sguard_pet_list_logic.UpdateUI(false);

        ChPet chPet = _sguard_pet_list_logic.GetSelectedChPet();

        if (chPet == null)
        {
            return;
        }
        
        _sprite_guard_logic.UpdateUI();
    }

    public string GetCurSelTabId()
    {
        return CUR_SEL_TAB_ID;
    }
}
