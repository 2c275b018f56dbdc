/*
 * Handles upgrading a pet's treasure equipment by feeding it other equipment. A send call builds
 * the upgrade request, and the server's success reply is handed to subscribers of
 * OnBaowuUpgradeFinish. initEquipItemData rebuilds the shared list of equipment that can be eaten,
 * sorted by the experience each piece gives. The experience value comes from GetAddExpByEquip.
 * IsAutoSelSetEquip checks system-config stage flags to decide which equipment auto-selection may
 * pick.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using entity;

class BaowuUpgradeModel : Model
{
    /// <summary>
    /// Arguments are the upgraded equipment's sort id, then the pet equipment bar id.
    /// </summary>
    public event Action<int, int> OnBaowuUpgradeFinish;
    public BaowuUpgradeControl control;
    public List<BaowuUpEquipItemData> baowu_up_equip_items = new List<BaowuUpEquipItemData>();
    
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_EQUIP_BW_UPGRADE_OK, RecvBaowuUpgradeFinish, typeof(PackChPetEquip.M2C_CH_PET_EQUIP_BW_UPGRADE_OK));
    }

    public override void OnRestart()
    {
        baowu_up_equip_items.Clear();
    }

    private void RecvBaowuUpgradeFinish(System.Object obj) 
    {
        PackChPetEquip.M2C_CH_PET_EQUIP_BW_UPGRADE_OK msg = obj as PackChPetEquip.M2C_CH_PET_EQUIP_BW_UPGRADE_OK;
        
        // With no subscribers the success reply is dropped.
        if (OnBaowuUpgradeFinish == null) return;
        OnBaowuUpgradeFinish(msg.equip_sort_id, msg.pet_equip_bar_id);
    }

    //#####外部接口#####
    public void SendBaowuUpgrade(int cpid, int equip_sort_id, List<int> eat_equip_list)
    {
        PackChPetEquip.C2M_CH_PET_EQUIP_BW_UPGRADE msg = new PackChPetEquip.C2M_CH_PET_EQUIP_BW_UPGRADE();
        // The bar id is looked up from the pet id here, so callers pass only cpid.
        int pet_equip_bar_id = PluginMM.pet.GetBarId(cpid, 0); /*获取宠物装备栏id*/
        msg.pet_equip_bar_id = pet_equip_bar_id;
        msg.equip_sort_id    = equip_sort_id;
        msg.eat_equip_list   = eat_equip_list;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_EQUIP_BW_UPGRADE, msg);
    }

    //生成可吞噬装备数据
    public void initEquipItemData(Hashtable ht_en_eat_equips)
    {
        // Cleared first so each call rebuilds the list from the given table. order_by keeps
        // counting across all table entries, so each item gets a distinct value starting at 1.
        baowu_up_equip_items.Clear();
        int order_by = 1;
        foreach (DictionaryEntry entry in ht_en_eat_equips)
        {
            int equip_id = Convert.ToInt32(entry.Key);
            entity.EquipBase EB = DB.EquipBaseMap[equip_id];
            // Stackable equipment is skipped. Every instance id in an entry's list becomes its own
            // item with equip_num 1.
            if (EB.stack_num != 1) continue; //只处理不可堆叠的装备
            List<int> equip_list = entry.Value as List<int>;
            for (int i = 0; i < equip_list.Count; i++)
            {
                int add_exp = GetAddExpByEquip(equip_list[i], equip_id, 1);
                BaowuUpEquipItemData item = new BaowuUpEquipItemData(); //新建一个item

                item.order_by      = order_by;
                item.ch_equip_id   = equip_list[i];
                item.equip_id      = equip_id;
                item.equip_num     = 1;
                item.add_exp       = add_exp;

                baowu_up_equip_items.Add(item);
                order_by++;
            }
        }

        // The list is sorted by ascending add_exp. Items with equal experience may not keep their
        // order_by order.
        baowu_up_equip_items.Sort(EatEquipItemCmp);
    }

    public bool IsAutoSelSetEquip(entity.EquipBase equip_base)
    {
        int equip_id = equip_base.id;
        //阶级
        List<int> p_stage = PluginMM.system.model.sys_config.bw_upgrade_set;
        if (p_stage == null) return false;

        foreach (DictionaryEntry entry in PetEquipConfig.auto_sel_set_items)
        {
            Hashtable cfg = entry.Value as Hashtable;
            // Config levels start at 1 and the stage flags start at index 0, so lv 3 reads
            // p_stage[2]. A stage is enabled only when its flag is 1.
            int this_lv = Convert.ToInt32(cfg["lv"]) - 1;
            if (p_stage[this_lv] != 1) continue;

            //指定装备
            if (cfg.ContainsKey("id") && (cfg["id"] as Hashtable).ContainsValue(equip_id))
            {
                return true;
            }

            //指定品质的装备
            if (EquipUtils.IsZhBei(equip_base) && cfg.ContainsKey("quality") && (cfg["quality"] as Hashtable).ContainsValue(equip_base.quality))
            {
                return true;
            }
        }
        return false;
    }

    private static int EatEquipItemCmp(System.Object a, System.Object b)
    {
        int result = 0;
        if (((BaowuUpEquipItemData)a).add_exp == ((BaowuUpEquipItemData)b).add_exp)
        {
            result = 0;
        }
        else
        {
            // With a.add_exp 50 and b.add_exp 80 this returns -1, so a sorts first.
            result = ((BaowuUpEquipItemData)a).add_exp < ((BaowuUpEquipItemData)b).add_exp ? -1 : 1;
        }
        return result;
    }

    //计算装备能给的经验
    public int GetAddExpByEquip(int ch_equip_id, int equip_id, int equip_num)
    {
        entity.EquipBase EB = DB.EquipBaseMap[equip_id];
        entity.ChEquip ce = PluginMM.equipControl.model.GetEquipInfo(ch_equip_id, equip_id, 0);
        entity.PetBaowu pbw = ce.pet_baowu;
        // The base experience of 100 plus a stored total of 40 gives 140. Equipment with no
        // pet_baowu gives only its base experience.
        int total_exp = EB.bw_base_exp + (pbw == null ? 0 : pbw.total_exp);
        return total_exp;
    }
}
