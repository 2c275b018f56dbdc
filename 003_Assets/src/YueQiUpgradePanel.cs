using System.Collections.Generic;
using System.Text;

using UnityEngine;
using mygui2;
using entity;
using System.Runtime.CompilerServices;

public class YueQiUpgradePanel:MyPanel2
{
    [MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
    {
        // Labels are rebuilt on every show, so they follow the model's current level and package
        // counts.
        UpdateList();
    }
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit()
    {
        base.OnInit();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnTerm()
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateList()
    {
        // The current level is read from the shared yue_qi model, and the lookups below need table
        // entries keyed up to cLev+2.
        int cLev = PluginMM.yue_qi.model.YueqiInfo.level;
        int nLev = cLev+1;
        List<string> effectStrList;
        string labelstr;

        // Both level numbers fill the text's placeholders; for example, level 3 passes 3 and 4.
        SetText("effect_label", Lang.GetString("648173", new object[]{cLev, nLev}));

        effectStrList = EquipUtils.FormatEffectStr(DB.YueqiBaseMap[cLev+1].total_effect_values);
        labelstr = string.Join(",", effectStrList.ToArray());
        SetText("effect", labelstr);

        effectStrList = EquipUtils.FormatEffectStr(DB.YueqiBaseMap[nLev+1].total_effect_values);
        labelstr = string.Join(",", effectStrList.ToArray());
        SetText("next_effect", labelstr);

        // The cost comes from the next level's entry: jj_equip_num is compared with how many
        // jj_equip_id items the package holds.
        YueqiBase nextLevConfig = DB.YueqiBaseMap[nLev];
        int nextLevEquipNum = PluginMM.packageControl.model.GetEquipNumberByID((int)nextLevConfig.jj_equip_id);
        SetText("cost", Lang.GetString("648175", new object[]{nextLevConfig.jj_equip_num, nextLevEquipNum}));
        
        // When the held count equals the required count, this branch picks the first description.
        if (nextLevEquipNum <= nextLevConfig.jj_equip_num)
        {
            SetText("Label_cost_desc", Lang.GetString("648174"));
        }
        else{
            SetText("Label_cost_desc", Lang.GetString("648248"));
        }
    }
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
    {
        // Level and cost are looked up again on click, so the decision uses the model's state at
        // that moment.
        int cLev = PluginMM.yue_qi.model.YueqiInfo.level;
        int nLev = cLev+1;
        YueqiBase nextLevConfig=DB.YueqiBaseMap[nLev];
        int nextLevEquipNum = PluginMM.packageControl.model.GetEquipNumberByID((int)nextLevConfig.jj_equip_id);

        // With required 5 and held 5, the upgrade runs and the panel hides; with held 4,
        // ShowItemGet is called for that item id.
        if (nextLevEquipNum < nextLevConfig.jj_equip_num)
        {
            PluginMM.packageControl.ShowItemGet((int)nextLevConfig.jj_equip_id);
        }else{
            PluginMM.yue_qi.model.UpGrade();
            Hide();
        }
    }
}
