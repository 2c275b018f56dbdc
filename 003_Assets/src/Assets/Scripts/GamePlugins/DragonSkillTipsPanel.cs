/*
 * Shows a tooltip for one dragon skill. ShowTips builds the panel with the dragon id, the skill
 * record and a lock flag, then calls Show, and OnShow fills in the title, the effect text and
 * which controls are visible. Skills whose config has is_full_add set to 1 get a fixed effect and
 * a layout driven by HasBest and HasJihuo on the owning dragon. Other skills scale their effects
 * by level and may show a lock state. Clicking Contor_wugou unlocks the dragon, confirms an
 * unlock, or locks the skill, then hides the panel.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Text;

using entity;
using mygui2;

public class DragonSkillTipsPanel : MyPanel2
{
    private entity.ChDragonSkill _skill;
    private bool _show_lock = false;
    private int _dragon_id;

    [MethodImpl (MethodImplOptions.NoInlining)]
    private bool HasBest()
    {
        entity.ChDragon dragon = PluginMM.dragon.model.GetChDragon(_dragon_id);
        var skills = dragon.skills;
        var has = true;
        // Checks the first four skill slots. The result stays true only if all four exist and each
        // config has is_best equal to 1. For example, three best skills fail at i = 4 and return
        // false.
        for (int i = 1; i <= 4; i++)
        {
            // A null list or a missing slot marks the result false and skips the lookup, so a
            // short list never indexes out of range.
            if (skills == null || skills.Count < i)
            {
                has = false;
                continue;
            }
            entity.ChDragonSkill temp_skill = dragon.skills[i - 1];
            entity.DragonSkill config = DB.DragonSkillMap[temp_skill.id];
            if (config.is_best != 1)
            {
                has = false;
            }
        }
        return has;
     }
    [MethodImpl (MethodImplOptions.NoInlining)]
    private bool HasJihuo()
    {
        entity.ChDragon dragon = PluginMM.dragon.model.GetChDragon(_dragon_id);
        // Any value other than 1 counts as not activated.
        return dragon.jihuo == 1;
    }

    [MethodImpl (MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        entity.DragonSkill skill = DB.DragonSkillMap[_skill.id];
        var name_str = skill.title;
        if (skill.is_full_add != 1)
        {
            // Only skills that scale by level show the current level in the title.
            name_str = string.Format("{0}(<style=SS>{1}</style>重数)", skill.title, _skill.level);
        }
        name_str = HtmlUtils.SetColor(name_str, PetUtils.GetTStyleIdByQuality(skill.quality));
        base.SetText("TitleLabel/Lable", name_str);

        Hashtable effect_dic = new Hashtable();
        foreach (DictionaryEntry de in skill.base_effect)
        {
            if (skill.is_full_add == 1)
            {
                effect_dic[de.Key] = ConvertUtils.ToFloat(de.Value.ToString());
            }
            else
            {
                // Effect = base + (level - 1) * grow. With base 10, grow 2 and level 3, this gives
                // 10 + 2 * 2 = 14, and level 1 gives the base value.
                effect_dic[de.Key] = (
                    ConvertUtils.ToFloat(de.Value.ToString()) + (_skill.level - 1) * ConvertUtils.ToFloat(skill.grow_effect[de.Key].ToString())
                );
            }
        }
        List<string> effect_list = EquipUtils.FormatEffectStr(effect_dic, "SHUOMINSTR", false, false, true);
        var effect_str = String.Join("\n", effect_list.ToArray());
        base.SetText("Label_LV2", effect_str);

        if (skill.is_full_add == 1)
        {
            base.SetActive("Label_chongshu", false);
            base.SetActive("Contor_full", true);
            mygui_ext.SetRawImage(this.FindChild("Pic_wugou", false, true), skill.pic_id);
            // The lacking-best control appears whenever the dragon's first four skills are not all
            // best.
            base.SetActive("Contor_lack_best", !HasBest());
            if (!HasJihuo())
            {
                base.SetActive("Contor_wugou", true);
                base.SetText("Contor_chashuru/Lable", Lang.GetString("DRAGON_SKILL_WEIJIESUO"));
            }
            else
            {
                base.SetActive("Contor_wugou", false);
            }
            base.SetActive("Contor_suodingzhong", false);
        }
        else
        {
            base.SetActive("Label_chongshu", true);
            base.SetActive("Contor_full", false);
            base.SetActive("Contor_lack_best", false);
            mygui_ext.SetRawImage(this.FindChild("Pic_icon", false, true), skill.pic_id);
            // Both lock controls appear only when the caller passed show_lock as true.
            base.SetActive("Contor_wugou", _show_lock);
            base.SetActive("Contor_suodingzhong", _show_lock);
            if (_show_lock)
            {
                if (_skill.locked == 1)
                {
                    base.SetText("Contor_chashuru/Lable", Lang.GetString("DRAGON_SKILL_SUODING"));
                }
                else
                {
                    base.SetText("Contor_chashuru/Lable", Lang.GetString("DRAGON_SKILL_CHONGSHU_LACK"));
                }
            }
        }
    }

    [MethodImpl (MethodImplOptions.NoInlining)]
    public static DragonSkillTipsPanel ShowTips(int dragon_id, entity.ChDragonSkill skill, bool show_lock = false)
    {
        DragonSkillTipsPanel self;

        // The fields are set before Show, so OnShow and OnClick read these values.
        self = new DragonSkillTipsPanel();
        self._skill = skill;
        self._show_lock = show_lock;
        self._dragon_id = dragon_id;
        self.Show();
        return self;
    }


    [MethodImpl (MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
        if (id == "Contor_wugou")
        {
            entity.DragonSkill skill = DB.DragonSkillMap[_skill.id];
            // Full-add skills unlock the dragon, locked skills ask for confirmation before
            // unlocking, and other skills are locked at once.
            if (skill.is_full_add == 1)
            {
                PluginMM.dragon.model.Jiesuo(_dragon_id);
            }
            else if (_skill.locked == 1)
            {
                string desc = Lang.GetString("DRAGON_SKILL_CONVFRI_SUODING");
                // CancelSuoding is passed as the dialog's first action, and the other action is
                // null.
                Action func = CancelSuoding;
                CommonMessagePanel.ShowYesNo("", desc, func, null, "", 0);
            }
            else
            {
                PluginMM.dragon.model.SuodingSkill(_dragon_id, _skill.id, true);
            }
            // Runs on every branch, including before the confirmation dialog is answered.
            // CancelSuoding still reads this instance's fields afterwards.
            this.Hide();
        }
    }

    [MethodImpl (MethodImplOptions.NoInlining)]
    private void CancelSuoding()
    {
        // Passing false reverses the lock that OnClick sets with true.
        PluginMM.dragon.model.SuodingSkill(_dragon_id, _skill.id, false);
    }
}
