/*
 * Shows a level-cleared results panel with the scene title and difficulty, the clear time, the
 * sorted reward items and, for one kind of scene, an animated experience bar. The static Show
 * stores the scene id, time, rewards and callback on a new panel before displaying it. Displaying
 * the panel runs UpdateUI, which sorts the rewards in place, fills the labels and list, and may
 * start the bar coroutine. A click fires the stored callback once and then clears it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using entity;

internal class TollgatePassOKPanel : MyPanel2
{
    /// <summary>
    /// Called at most once per panel, because OnClick sets it to null after invoking it.
    /// </summary>
    public event Action ClickBackEvent;
    private TollgateControl _tollgate_ctrl;
    public int passed_scene_id;
    public List<EquipItem> passed_reward_equips;
    public int passed_use_time;
    /// <summary>
    /// Holds the DB.EquipBaseMap reference taken when the panel is constructed. Both comparers, the
    /// item binder and the experience sum look up equipment data through it.
    /// </summary>
    SafeDictionary<int, EquipBase> EquipBaseMap = DB.EquipBaseMap;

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

    public override bool OnPressBack()
    {
        return true;
    }

    protected override void OnClick(string id)
    {
        if (id != "btn_close")
        {
            PlayHide();
        }
        // With no callback set, the click stops here. Otherwise the callback runs once and is
        // cleared, so later clicks do nothing more.
        if (ClickBackEvent == null)
        {
            return;
        }
        ClickBackEvent();
        ClickBackEvent = null;
    }

    /// <summary>
    /// The callback arrives as object and is cast to Action. Null is accepted, but any other
    /// delegate type throws InvalidCastException. The fields are assigned before Show() so they are
    /// already in place when the panel is displayed.
    /// </summary>
    public static TollgatePassOKPanel Show(int scene_id, int passed_use_time, List<EquipItem> reward_equips,
        object click_back_fn)
    {
        var ctrl = new TollgatePassOKPanel();
        ctrl.passed_scene_id = scene_id;
        ctrl.passed_use_time = passed_use_time;
        ctrl.passed_reward_equips = reward_equips;
        ctrl.ClickBackEvent = (Action) click_back_fn;
        ctrl.Show();
        return ctrl;
    }


    /// <summary>
    /// Orders rewards by quality, highest first: a lower-quality a returns 1 and sorts after b.
    /// Equal quality gives 0, and List.Sort is unstable, so ties may come out in any order.
    /// </summary>
    int _reward_cmp(EquipItem a, EquipItem b)
    {
        var equip_base_a = EquipBaseMap[a.equip_id];
        var equip_base_b = EquipBaseMap[b.equip_id];

        if (equip_base_a.quality < equip_base_b.quality)
        {
            return 1;
        }

        if (equip_base_a.quality == equip_base_b.quality)
        {
            return 0;
        }

        return -1;
    }

    /// <summary>
    /// Items for which IsEMengSublineFirstEquip is true go before the others. Within each group,
    /// higher quality comes first; for example, a first-flagged quality-2 item sorts ahead of an
    /// unflagged quality-5 item.
    /// </summary>
    int _reward_cmp_emeng(EquipItem a, EquipItem b)
    {
        var equip_base_a = EquipBaseMap[a.equip_id];
        var equip_base_b = EquipBaseMap[b.equip_id];

        bool a_is_first = EquipUtils.IsEMengSublineFirstEquip(a.equip_id);
        bool b_is_first = EquipUtils.IsEMengSublineFirstEquip(b.equip_id);

        int ret = 0;

        if (a_is_first && !b_is_first) 
        {
            ret = -1;
        }
        else if (!a_is_first && b_is_first) 
        {
            ret = 1;
        }
        else 
        {
            if (equip_base_a.quality > equip_base_b.quality) 
            {
                ret = -1;
            } 
            else if (equip_base_a.quality < equip_base_b.quality) 
            {
                ret = 1;
            }
            else 
            {
                ret = 0;
            }
        }
        return ret;

    }

    void UpdateUI()
    {
        // Returns without doing anything while the panel is hidden.
        if (!Visible)
        {
            return;
        }

        SceneBase scene_base = DB.SceneBaseMap[passed_scene_id];

        // Sorts the caller's list itself, so the caller sees the new order after the panel is
        // shown.
        if (scene_base.scene_sort_id == 27)
        {
            passed_reward_equips.Sort(this._reward_cmp_emeng);    
        }
        else
        {
            passed_reward_equips.Sort(_reward_cmp);
        }

        // A difficulty of zero or less leaves the suffix empty, and the label then shows the title
        // followed by a space.
        string text_diff_act = "";
        if (scene_base.difficulty > 0)
        {
            text_diff_act = Lang.GetString("LABEL_TEAM_DIY_SCENE_LEVEL_PASS_" + scene_base.difficulty);
        }
        var text_difficulty_label = FindChild("lb_difficulty");
        mygui_ext.SetText(text_difficulty_label,
            scene_base.title + " " + HtmlUtils.SetColor(text_diff_act, TextStyleId.REWARD_DIFFI)); 

        string text_use_time = TimeUtils.Format_Time_By_Seconds(passed_use_time, false);
        mygui_ext.SetText(FindChild("lb_title"), text_use_time);

        var elist = FindChild<UnityEngine.UI.List>("content_items");
        elist.UpdateItems(passed_reward_equips, this.SetEquipItemData);

        var progress_bar = FindChild("content_progress_bar");
        // The bar is shown only when scene_sort_id is 3. The early return then skips the
        // experience calculation and the animation for every other scene.
        progress_bar.SetActive(scene_base.scene_sort_id == 3);
        if (scene_base.scene_sort_id != 3)
        {
            return;
        }
        this.StartTask("PlayExpBarGrowEffect", PlayExpBarGrowEffect(progress_bar, GetAddExp(passed_reward_equips)));
    }

    IEnumerator PlayExpBarGrowEffect(GameObject go_exp_progress_bar, int add_exp)
    {
        float play_play_exp_from = 0;
        float play_play_exp_to = 0;
        Character cur_char = PluginMM.role.model.role;
        var lb_level_num = mygui_ext.FindChild(go_exp_progress_bar, "lb_level_num");
        var content_level_exp = mygui_ext.FindChild(go_exp_progress_bar, "content_level_exp");
        ClipSlider clip_slider = content_level_exp.FindChild<ClipSlider>("exp_slider");
        var text_exp_prog = mygui_ext.FindChild(content_level_exp, "lb_percentage_num");

        mygui_ext.SetText(lb_level_num, "Lv." + cur_char.level);
        mygui_ext.SetText(text_exp_prog, (BuilderConfig.lang_id == "0" ? "经验值" : "EXP") + cur_char.exp +
            "/" + cur_char.upgrade_exp);

        // Both values are fractions of the current level's requirement, and the target is capped
        // at 1. Example: exp 80, upgrade_exp 100, add_exp 50 gives from 0.8 and to 1.3, which is
        // capped to 1.0.
        play_play_exp_from = ((float) cur_char.exp / (float)cur_char.upgrade_exp);
        play_play_exp_to = ((float) (cur_char.exp + add_exp) / (float)cur_char.upgrade_exp);
        if (play_play_exp_to > 1.0f)
        {
            play_play_exp_to = 1.0f;
        }
        clip_slider.Value = play_play_exp_from;
        yield return Task.Call(TweenUtils.ExpGrowEffect(play_play_exp_from, play_play_exp_to,
            clip_slider, GetPlayExpEffectDuration(play_play_exp_from, play_play_exp_to), false));

        // The text shows the total before any carry-over, for example EXP130/100.
        mygui_ext.SetText(text_exp_prog, (BuilderConfig.lang_id == "0" ? "经验值" : "EXP") + (cur_char.exp + add_exp) +
            "/" + cur_char.upgrade_exp);

        // When the gain does not reach upgrade_exp, the animation ends here with no level-up.
        if ((cur_char.exp + add_exp) < cur_char.upgrade_exp)
        {
            yield break;
        }

        yield return 50;

        // Displays the next level and pulses the label up to 1.2x and back to 1x, 0.15 each way.
        mygui_ext.SetText(lb_level_num, "Lv." + (cur_char.level + 1));
        var zoomInScale = new Vector3(1.2f, 1.2f, 1.2f);
        yield return Task.Call(TweenUtils.Scale(lb_level_num.transform, zoomInScale,
            0.15f, new easing.EaseFunc(easing.Circ.easeIn)));
        zoomInScale = new Vector3(1f, 1f, 1f);
        yield return Task.Call(TweenUtils.Scale(lb_level_num.transform, zoomInScale,
            0.15f, new easing.EaseFunc(easing.Circ.easeIn)));

        // The remainder fills a fresh bar starting from 0. In the example above, leftExp is 30, so
        // the bar grows from 0 to 0.3 and reads EXP30/100.
        int leftExp = ((cur_char.exp + add_exp) - cur_char.upgrade_exp);
        play_play_exp_from = 0f;
        play_play_exp_to = ((float) leftExp / (float)cur_char.upgrade_exp);
        clip_slider.Value = play_play_exp_from;
        mygui_ext.SetText(text_exp_prog, (BuilderConfig.lang_id == "0" ? "经验值" : "EXP") + leftExp +
            "/" + cur_char.upgrade_exp);
        yield return Task.Call(TweenUtils.ExpGrowEffect(play_play_exp_from, play_play_exp_to,
            clip_slider, GetPlayExpEffectDuration(play_play_exp_from, play_play_exp_to), false));
    }

    void SetEquipItemData(GameObject obj_equip_item, EquipItem equip_item_data)
    {
        var equip_base_data = EquipBaseMap[equip_item_data.equip_id];
     
        // Only the equipment id and stack count reach the shared item UI helper.
        equip_ext.SetEquipItemUI(obj_equip_item, equip_item_data.equip_id, equip_item_data.stack_num, true);
    }

    /// <summary>
    /// Returns 0 for a null list. Items with the id 89000001 add their stack_num directly. Other
    /// items add function_value1 × stack_num, but only when their equip_sort_id is 2101 and their
    /// function_type is 16.
    /// </summary>
    int GetAddExp(List<EquipItem> equip_items)
    {
        int result = 0;
        if (equip_items == null)
        {
            return 0;
        }
        foreach (EquipItem item in equip_items)
        {
            if (item.equip_id == 89000001)
            {
                result += item.stack_num;
            }
            else
            {
                var equipBaseData = EquipBaseMap[item.equip_id];

                if (equipBaseData.equip_sort_id == 2101 && equipBaseData.function_type == 16)
                    result += equipBaseData.function_value1 * item.stack_num;
            }
        }
        return result;
    }

    /// <summary>
    /// Picks the tween length from the size of the bar change: a gap of 0.8 or more gives 0.7, 0.6
    /// or more gives 0.6, 0.3 or more gives 0.5, and anything smaller gives 0.4. For example, from
    /// 0.8 to 1.0 is a gap of 0.2, which gives 0.4.
    /// </summary>
    float GetPlayExpEffectDuration(float begin, float stop)
    {
        float gap = stop - begin;
        float result_ex;
        if (gap >= 0.8)
        {
            result_ex = 0.7f;
        }
        else if (gap >= 0.6)
        {
            result_ex = 0.6f;
        }
        else if (gap >= 0.3)
        {
            result_ex = 0.5f;
        }
        else if (gap >= 0.15)
        {
            result_ex = 0.4f;
        }
        else
        {
            result_ex = 0.4f;
        }
        return result_ex;
    }
}
