/*
 * Shows the outcome of a family battle: a win or fail line, the scene title with its difficulty,
 * the elapsed time, and the returned equipment sorted for display. The static Show stores its
 * arguments in the passed_ fields before calling Show(), because OnShow goes straight into
 * UpdateUI, which reads them. Any click other than btn_placeholder hides the panel, and every
 * click runs the stored callback at most once.
 */
using entity;
using mygui2;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// ReSharper disable once CheckNamespace
class JiazuBattleResultPanel : MyPanel2
{
    JiazuBattleControl _ctrl;

    public int passed_scene_id = 0;
    public bool is_win = false;
    public List<EquipItem> passed_reward_equips;
    public int passed_use_time = 0;  // 单位为秒

    SafeDictionary<int, EquipBase> EquipBaseMap = DB.EquipBaseMap;

    public event System.Action ClickBackEvent;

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
    protected  override void OnClick(string id)
    {
        if (id != "btn_placeholder")
        {
            PlayHide();
        }

        // The callback is cleared after its first run, so later clicks do not repeat it. A
        // btn_placeholder click also triggers it, even though the panel stays open.
        if (ClickBackEvent != null)
        {
            ClickBackEvent();
            ClickBackEvent = null;
        }
    }

    public static JiazuBattleResultPanel Show(
        int scene_id, bool is_win, int passed_use_time,             // 胜负结果
        List<EquipItem> reward_equips, System.Action click_back_fn    // 返还的装备
        )
    {
        // Every field is assigned before dg.Show() because showing immediately reads them in
        // UpdateUI.
        var dg = new JiazuBattleResultPanel();
        dg.passed_scene_id = scene_id;
        dg.is_win = is_win;
        dg.passed_use_time = passed_use_time;
        dg.passed_reward_equips = reward_equips;
        dg.ClickBackEvent = click_back_fn;
        dg.Show();
        return dg;
    }

    /// <summary>
    /// Sorts by quality, highest first: with a at quality 5 and b at 3 it returns -1, so a comes
    /// first. Equal qualities return 0, and because List.Sort is unstable, tied items may swap
    /// places.
    /// </summary>
    int _reward_cmp(EquipItem a, EquipItem b)
    {
        EquipBase ebase_a, ebase_b;
        ebase_a = EquipBaseMap[a.equip_id];
        ebase_b = EquipBaseMap[b.equip_id];
        if (ebase_a.quality > ebase_b.quality) return -1;
        else if (ebase_a.quality < ebase_b.quality) return 1;
        else return 0;
    }

    /// <summary>
    /// The first-equip check decides the order before quality is looked at. A first-equip item of
    /// quality 2 therefore sorts ahead of a non-first item of quality 5.
    /// </summary>
    int _reward_cmp_emeng(EquipItem a, EquipItem b)
    {
        EquipBase ebase_a, ebase_b;
        ebase_a = EquipBaseMap[a.equip_id];
        ebase_b = EquipBaseMap[b.equip_id];
        var a_is_emeng_first = EquipUtils.IsEMengSublineFirstEquip(a.equip_id);
        var b_is_emeng_first = EquipUtils.IsEMengSublineFirstEquip(b.equip_id);
        if (a_is_emeng_first && !b_is_emeng_first) return -1;
        else if (!a_is_emeng_first && b_is_emeng_first) return 1;
        if (ebase_a.quality > ebase_b.quality) return -1;
        else if (ebase_a.quality < ebase_b.quality) return 1;
        else return 0;
    }

    void UpdateUI()
    {
        if(Visible == false) return;
        var scene = DB.SceneBaseMap[passed_scene_id];
        string use_time;
        // 获奖装备列表进行排序
        if (scene.scene_sort_id == 27)
        {
            // This sorts the caller's list in place, since Show stores the reference it is given
            // without copying it.
            passed_reward_equips.Sort(_reward_cmp_emeng);
        }
        else
        {
            passed_reward_equips.Sort(_reward_cmp);
        }

        if (is_win)
        {
            mygui_ext.SetText(FindChild("txt_result", false, true), Lang.GetString("LANG_JIAZU_BATTLE_RESULT_WIN"));
        }
        else
        {
            mygui_ext.SetText(FindChild("txt_result", false, true), Lang.GetString("LANG_JIAZU_BATTLE_RESULT_FAILED"));
        }

        string scene_info = "";
        // Only a positive difficulty adds text, and the number is appended to the key: difficulty
        // 2 reads LANG_SCENE_INSTANCE_INFO_DIFFICULTY_2. A difficulty of zero or less leaves the
        // colored part empty.
        if (scene.difficulty > 0)
        {
            scene_info = Lang.GetString("LANG_SCENE_INSTANCE_INFO_DIFFICULTY_" + scene.difficulty);
        }

        mygui_ext.SetText(FindChild("txt_scene", false, true), scene.title + "  " + HtmlUtils.SetColor(scene_info, TextStyleId.FU_BT_HUANGSE));

        use_time = TimeUtils.Format_Time_By_Seconds(this.passed_use_time, false);
        string use_time_info = use_time;
        mygui_ext.SetText(FindChild("txt_battle_result", false, true), use_time_info);

        var list = FindChild<UnityEngine.UI.List>("list_gift", false, true);
        // SetEquipItemData has the (GameObject, EquipItem) shape that is passed here as the
        // per-item handler.
        list.UpdateItems(passed_reward_equips, SetEquipItemData, 0);
    }

    private void SetEquipItemData(GameObject obj_equip_item, EquipItem equip_item_data)
    {
        obj_equip_item.SetEquipItemUI(equip_item_data.equip_id, equip_item_data.stack_num, true);
    }

    /// <summary>
    /// 获取经验动画播放时长
    /// </summary>
    float GetPlayExpEffectDuration(float begin, float stop)
    {
        // The duration grows in steps with the jump size. From 0.2 to 0.9 the jump is 0.7, which
        // gives 0.6; any jump below 0.3, including a negative one, keeps 0.4.
        float duration = 0.4f;
        float jump = stop - begin;
        if (jump >= 0.8) duration = 0.7f;
        else if (jump >= 0.6) duration = 0.6f;
        else if (jump >= 0.3) duration = 0.5f;

        return duration;
    }
}
