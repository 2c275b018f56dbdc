/*
 * Shows the result panel after a scene is passed: it lists the reward equips, the time used and
 * the scene title, and for scene sort 3 it animates an experience bar. Show copies the scene id,
 * time, rewards and callback into the public fields before calling Show, because OnShow runs
 * UpdateUI and UpdateUI reads those fields. UpdateUI sorts the reward list in place, fills the
 * reward list through SetEquipItemData, and starts the PlayExpBarGrowEffect coroutine. That
 * coroutine takes its gain from GetAddExp and its tween lengths from GetPlayExpEffectDuration.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using entity;

class ActTollgatePassOKPanel : mygui2.MyPanel2
{
    //引导剧情管理器
    private EventSceneControl _ctrl;

    //通关的副本战场ID，由进入本面板前设置
    public int passed_scene_id = 0;
    //副本战斗奖励的装备列表，由进入本面板前设置
    public List<EquipItem> passed_reward_equips = null;

    //通关所使用的时间，秒为单位
    public int passed_use_time = 0;

    //装备基础数据表
    SafeDictionary<int, EquipBase> EquipBaseMap = DB.EquipBaseMap;

    public event Action OnClickOk;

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

    /// <summary>
    /// Every click runs the OnClickOk callback, if one is set. Any id other than "ok" also starts
    /// the hide animation first.
    /// </summary>
    protected override void OnClick(string id)
    {
        if (id != "ok")
        {
            PlayHide();
        }

        if (OnClickOk != null)
        {
            OnClickOk();
        }
    }

    /// <summary>
    /// 显示PvE副本通关面板
    /// Show the pve mission passed scene panel
    /// </summary>
    /// <param name="scene_id">挑战的PvE管卡ID</param>
    /// <param name="passed_use_time">战斗所使用的时间</param>
    /// <param name="reward_equips">战斗奖励</param>
    /// <param name="click_back_fn">点击按钮后的回调函数</param>
    public static ActTollgatePassOKPanel Show(int scene_id, int passed_use_time, List<EquipItem> reward_equips, System.Object click_back_fn)
    {
        var ret = new ActTollgatePassOKPanel();

        ret.passed_scene_id = scene_id;
        ret.passed_use_time = passed_use_time;
        ret.passed_reward_equips = reward_equips;
        // A null callback casts to a null Action. Any other object that is not an Action makes
        // this cast throw InvalidCastException before the panel is shown.
        ret.OnClickOk = (Action)click_back_fn;

        ret.Show();

        return ret;

    }

    /// <summary>
    /// 奖励装备数据排序比较器
    /// 根据装备品阶排序，品阶高的装备排在前面
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    private int _reward_cmp(EquipItem a, EquipItem b)
    {
        // Returns 1 when a has the lower quality, so the list sorts with the highest quality
        // first. List.Sort is not stable, so items of equal quality may change their order.
        EquipBase ea = EquipBaseMap[a.equip_id];
        EquipBase eb = EquipBaseMap[b.equip_id];

        if (ea.quality < eb.quality)
        {
            return 1;
        }
        else if (ea.quality > eb.quality)
        {
            return -1;
        }

        return 0;
    }

    /// <summary>
    /// EMeng用的装备比较
    /// 支线首通道具排在前面，其余根据品阶排序，品阶高的排在前面
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    private int _reward_cmp_emeng(EquipItem a, EquipItem b)
    {
        //读取装备对象
        EquipBase ea = EquipBaseMap[a.equip_id];
        EquipBase eb = EquipBaseMap[b.equip_id];

        // An item that IsEMengSublineFirstEquip marks as first goes before one it does not mark.
        // Items in the same group then fall back to the same quality-descending order as
        // _reward_cmp.
        bool a_is_first = EquipUtils.IsEMengSublineFirstEquip(a.equip_id);
        bool b_is_first = EquipUtils.IsEMengSublineFirstEquip(b.equip_id);

        if (a_is_first && !b_is_first)
        {
            return -1;
        }
        else if (!a_is_first && b_is_first)
        {
            return 1;
        }

        if (ea.quality < eb.quality)
        {
            return 1;
        }
        else if (ea.quality > eb.quality)
        {
            return -1;
        }

        return 0;
    }

    /// <summary>
    /// 更新UI
    /// 刷新副本标题
    /// 刷新奖励物品的列表
    /// 刷新用时数据
    /// 刷新演出动画
    /// </summary>
    private void UpdateUI()
    {
        // If the panel is not visible, nothing is refreshed.
        if (!Visible)
        {
            return;
        }

        SceneBase mission_info = DB.SceneBaseMap[passed_scene_id];

        // Sorting changes the caller's list in place, because Show stores the same List reference.
        if (mission_info.scene_sort_id == 27)
        {
            passed_reward_equips.Sort(_reward_cmp_emeng);
        }
        else
        {
            passed_reward_equips.Sort(_reward_cmp);
        }


        string hard_level_text = "";
        // When difficulty is 0 or less, the colored part stays empty and the title still ends with
        // a comma.
        if (mission_info.difficulty > 0)
        {
            hard_level_text = Lang.GetString("lang_hard_level_" + mission_info.difficulty.ToString());

        }
        FindChild("BgPanel/Title", false, true).SetText(mission_info.title + "," + HtmlUtils.SetColor(hard_level_text, TextStyleId.JIACU_GREEN));

        FindChild("BgPanel/UseTimeText/text", false, true).SetText(TimeUtils.Format_Time_By_Seconds(passed_use_time, false));


        UnityEngine.UI.List list = FindChild<UnityEngine.UI.List>("BgPanel/RewardList/item_list", false, true);
        list.UpdateItems(passed_reward_equips, SetEquipItemData, 0);


        GameObject goPanelMoneyList = FindChild("BgPanel/RewardList/PanelMoneyList", false, true);
        // The money and experience panel is shown only for scene sort 3, and only then does the
        // experience animation start.
        goPanelMoneyList.SetActive(mission_info.scene_sort_id == 3);
        if (mission_info.scene_sort_id == 3)
        {
            StartTask("PlayExpBarGrowEffect", PlayExpBarGrowEffect(goPanelMoneyList, GetAddExp(passed_reward_equips)));
        }

    }



    /// <summary>
    /// 播放EXP获得的UI改善
    /// </summary>
    /// <param name="go_exp_progress_bar"></param>
    /// <param name="add_exp"></param>
    private IEnumerator PlayExpBarGrowEffect(GameObject go_exp_progress_bar, int add_exp)
    {
        var main_chara_data = PluginMM.role.model.role;
        GameObject go_font_level = go_exp_progress_bar.FindChild("FontLevel");
        GameObject go = go_exp_progress_bar.FindChild("ExpProgressBar/sp_credit_exploit_bg/Exp");
        ClipSlider sli = go.FindChild<ClipSlider>("progressbar");
        GameObject go_text = go.FindChild("text");

        go_font_level.SetText("LV" + main_chara_data.level);
        go_text.SetText((BuilderConfig.lang_id == LANGUAGE_ID.ZH_CH ? "经验+" : "Exp+") + main_chara_data.exp + "/" + main_chara_data.upgrade_exp);

        // The bar fills as a fraction of upgrade_exp. For example, exp 300, upgrade_exp 1000 and
        // add_exp 900 give begin 0.3 and stop 1.2, which is clamped to 1.0.
        float begin = 1f * main_chara_data.exp / main_chara_data.upgrade_exp;
        float stop = 1f * (main_chara_data.exp + add_exp) / main_chara_data.upgrade_exp;
        if (stop > 1f)
        {
            stop = 1f;
        }

        //先播放第一个经验增长动画
        sli.Value = begin;
        // The bar first shows the start value, then the first tween fills it up to stop.
        yield return Task.Call(TweenUtils.ExpGrowEffect(begin, stop, sli, GetPlayExpEffectDuration(begin, stop), false));

        go_text.SetText((BuilderConfig.lang_id == LANGUAGE_ID.ZH_CH ? "经验+" : "Exp+") + (main_chara_data.exp + add_exp) + "/" + main_chara_data.upgrade_exp);

        //未升级则结束
        if (main_chara_data.exp + add_exp < main_chara_data.upgrade_exp)
        {
            yield break;
        }

        yield return 50;

        //等级文字先放大再还原
        go_font_level.SetText("LV" + (main_chara_data.level + 1));
        Vector3 scale = new Vector3(1.2f, 1.2f, 1.2f);
        yield return Task.Call(TweenUtils.Scale(go_font_level.transform, scale, 0.15f, easing.Circ.easeIn, false));

        scale = new Vector3(1.0f, 1.0f, 1.0f);
        yield return Task.Call(TweenUtils.Scale(go_font_level.transform, scale, 0.15f, easing.Circ.easeIn, false));

        //播放升级后剩余经验的增长动画
        int remain_exp = (main_chara_data.exp + add_exp) - main_chara_data.upgrade_exp;
        begin = 0;
        stop = 1f * remain_exp / main_chara_data.upgrade_exp;
        sli.Value = begin;
        go_text.SetText((BuilderConfig.lang_id == LANGUAGE_ID.ZH_CH ? "经验+" : "Exp+") + remain_exp + "/" + main_chara_data.upgrade_exp);
        yield return Task.Call(TweenUtils.ExpGrowEffect(begin, stop, sli, GetPlayExpEffectDuration(begin, stop), false));

    }

    /// <summary>
    /// 设置通关奖励装备图标
    /// Set the passed reward equip UI
    /// </summary>
    /// <param name="obj_equip_item">装备图标的UI控件</param>
    /// <param name="equip_item_data">装备的实例数据</param>
    private void SetEquipItemData(GameObject obj_equip_item, EquipItem equip_item_data)
    {
        EquipBase equip_info = EquipBaseMap[equip_item_data.equip_id];
        // The icon shows the equip id and its stack count.
        obj_equip_item.SetEquipItemUI(equip_item_data.equip_id, equip_item_data.stack_num, true);
    }

    /// <summary>
    /// 根据物品列表获取物品所带来的经验值
    /// </summary>
    /// <param name="equip_items"></param>
    /// <returns></returns>
    private int GetAddExp(List<EquipItem> equip_items)
    {
        int ret = 0;
        // A null list gives no experience, and so does an empty list.
        if (equip_items == null)
            return 0;

        //累加副本战斗获取的经验值
        foreach (EquipItem ei in equip_items)
        {
            // Items with this id add their stack_num as experience directly. Other items count
            // only when their sort is 2101 and their function type is 16, and then add
            // function_value1 per stacked unit. For example, a stack of 3 with function_value1 50
            // adds 150.
            if (ei.equip_id == 89000001)
            {
                ret = ret + ei.stack_num;
            }
            else
            {
                EquipBase eb = EquipBaseMap[ei.equip_id];
                if (eb.equip_sort_id == 2101 && eb.function_type == 16)
                    ret = ret + eb.function_value1 * ei.stack_num;
            }
        }

        return ret;
    }

    /// <summary>
    /// 关于演出动画时间约束
    /// </summary>
    /// <param name="begin"></param>
    /// <param name="stop"></param>
    /// <returns></returns>
    private float GetPlayExpEffectDuration(float begin, float stop)
    {

        float duration = 0;
        // The tween length grows with how much of the bar it fills. A fill of 0.8 or more gets 0.7
        // s, 0.6 or more gets 0.6 s, 0.3 or more gets 0.5 s, and anything smaller, including zero
        // or a negative difference, gets 0.4 s.
        float me = stop - begin;
        if (me >= 0.8)
        {
            duration = 0.7f;
        }
        else if (me >= 0.6)
        {
            duration = 0.6f;
        }
        else if (me >= 0.3)
        {
            duration = 0.5f;
        }
        else if (me >= 0.15)
        {
            duration = 0.4f;
        }
        else
        {
            duration = 0.4f;
        }

        return duration;
    }
}
