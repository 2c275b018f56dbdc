using System;
using System.Collections.Generic;
using entity;

/// <summary>
/// 宠物进阶 (黑市卡片): 升级界面、进阶树、卡片选择
/// </summary>
public class PetenvControl : Control
{
    public PetenvModel model;

    PetenvOperPanel m_operpanel;
    PetenvTreePanel m_treepanel;
    PetenvSelectPanel m_selectpanel;

    // 卡片升级: 打开操作界面的升级页
    public void ShowUpgradePanel(int chequipid, int equipid, int barid)
    {
        PetenvUpdateLogic.chequipid = chequipid;
        PetenvUpdateLogic.equipid = equipid;
        PetenvUpdateLogic.barid = barid;
        if (m_operpanel == null)
        {
            m_operpanel = new PetenvOperPanel();
        }
        m_operpanel.selectid = "update";
        ShowPanel<PetenvOperPanel>(ref m_operpanel, true);
    }

    // 宠物栏 barid 的进阶树
    public void ShowTree(int barid)
    {
        if (m_treepanel == null)
        {
            m_treepanel = new PetenvTreePanel();
        }
        m_treepanel.cur_barid = barid;
        ShowPanel<PetenvTreePanel>(ref m_treepanel, true);
    }

    public void hideTree()
    {
        HidePanels(m_treepanel);
    }

    // 背包里的卡片 (equip_sort_id 为 0 时不限类别, 除了 cur_chequipid; 卡片有 pet_evo); with_props: 连同进化道具 (function_type 72).
    // 穿在卡槽上的卡片不在背包里: with_dressed 为 true 时连同各宠物栏卡槽上的 (同样的过滤, 数量 1)
    public List<PetenvSelectInfo> GetAllEquip(int equip_sort_id, int cur_chequipid, bool with_dressed, bool with_props)
    {
        List<PetenvSelectInfo> list = new List<PetenvSelectInfo>();
        foreach (List<ChItemPackage> package_list in PluginMM.packageControl.model.packageTypeDic.Values)
        {
            foreach (ChItemPackage item in package_list)
            {
                if (item.stack_num <= 0 || item.equip_id <= 0 || (cur_chequipid != 0 && item.ch_equip_id == cur_chequipid))
                    continue;
                EquipBase base_info = DB.EquipBaseMap[item.equip_id];
                if (base_info == null || (equip_sort_id != 0 && base_info.equip_sort_id != equip_sort_id))
                    continue;
                ChEquip ch_info = PluginMM.equipControl.model.GetEquipInfo(item.ch_equip_id, item.equip_id, 0L);
                bool is_prop = base_info.function_type == EquipDefs.FUNCTION_EQUIP_TYPE_PET_EVO_JIHUO_EQUIP;
                if (is_prop ? !with_props : (ch_info == null || ch_info.pet_evo == null))
                    continue;
                PetenvSelectInfo info = new PetenvSelectInfo();
                info.base_info = base_info;
                info.ch_equipid = item.ch_equip_id;
                info.ch_info = ch_info;
                info.num = item.stack_num;
                list.Add(info);
            }
        }
        if (with_dressed && model.petbarlist != null)
        {
            foreach (PackPetEvo.EvoItemBar bar in model.petbarlist)
            {
                foreach (PackPetEvo.EvoItem item in bar.items)
                {
                    if (item.equip_id <= 0 || (cur_chequipid != 0 && item.ch_equip_id == cur_chequipid))
                        continue;
                    EquipBase base_info = DB.EquipBaseMap[item.equip_id];
                    if (base_info == null || (equip_sort_id != 0 && base_info.equip_sort_id != equip_sort_id))
                        continue;
                    ChEquip ch_info = PluginMM.equipControl.model.GetEquipInfo(item.ch_equip_id, item.equip_id, 0L);
                    if (ch_info == null || ch_info.pet_evo == null)
                        continue;
                    PetenvSelectInfo info = new PetenvSelectInfo();
                    info.base_info = base_info;
                    info.ch_equipid = item.ch_equip_id;
                    info.ch_info = ch_info;
                    info.num = 1;
                    list.Add(info);
                }
            }
        }
        return list;
    }

    // 从背包里选一张 equip_sort_id 类的卡片 (除了 cur_chequipid), 选中后 callback(equip_id, ch_equip_id)
    public void ShowSelectPanel(int cur_chequipid, int equip_sort_id, Action<int, int> callback)
    {
        List<PetenvSelectInfo> list = new List<PetenvSelectInfo>();
        foreach (List<ChItemPackage> package_list in PluginMM.packageControl.model.packageTypeDic.Values)
        {
            foreach (ChItemPackage item in package_list)
            {
                if (item.stack_num <= 0 || item.equip_id <= 0 || item.ch_equip_id == cur_chequipid)
                {
                    continue;
                }
                EquipBase base_info = DB.EquipBaseMap[item.equip_id];
                if (base_info == null || base_info.equip_sort_id != equip_sort_id)
                {
                    continue;
                }
                PetenvSelectInfo info = new PetenvSelectInfo();
                info.base_info = base_info;
                info.ch_equipid = item.ch_equip_id;
                info.ch_info = PluginMM.equipControl.model.GetEquipInfo(item.ch_equip_id, item.equip_id, 0L);
                info.num = item.stack_num;
                list.Add(info);
            }
        }

        if (m_selectpanel == null)
        {
            m_selectpanel = new PetenvSelectPanel();
        }
        m_selectpanel.alllist = list;
        m_selectpanel.callback = callback;
        ShowPanel<PetenvSelectPanel>(ref m_selectpanel, true);
    }
}
