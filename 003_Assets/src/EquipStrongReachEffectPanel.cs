/*
 * Shows a panel that compares the equipment's current extra effect with the next one. Callers set
 * effect_base, next_effect_base and the two counts before showing it, and OnShow draws them
 * through UpdateUI. An effect that is null or has id 0 counts as absent: the left side then shows
 * placeholder text, and the right side is hidden.
 */
using System;
using UnityEngine;
using mygui2;
using System.Collections.Generic;
using entity;


internal class EquipStrongReachEffectPanel : MyPanel2
{
    List<EquipExtEffectBase> _ext_effect_base_list;

    public EquipExtEffectBase effect_base = null;
    public EquipExtEffectBase next_effect_base;
    /// <summary>
    /// Shown with full_condition_num as progress toward the next effect, e.g. 3 and 5 give "title(3
    /// / 5)".
    /// </summary>
    public int next_lev_cnt;
    public int full_condition_num;

    protected override void OnInit()
    {

    }

    protected override void OnShow()
    {
        UpdateUI();
    }


    protected override void OnHide()
    {

    }

    void UpdateUI()
    {
        // Changes made while the panel is hidden are only drawn the next time OnShow runs.
        bool active = Visible;
        if (!active)
        {
            return;
        }

        var go_top_left = FindChild("m_top_left");
        var go_cur_title = mygui_ext.FindChild(go_top_left, "m_cur/m_title/m_bg");
        var go_top_right = FindChild("m_top_right");
        var text_next_info = mygui_ext.FindChild(go_top_right, "m_next/m_title/m_bg/m_info");

        if (effect_base != null && effect_base.id != 0)
        {
            mygui_ext.SetText(mygui_ext.FindChild(go_cur_title, "m_info"), effect_base.title);
            mygui_ext.SetText(mygui_ext.FindChild(go_cur_title, "m_left_word"), Lang.GetString("15093"));
            mygui_ext.SetTextAndActive(mygui_ext.FindChild(go_top_left, "m_cur/m_effect"), FormatToEffectsIntro(effect_base));
            mygui_ext.SetTextAndActive(mygui_ext.FindChild(go_top_left, "m_intro"), effect_base.intro);
        }
        else
        {
            mygui_ext.FindChild(go_top_left, "m_cur/m_effect").SetActive(false);
            mygui_ext.SetTextAndActive(mygui_ext.FindChild(go_cur_title, "m_info"), Lang.GetString("15092"));
            // The label is cleared here, because otherwise text from an earlier effect would stay
            // on screen.
            mygui_ext.SetText(mygui_ext.FindChild(go_cur_title, "m_left_word"), "");
            mygui_ext.SetTextAndActive(mygui_ext.FindChild(go_top_left, "m_intro"), "--");
        }

        if (next_effect_base != null && next_effect_base.id != 0)
        {
            go_top_right.SetActive(true);
            FindChild("m_title_bg_ok").SetActive(true);

            string next_info = next_effect_base.title + "(" + next_lev_cnt + " / " + full_condition_num + ")";
            mygui_ext.SetText(text_next_info, next_info);
            mygui_ext.SetText(mygui_ext.FindChild(go_top_right, "m_next/m_effect"), FormatToEffectsIntro(next_effect_base));
            mygui_ext.SetTextAndActive(mygui_ext.FindChild(go_top_right, "m_intro"), next_effect_base.intro);
        }
        else
        {
            go_top_right.SetActive(false);
            FindChild("m_title_bg_ok").SetActive(false);
        }
    }

    /// <summary>
    /// Builds one "label:value" line by reflection, or returns an empty string when no matching
    /// field is positive.
    /// </summary>
    string FormatToEffectsIntro(EquipExtEffectBase effect_base)
    {
        string mystr = "";
        Type type = typeof(EquipExtEffectBase);
        Type type_for_effects = typeof(EffectType);
        System.Reflection.FieldInfo[] fi = type.GetFields();

        foreach (System.Reflection.FieldInfo field in fi)
        {
            // A field counts as an effect only when EffectType declares a public field with the
            // same name; the names are matched, not the values.
            bool is_effect_id = type_for_effects.GetField(field.Name) == null ? false : true;                 //field.Name: hp,at,effect_hp......
            if (is_effect_id)
            {
                int value = Convert.ToInt32(field.GetValue(effect_base));
                // Zero and negative values are skipped, so a field is only shown if the effect
                // actually grants it.
                if (value > 0)
                { 
                    mystr = Lang.GetString("820" + field.Name) + ":" + value;
                    // Only the first positive match is kept, in GetFields order, which .NET does
                    // not guarantee to be declaration order.
                    break; //find the first effect
                }
            }
        }

        string ret = mystr;
        return ret;
    }
}
