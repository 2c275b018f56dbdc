/*
 * Keeps the red dot on the pet formation menu button in step with whether any sprite guard slot
 * can be upgraded, and opens the sprite selection panel. OnAppInit caches plugin and table
 * references and hooks AddDelSpriteGuardRedFlag, directly or through small handlers, to model,
 * role silver, package and red-flag events, so each such change re-runs the check.
 * AddDelSpriteGuardRedFlag passes the pet equip bar ids to IsHasSpriteGuardRedFlag, which compares
 * each sprite kind's level, exp, silver and package items against upgrade table rows.
 * IsOwnEnEatSprites and IsEffectFull decide whether a packaged sprite could still add attributes
 * below the upgrade limits.
 */
using System;
using System.Collections.Generic;
using entity;
using mygui2;
using UnityEngine;
using System.Reflection;




class PetSpriteGuardControl : Control
{
    /// <summary>
    /// Supplies sprite_guard_zhenfa_dic and the break, eat and info events. It must be set before
    /// OnAppInit, which subscribes to those events.
    /// </summary>
    public PetSpriteGuardModel model;

    /// <summary>
    /// 背包插件
    /// </summary>
    PackageControl _packate_ctrl;

    /// <summary>
    /// 装备表
    /// </summary>
    SafeDictionary<int, EquipBase> _equip_base_map;
    /// <summary>
    /// 宠物表
    /// </summary>
    SafeDictionary<int, PetBase> _pet_base_map;
    /// <summary>
    /// 宠物插件
    /// </summary>
    PetControl _pet_ctrl;

    /// <summary>
    /// 精灵选择界面
    /// </summary>
    PetSpriteSelPanel _sprite_sel_panel;

    #region 注册事件
    public override void OnAppInit()
    {
        // _packate_ctrl is filled here and is read later by IsHasSpriteGuardRedFlag for item
        // counts, so the red dot check relies on this method having run.
        _packate_ctrl = PluginMM.packageControl;
        _equip_base_map = DB.EquipBaseMap;
        _pet_base_map = DB.PetBaseMap;
        _pet_ctrl = PluginMM.pet;

        // Each subscription below ends in AddDelSpriteGuardRedFlag. Break results, silver changes,
        // package changes, server red flag updates, eaten sprites and info replies therefore all
        // recompute the dot.
        model.RecvBreakEvent += AddDelSpriteGuardRedFlag;

        PluginMM.role.model.RoleSilvarUpEvent += AddDelSpriteGuardRedFlag;
       
        PluginMM.packageControl.model.OnPackageItemUpdate += new Action(OnPackageItemUpdate);

        PluginMM.redflag.model.RedFlagUpdateEvent += AddDelSpriteGuardRedFlag;

        model.RecvEatSpriteEvent += new Action<entity.EffectsForFight, string>(RecvEatSpriteEvent);

        model.RecvSprintInfoEvent += new Action(AddDelSpriteGuardRedFlag);

    }

    public override void OnRestart()
    {
    }
    #endregion

    #region 操作
    /// <summary>
    /// 显示精灵选择界面
    /// </summary>
    /// <param name="bar_id"></param>
    /// <param name="sprite_sort_id"></param>
    /// <param name="OnSelSpriteEventHandle"></param>
    public void ShowSpriteSelPanel(int bar_id, int sprite_sort_id, Action<ChEquip> OnSelSpriteEventHandle, UInt64 gcid)
    {
        // The panel is built once and then reused. OnSelSpriteEventHandle is attached only when
        // the panel is first created, so handlers passed on later calls are not subscribed. Sort
        // id, bar id and gcid are overwritten on every call before the panel is shown.
        if (_sprite_sel_panel == null)
        {
            _sprite_sel_panel = new PetSpriteSelPanel();
            _sprite_sel_panel.OnSelSpriteEvent += OnSelSpriteEventHandle;
        }
        _sprite_sel_panel.sprite_sort_id = sprite_sort_id;
        _sprite_sel_panel.bar_id = bar_id;
        _sprite_sel_panel.gcid = gcid;
        ShowPanel(ref _sprite_sel_panel);
    }


    /// <summary>
    /// 响应拿回的龙魂消息
    /// </summary>
    void OnGetAllPets()
    {
    }

    /// <summary>
    /// 背包更新
    /// </summary>
    void OnPackageItemUpdate()
    {
        // Package counts feed both the breakthrough item check and the edible sprite scan, so any
        // package change re-evaluates the dot.
        AddDelSpriteGuardRedFlag();
    }

    /// <summary>
    /// 响应吃了精灵
    /// </summary>
    void RecvEatSpriteEvent(entity.EffectsForFight e,string is_eat_extra)
    {
        // Both arguments are ignored; any eat result simply triggers a recompute.
        AddDelSpriteGuardRedFlag();
    }

    #endregion

    #region 添加删除红点

    /// <summary>
    /// 增加或删除精灵镇魂的升级红点 /七大方案提示:提示可激活
    /// </summary>
    public void AddDelSpriteGuardRedFlag()
    {
        bool is_add = false;

        // A closed function always clears the dot, whatever the formation data says.
        if (false == PluginMM.func_open.IsFuncOpen(FuncOpen.PetSpriteGuard_Sprint))
        {
            is_add = false;
        }
        else if (model.sprite_guard_zhenfa_dic.Count == 0)
        {
            // With no local formation data yet, the dot follows the server-side spirit guard red
            // flag instead of a local calculation.
            is_add = PluginMM.redflag.model.IsHasRedFlag(entity.RedFlagDefs.RED_FLAG_ID_SPIRIT_GUARD);
        }else
        {
            Dictionary<int, Dictionary<int, PetBaowuItem>> pet_sprite_equip_dic = PluginMM.petEquipControl.model.PetEquipDic;
            // Bar ids come from the pet equip data, not from the formation dictionary. One bar
            // with an upgradable sprite is enough, and the loop stops at the first hit.
            foreach (int bar_id in pet_sprite_equip_dic.Keys)
            {
                if (IsHasSpriteGuardRedFlag(bar_id))
                {
                    is_add = true;
                    break;
                }
            }
        }

        if (is_add)
        {
            mygui2.UILogic.AddFlag("menu_btn/btn_pet_zhenfa", mygui2.FlagType.RedDot, null, false, -14, -19);
        }
        else
        {
            // The same path string used by AddFlag identifies the dot to remove.
            mygui2.UILogic.RemoveFlag("menu_btn/btn_pet_zhenfa");
        }
    }

    /// <summary>
    /// 某个位置上是否有升级精灵的红点
    /// </summary>
    /// <param name="bar_id"></param>
    /// <param name="limit_sprite_sort_id"></param>
    /// <returns></returns>
    public bool IsHasSpriteGuardRedFlag(int bar_id, int limit_sprite_sort_id = -1)
    {
        bool is_has_red_flag = false;

        SafeDictionary<int, EquipBase> equip_base_map = DB.EquipBaseMap;

        Dictionary<int, Dictionary<int, PetBaowuItem>> pet_sprite_equip_dic = PluginMM.petEquipControl.model.PetEquipDic;

        // Only bars below 3 that exist in both the pet equip data and the formation dictionary can
        // report a dot; every other bar returns false.
        if (pet_sprite_equip_dic.ContainsKey(bar_id) && bar_id < 3)
        {
            Dictionary<int, PetBaowuItem> pet_sprite_equip_one_dic = pet_sprite_equip_dic[bar_id];

            if (model.sprite_guard_zhenfa_dic.ContainsKey(bar_id))
            {
                //得到需要升级的精灵类型
                List<int> limit_sprite_list = null;
                // A limit of -1 checks sprite kinds 1 and 2 in that order, and any other value
                // checks just that kind. For example, a limit of 2 builds the list {2}, so only
                // the ay level and ay exp are tested.
                if (limit_sprite_sort_id != -1)
                {
                    limit_sprite_list = new List<int> { limit_sprite_sort_id };
                }
                else
                {
                    limit_sprite_list = new List<int>();
                    limit_sprite_list.Add(1);
                    limit_sprite_list.Add(2);
                }

                PackSpirit.Zhenfa pet_sprite_guard ;

                foreach (int sprite_sort_id in limit_sprite_list)
                {
                    pet_sprite_guard = model.sprite_guard_zhenfa_dic[bar_id];

                    //提升等级
                    int gm_ay_lv;
                    // Kind 2 reads the ay level and exp; every other kind, including 1, reads the
                    // gm pair.
                    if (sprite_sort_id == 2)
                    {
                        gm_ay_lv = pet_sprite_guard.ay_lv;
                    }
                    else
                    {
                        gm_ay_lv = pet_sprite_guard.gm_lv;
                    }

                    int sprite_exp;
                    if (sprite_sort_id == 2)
                    {
                        sprite_exp = pet_sprite_guard.ay_exp;
                    }
                    else
                    {
                        sprite_exp = pet_sprite_guard.gm_exp;
                    }

                    //升级基础静态信息
                    SpiritUpgradeBase sguard_upgrade_base = PetStrongUtils.GetSpiritUpgradeBase(gm_ay_lv, sprite_sort_id);
                    //下一级静态信息，没有则已满级
                    SpiritUpgradeBase sguard_next_upgrade_base = PetStrongUtils.GetSpiritUpgradeBase(gm_ay_lv + 1, sprite_sort_id);

                    // A missing next-level row means this kind is at max level, so it cannot raise
                    // a dot, and the next kind is tried.
                    if (sguard_next_upgrade_base == null)
                    {
                        continue;
                    }

                    //材料不够
                    List<EquipItem> equips;
                    int need_num;

                    //升段
                    if (sprite_exp >= sguard_upgrade_base.max_value)
                    {
                        //升段材料不足
                        equips = EquipUtils.EquipsHtArr2EquipItems(sguard_upgrade_base.tupo_equips);
                        // Exp at or above the current row's max_value means the next step is a
                        // breakthrough, which needs only the first tupo item. need_num holds the
                        // owned count: owning 3 when stack_num is 5 skips this kind, while owning
                        // 5 raises the dot.
                        need_num = _packate_ctrl.model.GetEquipNumberByID(equips[0].equip_id);

                        if (need_num < equips[0].stack_num)
                        {
                            continue;
                        }

                        is_has_red_flag = true;
                        break;
                    }
                    else
                    {
                        //银两不够也不通过
                        if (PluginMM.role.model.role.silver < sguard_upgrade_base.silver)
                        {
                            // Normal leveling needs at least the row's silver. With enough silver
                            // it still needs an edible sprite of this kind that is not already
                            // capped by the row's limits.
                            continue;
                        }

                        //升级材料不足
                        bool is_never_full = !IsOwnEnEatSprites(sprite_sort_id, bar_id, true, sguard_upgrade_base);

                        if (is_never_full)
                        {
                            continue;
                        }
                        else
                        {
                            is_has_red_flag = true;
                            break;
                        }
                     }
                }
            }
        }

        return is_has_red_flag;
    }

 

    /// <summary>
    /// 是否拥有可以吞噬的精灵
    /// </summary>
    /// <param name="sprite_sort_id"></param>
    /// <param name="is_check_effect_full"></param>
    /// <returns></returns>
    public bool IsOwnEnEatSprites(int sprite_sort_id,int bar_id, bool is_check_effect_full, SpiritUpgradeBase sguard_upgrade_base = null)
    {
        bool is_own = false;

        List<ChEquip> sprite_equip_list = new List<ChEquip>();

        SafeDictionary<int, EquipBase> equip_base_map = DB.EquipBaseMap;
        // Further down, the formation entry for bar_id is read by direct lookup before any check,
        // so callers must pass a bar that has an entry, as IsHasSpriteGuardRedFlag does.
        EquipModel _equipModel = PluginMM.equipControl.model;

        //非阵法类型
        Dictionary<int, List<ChItemPackage>> pet_package_dic = PluginMM.packageControl.model.packageTypeDic;

        //阵法类型
        PackSpirit.Zhenfa pet_sprite_guard = PluginMM.pet_sprite_guard.model.sprite_guard_zhenfa_dic[bar_id];

        // Package type 16 holds the candidate sprites; without it nothing can be eaten and the
        // result is false.
        if (pet_package_dic.ContainsKey(16))
        {
            List<ChItemPackage> pet_package_sprite_list = pet_package_dic[16];
            string prompt_full_info;
            bool is_full_one;
            foreach (ChItemPackage pet_package_sprite_item in pet_package_sprite_list)
            {
                //没有物品信息或数量为空，则跳过
                if (pet_package_sprite_item.equip_id <= 0 || pet_package_sprite_item.stack_num <= 0)
                {
                    continue;
                }

                //基础静态信息
                EquipBase sguard_base = equip_base_map[pet_package_sprite_item.equip_id];

                //只能是吞噬 精灵类型的
                if (sguard_base.spirit_sort_id != sprite_sort_id)
                {
                    continue;
                }

                //排除掉不是精灵的物品
                if (EquipUtils.IsSprite(sguard_base.equip_sort_id) == false)
                {
                    continue;
                }

                ChEquip sprite_item = _equipModel.GetEquipInfo(pet_package_sprite_item.ch_equip_id, pet_package_sprite_item.equip_id);

                //如果装备信息为空，则表示这个物品不是精灵
                if (sprite_item.id <= 0)
                {
                    continue;
                }

                // When effect limits are not checked, the first sprite that passes the filters is
                // enough.
                if (!is_check_effect_full)
                {
                    is_own = true;
                    break;
                }

                //显示可以吞噬 满了or没满
                bool is_effect_full = IsEffectFull(pet_sprite_guard, sguard_upgrade_base, sprite_item, out prompt_full_info, out is_full_one);

                // Only the first sprite that passes the filters is judged. If it would add nothing
                // below the limits, the method returns false even when later sprites in the
                // package could still be eaten.
                is_own = !is_effect_full;
                break;
            }
        }
        else
        {
            is_own = false;
        }


        return is_own;
    }

    /// <summary>
    /// 升级后精灵阵法属性是否满了
    /// </summary>
    /// <param name="sprite_guard_zhenfa"></param>
    /// <param name="sguard_upgrade_base"></param>
    /// <param name="ch_equip"></param>
    /// <returns></returns>
    public bool IsEffectFull(PackSpirit.Zhenfa sprite_guard_zhenfa,SpiritUpgradeBase sguard_upgrade_base,ChEquip ch_equip, out string full_key, out bool is_full_one)
    {
        full_key = "";
        is_full_one = false;

        // is_full starts true and turns false only when some attribute the sprite carries is below
        // its limit, so a sprite with no positive attribute counts as full.
        bool is_full = true;
        Type enfor_vlaue_type = typeof(EquipAttrEffect);
        // The public fields of EquipAttrEffect name the attributes. The same names are read from
        // the sprite's spirit.m, the formation effect and the upgrade row.
        System.Reflection.FieldInfo[] enfor_field_info_arr = enfor_vlaue_type.GetFields();

        for (int set_property_index = 0; set_property_index < enfor_field_info_arr.Length; set_property_index++)
        {
            FieldInfo enfork_field_info = enfor_field_info_arr[set_property_index];
            object obj_value = enfork_field_info.GetValue(ch_equip.spirit.m);
            double cur_value = Convert.ToDouble(obj_value);

            if (cur_value > 0)
            {
                int sguard_max_value = EntityUtils.GetIntValueByField<PackChEquip.Effects>(sprite_guard_zhenfa.effect, enfork_field_info.Name);

                //强化等级限制
                int sguard_limit_value = EntityUtils.GetIntValueByField<entity.SpiritUpgradeBase>(sguard_upgrade_base, enfork_field_info.Name == "num" ? "limitlevel" : enfork_field_info.Name);

                // The upgrade row's limit for the field num is taken from its limitlevel field.
                // Example: two positive fields, one at 120 against a limit of 120 and one at 80
                // against 100, give is_full_one true, a full_key naming the first field, and a
                // false result, so the sprite still counts as edible.
                if (sguard_max_value >= sguard_limit_value)
                {
                    is_full_one = true;
                    // A field named limitlevel sets is_full_one but is not listed in full_key.
                    if (enfork_field_info.Name != "limitlevel")
                    {
                        full_key += string.Format("{0}、", Lang.GetString("PETSPRITE_ENFOR_PROPERTY_" + enfork_field_info.Name));
                    }
                } else
                {
                    is_full = false;
                }
            }
        }

        full_key = full_key.TrimEnd();

        return is_full;
    }
    #endregion
}
