/*
 * Drives a pet panel tab and holds the per-item data it displays. When the pet-evolve toggle group
 * initializes, it selects the entry whose id matches selectid, and each show refreshes the view.
 * PetenvSelectInfo bundles an item's equipment records, count and optional fragment or star-up
 * data.
 */
using UnityEngine;
using mygui2;
using UnityEngine.UI;
using entity;

/// <summary>
/// 宠物界面 换装页签
/// </summary>
public class PetenvOperPanel : MyPanel2
{
    /// <summary>
    /// The toggle group reads this during its initialization, so it must be assigned before the
    /// panel initializes.
    /// </summary>
    public string selectid;

    PetenvUpdateLogic m_update;
    PetenvSplitLogic m_split;

    protected override void OnInit()
    {
    }

    protected override void OnShow()
    {
        updateview();
    }

    protected override void OnInitComp(string id)
    {
        // Only this component id triggers the selection, with the current sender treated as a
        // ToggleGroup.
        if (id == "PetMainPaneltoggle_pet_evolve_002")
        {
            (_cur_sender as ToggleGroup).SelectItemById(selectid);
        }
    }

    /// <summary>
    /// 更新窗体显示
    /// </summary>
    void updateview()
    {

    }

    protected override void OnClick(string id)
    {

    }
}

/// <summary>
/// 进阶黑市界面显示的物品数据
/// </summary>
public class PetenvSelectInfo
{
    public ChEquip ch_info;
    public EquipBase base_info;

    /// <summary>
    /// 物品数量
    /// </summary>
    public int num;

    /// <summary>
    /// 属于那个碎片
    /// </summary>
    public int ch_equipid;

    public PetBase petbase;//针对碎片才有

    public PetEvoUpstar updateinfo; //针对升星材料 才有
}
