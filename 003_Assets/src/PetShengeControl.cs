/*
 * Keeps one red-dot flag in step with whether any pet with shenges can activate or upgrade a slot,
 * and opens the reach panel. OnAppInit hooks the recompute to pet list, single pet and package
 * item updates. While function 186 is open, each recompute walks those pets, and for each pet
 * walks slots 1 up to its open count, checking whether the package holds enough of the material
 * the next level needs. The first hit ends the scan, then the flag is added or removed.
 */
using System.Collections.Generic;

using UnityEngine;
using mygui2;

using entity;

/// <summary>
/// Je abgeleitete AppControl-Klasse des Plugins.
/// </summary>
public class PetShengeControl : Control
{
    public PetShengeModel model;
    private PetShengeReachPanel _shenge_reach_panel = null;

    /// <summary>
    /// Plugin-Initialisierung
    /// </summary>
    public override void OnAppInit()
    {
        PluginMM.pet.model.OnPetsListUpdate += AddDelUpgradeOrJihuoRedFlag;
        PluginMM.pet.model.OnPetUpdate += OnPetUpdate;
        PluginMM.packageControl.model.OnPackageItemUpdate += AddDelUpgradeOrJihuoRedFlag;
    }

    /// <summary>
    /// Which pet changed is ignored; every pet is rescanned because the flag covers them all.
    /// </summary>
    private void OnPetUpdate(ChPet cpet)
    {
        AddDelUpgradeOrJihuoRedFlag();
    }


    public void ShowShengeReachPanel(ChPet ch_pet,PetShengeBase sel_shenge_base)
    {
        // Created once and reused; its pet and shenge fields are overwritten on each call before
        // it is shown.
        if (_shenge_reach_panel == null)
        {
            _shenge_reach_panel = new PetShengeReachPanel();
        }
        _shenge_reach_panel.ch_pet = ch_pet;
        _shenge_reach_panel.sel_shenge_base = sel_shenge_base;
		
        this.ShowPanel(ref _shenge_reach_panel,true);
    }

    public void AddDelUpgradeOrJihuoRedFlag()
    {
        bool is_has_red_flag = false;

        if(PluginMM.func_open.IsFuncOpen(186))
        {
            List<ChPet> has_shenge_chpet_list = PluginMM.pet.model.GetHasShengeChPets();

            foreach (ChPet ch_pet in has_shenge_chpet_list)
            {
                // Overwritten for each pet, and the loop breaks on the first true, so an empty
                // list leaves it false.
                is_has_red_flag = IsHasUpgradeOrJihuoRedFlag(ch_pet);

                if (is_has_red_flag)
                {
                    break;
                }
            }
        }

        if(is_has_red_flag)
        {
            UILogic.AddFlag(PetOtherUtils.FUNC_HELP_TAG_645);
        }
        else
        {
            UILogic.RemoveFlag(PetOtherUtils.FUNC_HELP_TAG_645);
        }
    }

    //算神兽是否有升阶觉醒红点
    public  bool IsHasUpgradeOrJihuoRedFlag(ChPet ch_pet)
    {
        PetBase pet_base = DB.PetBaseMap[ch_pet.pet_id];
        // Slots 1 to this number inclusive are checked; 0 or less checks none and returns false.
        int shenge_open_order_by = PetOtherUtils.GetShengeOpenOrderByNum(pet_base.sort_id);
        bool is_has_red_flag = false;

        // Without a shenges dictionary each slot counts as not activated, so null is passed and
        // level 1 is asked for.
        if (ch_pet.shenges == null)
        {
            int order_by = 1;
            ChPetShengeItem chpet_shenge = null;

            for(; order_by <= shenge_open_order_by; order_by ++ )
            {
                chpet_shenge = null;

                is_has_red_flag = (IsHasUpgradeOrJihuoRedFlag(ch_pet, order_by, chpet_shenge));

                if (is_has_red_flag)
                {
                    break;
                }
            }
        }
        else
        {
            int order_by = 1;
            ChPetShengeItem chpet_shenge = null;

            for (; order_by <= shenge_open_order_by; order_by++)
            {
              if (ch_pet.shenges.ContainsKey(order_by))
              {
                chpet_shenge = ch_pet.shenges[order_by];
              }
              else
              {
                chpet_shenge = null;
              }

                is_has_red_flag = (IsHasUpgradeOrJihuoRedFlag(ch_pet, order_by, chpet_shenge));

                if (is_has_red_flag)
                {
                    break;
                }
            }
        }
        return is_has_red_flag;
    }

    //算神格是否有升阶觉醒红点
    public bool IsHasUpgradeOrJihuoRedFlag(ChPet ch_pet,int order_by,ChPetShengeItem chpet_shenge)
    {
        PetBase pet_base = DB.PetBaseMap[ch_pet.pet_id];
        // Level asked for is 1 when the slot is null, else the current level plus one; a level 3
        // slot asks for the level 4 row.
        PetShengeUpgradeBase shenge_upgrade_base = PetOtherUtils.GetPetShengeUpgradeBase(pet_base.sort_id, order_by, chpet_shenge == null ? 1 : chpet_shenge.level + 1);

        // No row for that level means no flag.
        if (shenge_upgrade_base == null)
        {
            return false;
        }

        int package_equip_num = PluginMM.packageControl.model.GetEquipNumberByID(shenge_upgrade_base.need_equip_id);

        // E.g. need 5 and holding 4 gives false; holding 5 or more gives true.
        if (package_equip_num < shenge_upgrade_base.need_equip_num)
        {
            return false;
        }

        return true;
    }
}
