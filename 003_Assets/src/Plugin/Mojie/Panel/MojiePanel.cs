/*
 * Drives a panel for a ring that has two views, switched by the "ringBtnSwitch" button: a level
 * view fed with equipment for exp, and a star view that activates up to four materials and then
 * pays to advance. OnShow resets state, subscribes UpdateUI to model and package updates and
 * HandleEventOnEat to the eat event, and OnHide removes the same handlers. The food selection list
 * is the shared state: the eat panel callback, auto selection and slot clicks all rebuild it,
 * formatSelEatEquipsForSilver trims it to the role's silver, UpdateEatEquipItemBar draws it, and
 * DoEatEquips sends it to the model. A 3D room shows the ring model, which is loaded by polling
 * for its anchor and rotated by dragging.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using UnityEngine;
using UnityEngine.UI;
using entity;
using mygui2;
using obj;

public class MojiePanel : UILogic
{
    MojieModel _model;
    GuiSceneRoom _room;//摩戒3d
    /// <summary>
    /// Current 3D ring model; _WaitRingRoot destroys and replaces it on each refresh, and OnTerm
    /// destroys it before the room.
    /// </summary>
    ObjAppear _ring_appear;
    /// <summary>
    /// Set to game time plus 6000 ms when the eat effect starts and back to 0 when it ends.
    /// </summary>
    long _player_effect_etime;
    /// <summary>
    /// Number of entries sent by the last DoEatEquips; the selection is cleared before the effect
    /// plays, so PlayEatOKEffect uses this count to know how many slots to animate.
    /// </summary>
    int _last_eat_item_cnt;
    /// <summary>
    /// Compared against the role's silver in DoEatEquips; ResetEatEquipItemBar sets it to 0.
    /// </summary>
    long _now_need_silver;
    /// <summary>
    /// Ordered food selection: entry i is drawn in slot "p" + (i + 1). Most paths replace the list
    /// object rather than editing it, and the auto button passes the field by ref.
    /// </summary>
    List<PetEatEquipItemData> _sel_eat_equips_info = new List<PetEatEquipItemData>();
    /// <summary>
    /// The five food slots p1 to p5, in order, so index i is slot i + 1.
    /// </summary>
    List<GameObject> eat_equip_items = new List<GameObject>();
    /// <summary>
    /// True shows the star view, false the level view; InitData sets it to true on every show.
    /// </summary>
    bool _is_up_star;
    List<GameObject> _items = new List<GameObject>();
    /// <summary>
    /// Effects started on active material slots with an unlimited duration; UpdateUI stops and
    /// clears them first so redraws do not stack them.
    /// </summary>
    List<SimpleEffect> _effect_list = new List<SimpleEffect>();

    protected override void OnInit()
    {
        _model = PluginMM.mojie.model;

        //摩戒食物
        eat_equip_items.Clear();
        // Slots p1..p5 are also the click ids that OnClick maps to OnClickEatEquipItem(1..5).
        for (int i = 1; i <= 5; i++)
        {
            var obj = FindChild("p" + i, false, true);
            eat_equip_items.Add(obj);
        }

        // The room is created once per init and destroyed in OnTerm; the ring model is placed
        // under the scene object "modelPos", which _WaitRingRoot polls for after this scene load.
        _room = CustomRoom.CreateRoom<GuiSceneRoom>("p_ring_3d");
        _room.SetImage(FindChild<RawImage>("ringRow15", false, true));
        _room.LoadScene("StaticBattle5");

        //进阶材料
        _items.Clear();
        // Four material slots; UpdateUI_UpStar logs an error and stops if a level lists more than
        // four materials.
        for (int i = 1; i <= 4; i++)
        {
            _items.Add(FindChild(string.Format("item_{0}", i), false, true));
        }
    }
    protected override void OnTerm()
    {
        if (_ring_appear != null)
        {
            _ring_appear.Destroy();
            _ring_appear = null;
        }
        if (_room)
        {
            _room.Destroy();
            _room = null;
        }
    }

    /// <summary>
    /// Called from OnShow so every showing starts in the star view with no selection and no effect
    /// timer.
    /// </summary>
    void InitData()
    {
        _is_up_star = true;
        _now_need_silver = 0;
        _player_effect_etime = 0;
        _last_eat_item_cnt = 0;
        _sel_eat_equips_info.Clear();
    }

    protected override void OnShow()
    {
        InitData();
        //注册事件
        _model.EventInfoUpdate += UpdateUI;
        // Package changes also redraw, because material counts and available food depend on the
        // inventory.
        PluginMM.packageControl.model.OnPackageUpdate += UpdateUI;
        _model.EventOnEat += HandleEventOnEat;
        UpdateUI();
    }

    /// <summary>
    /// Must remove exactly the handlers OnShow adds; otherwise each show would add another copy and
    /// redraws would run while hidden.
    /// </summary>
    protected override void OnHide()
    {
        _model.EventInfoUpdate -= UpdateUI;
        PluginMM.packageControl.model.OnPackageUpdate -= UpdateUI;
        _model.EventOnEat -= HandleEventOnEat;
    }

    //更新摩戒信息
    void UpdateUI()
    {
        // Stops the looping material effects before the view is rebuilt.
        foreach (SimpleEffect effect in _effect_list)
        {
            effect.StopNow();
        }
        _effect_list.Clear();

        // The title is set only for a positive id, but the id is still used as a key for the 3D
        // model below.
        int ring_equip_id = _model.GetRingEquipId();
        if (ring_equip_id > 0)
        {
            SetText("colorTitle", EquipUtils.GetColorEquipTitle(ring_equip_id));
        }
        if (_is_up_star)
        {
            UpdateUI_UpStar();
        }
        else
        {
            UpdateUI_UpLevel();
        }
        // Runs on every refresh, so the ring model is rebuilt each time UpdateUI runs.
        Init3DWeapon(DB.EquipBaseMap[ring_equip_id]);
    }

    //更新升级信息
    void UpdateUI_UpLevel()
    {
        // Level view: shows the food panel and hides the star message and star red point.
        SetActive("useEquipPanel", true);
        SetActive("upstarMessage", false);
        SetActive("redPoint", false);
        mygui_ext.SetRawImage(FindChild("bg", false, true), "mojie_bg_uplev");

        GameObject btn_switch = FindChild("ringBtnSwitch", false, true);
        mygui_ext.SetSprite(btn_switch, "btn_upstar");
        mygui_ext.SetText(btn_switch, "Text", Lang.GetString("mojie_upstar"));

        int ring_equip_id = _model.GetRingEquipId();
        int jinglian_level = _model.RingUpgradeInfo.jinglian_level;
        entity.RingJinglian lv_data = _model.GetJinglianBase(jinglian_level);
        PackRing.M2C_RING_GET_BASE_INFO jinglian_upgrade_info = _model.RingUpgradeInfo;

        ClipSlider clip_round = FindChild<ClipSlider>("clipRound", false, true);
        // Progress is current exp over this level's need, cast to float to avoid integer division;
        // e.g. 300 / 1200 gives 0.25, shown as "25%".
        clip_round.Value = (float)jinglian_upgrade_info.jinglian_exp / (float)lv_data.need_exp;
        SetText("param1", string.Format("{0}%", (int)(clip_round.Value * 100)));

        int cur_max_level = _model.GetMaxLevel();
        // Below the overall max level the current and next-level attributes are shown side by
        // side.
        if (jinglian_level < cur_max_level)
        {
            SetActive("item_box", true);
            SetActive("ringUplevMessage", true);
            SetActive("upstarCenter", false);
            SetText("upstarLeft", GetUplevelAttribString(jinglian_level, false));
            //下一级属性
            SetText("ringCrack", GetUplevelAttribString(jinglian_level + 1, true));
            FindChild<Text>("ringCrack", false, true).color = TextStyleUtils.GetColor(TextStyleId.Normal);
            SetActive("ringMax", false);

            // A ring's quality can cap the level below the overall max; at that cap the upgrade
            // button is replaced by the "ringQualityMax" notice.
            bool is_quality_max_level = _model.IsQualityMaxLevel(DB.EquipBaseMap[ring_equip_id].quality, jinglian_level);
            if (!is_quality_max_level)
            {
                SetActive("ringBtnUplev", true);
                SetActive("ringQualityMax", false);
                // The selection is cleared here, so any model or package update while below the
                // cap empties the food slots.
                _sel_eat_equips_info.Clear();
                ResetEatEquipItemBar();
            }
            else
            {
                SetActive("ringBtnUplev", false);
                SetActive("ringQualityMax", true);
            }
        }
        else
        {
            // At the overall max the bar is forced full and labelled "MAX", and only the current
            // attributes are shown.
            SetActive("item_box", false);
            SetActive("ringUplevMessage", false);
            SetActive("upstarCenter", true);
            SetText("upstarCenter", GetUplevelAttribString(jinglian_level, false));
            SetActive("ringBtnUplev", false);
            SetActive("ringQualityMax", false);
            SetActive("ringMax", true);
            clip_round.Value = 1f;
            SetText("param1", string.Format("MAX"));
        }
    }

    //选中回调
    public void OnSelectedFood(List<PetEatEquipItemData> sel_eat_equips_info)
    {
        // Callback from the eat panel, which is opened with this panel and the current selection;
        // the old count and list are kept because the field is replaced below.
        int old_sel_eat_num = _sel_eat_equips_info.Count;
        List<PetEatEquipItemData> old_sel_eat_equips_info = _sel_eat_equips_info;

        // Copies the incoming list so later edits here do not change the caller's list.
        _sel_eat_equips_info = new List<PetEatEquipItemData>(sel_eat_equips_info.ToArray());

        if (_sel_eat_equips_info.Count > 0)
        {
            // A first selection is sorted by stack size ascending; otherwise entries that still
            // match the old entry at the same index by equip_id and ch_equip_id keep the old
            // object, which may be a trimmed partial stack made by formatSelEatEquipsForSilver.
            if (old_sel_eat_num == 0)
            {
                _sel_eat_equips_info.Sort(_EatEquipCmp);
            }
            else
            {
                for (int i = 0; i < _sel_eat_equips_info.Count; i++)
                {
                    if (old_sel_eat_equips_info.Count > i
                        && _sel_eat_equips_info[i].equip_id == old_sel_eat_equips_info[i].equip_id
                        && _sel_eat_equips_info[i].ch_equip_id == old_sel_eat_equips_info[i].ch_equip_id)
                    {
                        _sel_eat_equips_info[i] = old_sel_eat_equips_info[i];
                    }
                }
            }
            // The first old_sel_eat_num entries are kept without a silver check; is_auto_sel false
            // lets single items join even when the budget runs short.
            _sel_eat_equips_info = formatSelEatEquipsForSilver(_sel_eat_equips_info, old_sel_eat_num, false);
        }

        UpdateEatEquipItemBar();
    }

    /// <summary>
    /// For the next level it returns the level number and then each effect with a "+" prefix on its
    /// own line; otherwise a localized header with the level, followed by GetAttribStr of that
    /// level's effects.
    /// </summary>
    string GetUplevelAttribString(int level, bool is_next = false)
    {
        RingJinglian base_data = _model.GetJinglianBase(level);
        string str;
        if (is_next)
        {
            Effects need_values = new Effects();
            List<string> strs;
            ConvertUtils.SetProperty(need_values, base_data.jinglian_effect_values);
            strs = EquipUtils.FormatEffectStr<Effects>(need_values, "+", false, false, false);

            StringBuilder formatstr = new StringBuilder();
            // Joins the effect strings with newlines and no trailing newline.
            for (int i = 0; i < strs.Count; i++)
            {
                formatstr.Append(strs[i]);
                if (i + 1 < strs.Count)
                {
                    formatstr.Append("\n");
                }
            }

            str = level + "\n" + formatstr.ToString();
        }
        else
        {
            str = Lang.GetString("粉碎出", level) + "\n" + GetAttribStr(base_data.jinglian_effect_values);
        }

        return str;
    }

    //合成食物排序（equip_num）
    int _EatEquipCmp(PetEatEquipItemData a, PetEatEquipItemData b)
    {
        // Ascending by equip_num: 3 vs 5 gives -1, 5 vs 3 gives 1, equal counts give 0.
        if (a.equip_num >= b.equip_num)
        {
            if (a.equip_num <= b.equip_num)
            {
                return 0;
            }
            return 1;
        }
        return -1;
    }

    //按银两格式化
    List<PetEatEquipItemData> formatSelEatEquipsForSilver(List<PetEatEquipItemData> sel_eat_equips_info, int old_sel_eat_num, bool is_auto_sel = true)
    {
        // A local budget copy: deductions below only simulate cost, and the role's silver is not
        // changed.
        int role_silver = PluginMM.role.model.role.silver;

        // Cost of an entry is ceil(add_exp / bullion_exp) silver throughout this method.
        int bullion_exp = PluginMM.pet.model.x_pet_exp_2_1silver;
        List<PetEatEquipItemData> new_sel_eat_equips_info = new List<PetEatEquipItemData>();

        // The kept prefix is charged first as one total; e.g. add_exp 250 and 100 with bullion_exp
        // 100 costs ceil(350 / 100) = 4.
        if (old_sel_eat_num > 0)
        {
            new_sel_eat_equips_info.AddRange(sel_eat_equips_info.GetRange(0, old_sel_eat_num));
            int total_add_exp = 0;
            foreach (PetEatEquipItemData item in new_sel_eat_equips_info)
            {
                total_add_exp += item.add_exp;
            }
            //扣除已选材料所需银两
            role_silver -= ((int)Mathf.Ceil(total_add_exp * 1f / bullion_exp));
        }

        // If the kept prefix already exceeds the budget, auto selection returns only the prefix
        // and manual selection returns the input unchanged.
        if (role_silver < 0)
        {
            // 原数据长度，后续的元素不可取消
            return is_auto_sel ? new_sel_eat_equips_info : sel_eat_equips_info;
        }
        // Remaining entries are taken in order; each one that fits the budget is added whole and
        // charged.
        for (int i = old_sel_eat_num; i < sel_eat_equips_info.Count; i++)
        {
            PetEatEquipItemData item = sel_eat_equips_info[i];
            //每个要花的银两
            int silver_need = (int)Mathf.Ceil(item.add_exp * 1f / bullion_exp);
            //银两足够
            if (role_silver >= silver_need)
            {
                new_sel_eat_equips_info.Add(item);
                //扣除银两
                role_silver -= silver_need;
                continue;
            }
            //银两不够全部加入, 且这种材料支持部分加入
            else if (role_silver < silver_need && item.equip_num > 1 && item.is_en_stack)
            {
                // Per-unit cost comes from the exp of one item; e.g. 300 exp with bullion_exp 100
                // is 3.0 silver per unit, and a budget of 7 gives floor(7 / 3) = 2 units.
                int add_exp_temp = PluginMM.mojie.GetAddExpByEquip(item.equip_id, 1);

                float one_need_bullion_num = add_exp_temp * 1f / bullion_exp;

                int can_use_num = (int)Mathf.Floor(role_silver / one_need_bullion_num);
                if (can_use_num >= 1)
                {
                    // A new entry holds the partial count and exp, so the original stack entry is
                    // left unchanged.
                    PetEatEquipItemData item_temp = new PetEatEquipItemData();
                    item_temp.ch_equip_id = item.ch_equip_id;
                    item_temp.equip_id = item.equip_id;
                    item_temp.add_exp = can_use_num * add_exp_temp;
                    item_temp.equip_num = can_use_num;
                    item_temp.is_en_stack = item.is_en_stack;
                    item_temp.order_by = item.order_by;
                    item_temp.quality = item.quality;
                    new_sel_eat_equips_info.Add(item_temp);

                    //扣除银两
                    role_silver -= ((int)(one_need_bullion_num * can_use_num));
                }
            }
            // 手动选中时单个道具可直接加入
            else if (!is_auto_sel && item.equip_num == 1)
            {

                new_sel_eat_equips_info.Add(item);
                //扣除银两
                role_silver -= silver_need;
            }
        }
        return new_sel_eat_equips_info;
    }

    /// <summary>
    /// Runs when the model reports a finished eat: it plays a sound, empties the slots and starts
    /// the fly effect for the _last_eat_item_cnt slots recorded by DoEatEquips.
    /// </summary>
    void HandleEventOnEat()
    {
        SoundManager.PlayUISound(50058);
        _sel_eat_equips_info.Clear();
        ResetEatEquipItemBar();
        StartTask("playeatok", PlayEatOKEffect());
    }
    //重置所有装备的信息
    void ResetEatEquipItemBar()
    {
        // Empties every slot and re-enables the AlphaChangeAnim on its "bg_sel" highlight.
        for (int i = 0; i < eat_equip_items.Count; i++)
        {
            GameObject obj_equip_item = eat_equip_items[i];
            ResetEatEquipItem(obj_equip_item);
            mygui_ext.FindChild<AlphaChangeAnim>(obj_equip_item, "bg_sel", false, true).enabled = true;
        }
        _now_need_silver = 0;
        // Shows a cost of 0 next to the role's current silver.
        mygui_ext.SetText(FindChild("residualNum", false, true), Lang.GetString("mojie_cost_silver_str", 0, PluginMM.role.model.role.silver));
    }

    //重置一个装备的显示
    void ResetEatEquipItem(GameObject obj_equip_item)
    {
        // Equip id 0 and count 0 draw an empty box; clearing the stored data makes
        // OnClickEatEquipItem treat the slot as empty through its inactive icon.
        equip_ext.SetEquipBoxNoTips(obj_equip_item, 0, 0, 0, 2, true);
        mygui_ext.FindChild(obj_equip_item, "bg_sel", false, true).SetActive(true);
        mygui_ext.SetData(obj_equip_item, null);
    }

    //更新选中的食物
    public void UpdateEatEquipItemBar(int max_need_exp = 0)
    {
        // Resets every slot first, so slots beyond the selection stay empty.
        ResetEatEquipItemBar();

        GameObject items_root = FindChild("eatItems", false, true);
        int add_exp = 0;
        for (int i = 0; i < _sel_eat_equips_info.Count; i++)
        {
            PetEatEquipItemData data = _sel_eat_equips_info[i];
            GameObject go = mygui_ext.FindChild(items_root, "p" + (i + 1), false, true);
            equip_ext.SetEquipBoxNoTips(go, data.equip_id, data.equip_num, 0, 2, true);
            add_exp += data.add_exp;
            mygui_ext.FindChild(go, "bg_sel", false, true).SetActive(false);
            // Stores the entry object on the slot so a click can remove exactly this entry by
            // reference.
            mygui_ext.SetData(go, data);
        }

        int jinglian_level = _model.RingUpgradeInfo.jinglian_level;
        RingJinglian lv_data = _model.GetJinglianBase(jinglian_level);
        // Shown silver is this level's silver cost scaled by the exp share and rounded up; e.g.
        // 1000 * 300 / 1200 gives 250.
        SetText("residualNum", Lang.GetString("mojie_need_exp_and_silve_str", (int)Mathf.Ceil(lv_data.silver * ((float)add_exp / (float)lv_data.need_exp)), PluginMM.role.model.role.silver));

        PackRing.M2C_RING_GET_BASE_INFO upgrade_info = _model.RingUpgradeInfo;
        ClipSlider clip_round = FindChild<ClipSlider>("clipRound", false, true);
        // Projected progress includes the selected exp; e.g. (900 + 600) / 1200 = 1.25, which is
        // 125%.
        clip_round.Value = (float)(upgrade_info.jinglian_exp + add_exp) / (float)lv_data.need_exp;
        int percent = (int)(clip_round.Value * 100);

        // Only over 100% is a reached level computed; exactly 100% falls through and is shown as
        // green "100%".
        if (percent > 100)
        {
            SetText("param1", string.Format("100%+"));
            FindChild<Text>("ringCrack", false, true).color = TextStyleUtils.GetColor(TextStyleId.Green);

            // 计算吃完后能达到的等级
            int cur_try_level = jinglian_level + 1;
            int left_exp = upgrade_info.jinglian_exp + add_exp - lv_data.need_exp;
            // Steps up while below the max and quality caps and while the leftover strictly
            // exceeds that level's need; e.g. a leftover of 300 against a need of 500 stops at the
            // next level.
            while (cur_try_level < PluginMM.mojie.model.GetMaxLevel())
            {
                bool is_quality_max_level = PluginMM.mojie.model.IsQualityMaxLevel(DB.EquipBaseMap[PluginMM.mojie.model.GetRingEquipId()].quality, cur_try_level);
                if (is_quality_max_level)
                {
                    break;
                }
                RingJinglian try_data = PluginMM.mojie.model.GetJinglianBase(cur_try_level);
                if (left_exp <= try_data.need_exp)
                {
                    break;
                }
                left_exp -= try_data.need_exp;
                cur_try_level++;
            }
            // Shows the attributes of the reached level and returns before the percentage text is
            // overwritten.
            SetText("ringCrack", GetUplevelAttribString(cur_try_level, true));
            return;
        }

        SetText("param1", string.Format("{0}%", percent));
        if (percent >= 100)
        {
            FindChild<Text>("ringCrack", false, true).color = TextStyleUtils.GetColor(TextStyleId.Green);
        }
        else
        {
            FindChild<Text>("ringCrack", false, true).color = TextStyleUtils.GetColor(TextStyleId.Normal);
        }
    }

    //播放吃食物特效
    IEnumerator PlayEatOKEffect()
    {
        //用计时事件处理吧，避免来回创建
        _player_effect_etime = TimeUtils.GetGameTimeMs() + 6000;
        // Waits are yielded in milliseconds, matching the *1000 conversions: the slot effects run,
        // then after (1 + 1) * 1000 - 1200 = 800 ms the central effect plays for 5 s, and after
        // 500 ms more the timer is cleared.
        float light_time = 1f;
        float fly_time = 1f;
        Vector3 dst_pos = FindChild("item_box", false, true).transform.position;

        // Only the slots that held food in the last eat are animated.
        for (int i = 0; i < eat_equip_items.Count; i++)
        {
            if (i >= _last_eat_item_cnt)
            {
                break;
            }
            GameObject go = eat_equip_items[i];
            // Each slot's effect is started as a sub-task, so this routine keeps its own timing.
            Task.RunSubTask(PlayItemEffect(go, light_time, fly_time, dst_pos));
        }
        yield return (int)((light_time + fly_time) * 1000 - 1200);

        PlayEffect("uplevelup", FindChild("item_box", false, true), Vector2.zero, 5f, -5);
        yield return 500;

        _player_effect_etime = 0;
    }

    IEnumerator PlayItemEffect(GameObject go, float light_time, float fly_time, Vector3 dst_pos_in)
    {
        Vector3 dst_pos = dst_pos_in;

        // Glow on the slot, then after light_time * 1000 - 900 = 100 ms a track effect flies
        // toward the target.
        PlayEffect("uplevelup_box1", go, Vector2.zero, light_time, -5);
        ParticleSystemUtils.EnableEmission(go, true);

        yield return (int)(light_time * 1000 - 900);

        var e = PlayEffect("uplevelup_boxtrack", go, Vector2.zero, fly_time, -5);
        ParticleSystemUtils.EnableEmission(go, true);

        Vector3 start_pos = go.transform.position;
        // The target keeps the effect's own z and is lifted by 0.08, and the move lasts fly_time -
        // 0.1 = 0.9 s.
        dst_pos.z = e.transform.position.z;
        dst_pos.y = dst_pos.y + 0.08f;
        Task.RunSubTask(TweenUtils.EffectMovePos(e.transform, start_pos, dst_pos, fly_time - 0.1f));

        yield return (int)(fly_time * 1000 - 100);

        // Emission stops once the flight time has passed, then it waits 900 ms more before the
        // sub-task ends.
        ParticleSystemUtils.EnableEmission(go, false);

        yield return 900;
    }

    //初始化一个装备
    void Init3DWeapon(entity.EquipBase equip)
    {
        // "modelPos" is the same anchor OnDrag rotates.
        string ring_root_name = "modelPos";
        StartTask("waitringroot", _WaitRingRoot(ring_root_name, equip));
    }

    IEnumerator _WaitRingRoot(string root_name, entity.EquipBase equip)
    {
        // Polls every 30 ms until the anchor exists in the loaded scene, then swaps in the new
        // model and stops.
        while (true)
        {
            GameObject go = _room.FindObject(root_name);
            if (go != null)
            {
                ItemAppearData data = new ItemAppearData();
                data.res_id = DBUtils.GetEquipResId(equip.id);
                data.model_quality = ObjModelQuality.High;
                if (_ring_appear != null)
                {
                    // The old model is destroyed before the new one is created, so only one ring
                    // model exists at a time.
                    _ring_appear.Destroy();
                }
                _ring_appear = ObjUtils.CreateAppear(data);
                _ring_appear.Init(go, true);
                _ring_appear.SetData(data);
                break;
            }
            yield return 30;

        }
    }

    /// <summary>
    /// Routes clicks by child name to the star, material, switch, food slot, auto, eat and config
    /// actions.
    /// </summary>
    protected override void OnClick(string str)
    {

        bool has_silver;

        switch (str)
        {
        //升阶 / 飞升
        case "ringBtnUpstar":
            // When tupostatus is 2 the click asks for confirmation showing the current level's
            // upgrade_tupocost and calls TuPo only on yes; otherwise UpgradeStar is called
            // directly.
            if (_model.RingUpgradeInfo.tupostatus != 2)
            {
                _model.UpgradeStar();
            }
            else
            {
                int tupo_cost = DB.RingUpgradeMap[_model.RingUpgradeInfo.level].upgrade_tupocost;
                string info = Lang.GetString("mojie_tupo_confirm", TipsUtils.GetConsumeTips(tupo_cost, true));
                CommonMessagePanel.ShowYesNo("", info, () => { _model.TuPo(); });
            }
            break;
        //激活进阶材料
        case "mat1":
            CheckUpgrade(1);
            break;
        case "mat2":
            CheckUpgrade(2);
            break;
        case "mat3":
            CheckUpgrade(3);
            break;
        case "mat4":
            CheckUpgrade(4);
            break;
        case "ringBtnAttrinam":
            MojieAttribPanel.ShowAttribPanel();
            break;
        //切换升级 / 升阶
        case "ringBtnSwitch":
            // Toggles the view and redraws it at once.
            _is_up_star = !_is_up_star;
            UpdateUI();
            break;
        case "p1":
            OnClickEatEquipItem(1);
            break;
        case "p2":
            OnClickEatEquipItem(2);
            break;
        case "p3":
            OnClickEatEquipItem(3);
            break;
        case "p4":
            OnClickEatEquipItem(4);
            break;
        case "p5":
            OnClickEatEquipItem(5);
            break;
        //自动选择食物
        case "ringBtnAuto":
            // Auto selection needs at least one eatable item; CheckHasEatEquip shows the tip
            // itself.
            if (!CheckHasEatEquip())
            {
                return;
            }
            int old_sel_eat_num = _sel_eat_equips_info.Count;
            RingJinglian lv_data = _model.GetJinglianBase(_model.RingUpgradeInfo.jinglian_level);
            // The model fills the selection by ref, aiming at the current level's need_exp.
            PluginMM.mojie.OnClickAutoSelEatEquips(lv_data.need_exp, ref _sel_eat_equips_info);
            int new_sel_eat_num = _sel_eat_equips_info.Count;
            // Silver trimming runs only if something is selected and the count changed or all five
            // slots are full; e.g. old 2, auto 4, and no silver for the extra items leaves 2 and
            // shows the not-enough tip.
            if (new_sel_eat_num != 0 && (old_sel_eat_num != new_sel_eat_num || new_sel_eat_num >= 5))
            {
                _sel_eat_equips_info = formatSelEatEquipsForSilver(_sel_eat_equips_info, old_sel_eat_num, true);
                if (_sel_eat_equips_info.Count <= old_sel_eat_num && _sel_eat_equips_info.Count < 5)
                {
                    BaseMM.notice.ShowTip(Lang.GetString("mojie_silver_not_enough"), false, false);
                }
            }
            else
            {
                BaseMM.notice.ShowTip(Lang.GetString("mojie_auto_sel_none"), false, false);
            }
            UpdateEatEquipItemBar();
            break;
        //吞噬
        case "ringBtnRefine":
            // Despite the variable name, this checks that eatable items exist.
            has_silver = CheckHasEatEquip();

            if (!has_silver)
            {
                return;
            }

            DoEatEquips();

            break;
        case "ringBtnConfig":
            GamePlugins.MojieUplevelConfigPanel config_panel = new GamePlugins.MojieUplevelConfigPanel();
            config_panel.Show();
            break;
        default:
            break;
        }

    }

    /// <summary>
    /// Does nothing with an empty selection; the silver shortfall path opens an item source instead
    /// of sending.
    /// </summary>
    void DoEatEquips()
    {
        int equip_num = _sel_eat_equips_info.Count;
        if (equip_num <= 0)
        {
            return;
        }
        if (PluginMM.role.model.role.silver < _now_need_silver)
        {
            PluginMM.packageControl.ShowItemGet(89000002);
            return;
        }
        // The count is recorded before clearing so the eat effect knows how many slots to animate.
        _last_eat_item_cnt = equip_num;
        // Only each entry's ch_equip_id is sent; equip_num and add_exp are not part of the
        // request.
        List<int> eat_equips_info = new List<int>();
        for (int i = 0; i < _sel_eat_equips_info.Count; i++)
        {
            eat_equips_info.Add(_sel_eat_equips_info[i].ch_equip_id);
        }

        PluginMM.mojie.model.SendEatEquips(eat_equips_info);
        // The selection is cleared at once, while the slots are redrawn empty later by
        // HandleEventOnEat.
        _sel_eat_equips_info.Clear();
    }
    //点击吞噬位置
    void OnClickEatEquipItem(int item_id)
    {
        // An empty slot, judged by its inactive "icon", opens the eat panel, which answers through
        // OnSelectedFood; a filled slot removes its stored entry by reference and redraws.
        if (!CheckHasEatEquip())
        {
            return;
        }

        GameObject obj_equip_box = FindChild("p" + item_id, false, true);

        if (!ugui_ext.IsActive(mygui_ext.FindChild(obj_equip_box, "icon", false, true)))
        {
            GamePlugins.MojieUplevEatPanel.ShowEatPanel(this, _sel_eat_equips_info);
        }
        else
        {
            _sel_eat_equips_info.Remove(mygui_ext.GetData(obj_equip_box) as PetEatEquipItemData);
            UpdateEatEquipItemBar();
        }
    }

    /// <summary>
    /// Shows the no-food tip and returns false when the eatable list is empty.
    /// </summary>
    bool CheckHasEatEquip()
    {
        if (PluginMM.mojie.GetEnEatEquips().Count == 0)
        {
            ShowNoEquipMsgBox("", false);
            return false;
        }
        return true;
    }

    void ShowNoEquipMsgBox(string no_equips_tips_id = "", bool is_eat_good_equip = false)
    {
        BaseMM.notice.ShowTip(Lang.GetString("mojie_no_eat_equip"), false, false);
    }

    //激活进阶材料
    void CheckUpgrade(int pos)
    {
        // pos is 1-based, so it reads entry pos - 1 of the current level's upgrade_equip.
        Hashtable ring_upgrade_tmp = DB.RingUpgradeMap[_model.RingLevel].upgrade_equip[pos - 1] as Hashtable;
        bool isActive = _model.RingUpgradeInfo.active_indexes.Contains(pos);
        // An active material only shows its attributes; an inactive one asks for confirmation and
        // calls ActiveMat(pos) if enough are owned, or opens the item source when they are not.
        if (isActive)
        {
            int active_equip_id = ConvertUtils.ToInt(ring_upgrade_tmp["id"].ToString());
            string title = DB.EquipBaseMap[active_equip_id].title;
            string info = Lang.GetString("ring_str1", GetAttribStr(ring_upgrade_tmp));
            CommonMessagePanel.ShowOk(title, info);

            return ;
        }

        int equip_id = ConvertUtils.ToInt(ring_upgrade_tmp["id"].ToString());
        int equip_num = ConvertUtils.ToInt(ring_upgrade_tmp["num"].ToString());
        int num_have = PluginMM.packageControl.model.GetEquipNumberByID(equip_id, false);
        if (num_have >= equip_num)
        {
            string title = DB.EquipBaseMap[equip_id].title;
            string info = Lang.GetString("ring_str2", GetAttribStr(ring_upgrade_tmp));
            string des = Lang.GetString("ring_str3");
            Action act = () => {
                _model.ActiveMat(pos);
            };
            CommonMessagePanel.ShowCustom1(title, info, des, act);

            return ;
        }else{
            PluginMM.packageControl.ShowItemGet(equip_id);
        }

    }

    public string GetAttribStr(Hashtable attrib)
    {
        return qishiUtils.GetEffectString<Hashtable>(attrib, "\n");
    }

    /// <summary>
    /// Dragging the model area turns the anchor around y by -deltaX * 180 degrees; e.g. a delta
    /// rate of 0.5 turns it -90; nothing happens before a model exists.
    /// </summary>
    protected override void OnDrag(string id)
    {
        switch (id)
        {
        case "modelLayout":
            bool not_have_ring = _ring_appear == null;
            if (not_have_ring)
            {
                return;
            }
            var data = _cur_event_data.drag_data;
            Vector2 mouse_data = data.GetDeltaDragRate();
            GameObject ringRoot = _room.FindObject("modelPos");
            var angle = ringRoot.transform.localEulerAngles;
            angle.y += -mouse_data.x * 180;
            ringRoot.transform.localEulerAngles = angle;
            break;
        }
    }

    void UpdateUI_UpStar()
    {
        // Switches the background and button to the star view before the null check, so a missing
        // info still shows the star layout.
        SetActive("useEquipPanel", false);
        SetActive("upstarMessage", true);
        mygui_ext.SetRawImage(FindChild("bg", false, true), "mojie_bg_upstar");

        GameObject btn_switch = FindChild("ringBtnSwitch", false, true);
        mygui_ext.SetSprite(btn_switch, "btn_uplev");
        mygui_ext.SetText(btn_switch, "Text", Lang.GetString("mojie_uplev"));

        PackRing.M2C_RING_GET_BASE_INFO current_info = _model.RingUpgradeInfo;
        if (current_info == null)
        {
            return;
        }

        //升级提示红点
        int jinglian_level = current_info.jinglian_level;
        // The red point is shown only below both level caps and when eatable items exist.
        bool is_max_level = jinglian_level >= _model.GetMaxLevel()
            || _model.IsQualityMaxLevel(DB.EquipBaseMap[PluginMM.mojie.model.GetRingEquipId()].quality, jinglian_level);
        if (is_max_level)
        {
            SetActive("redPoint", false);
        }
        else
        {
            Hashtable en_eat_equips = PluginMM.mojie.GetEnEatEquips();
            SetActive("redPoint", en_eat_equips != null && en_eat_equips.Count > 0);
        }

        // The attribute button appears once the ring has a non-zero level or any active material.
        bool has_upgrade = current_info.level != 0
            || (current_info.active_indexes != null && current_info.active_indexes.Count != 0);
        SetActive("ringBtnAttrinam", has_upgrade);

        RingUpgrade data = DB.RingUpgradeMap[_model.RingLevel];
        GameObject btn_panel = FindChild("upstarBtns", false, true);

        //已到最高阶
        if (!DB.RingUpgradeMap.HasKey(_model.RingLevel + 1))
        {
            SetActive("attrRow3", false);
            SetActive("upstar1Row1", false);
            SetActive("upstarerMessage", true);
            mygui_ext.SetActive(btn_panel, "costMsg", false, true);
            mygui_ext.SetActive(btn_panel, "ringBtnUpstar", false, true);
            mygui_ext.SetActive(btn_panel, "max", true, true);
            mygui_ext.SetActive(btn_panel, "lackTip", false, true);
            SetText("upstarTitle", string.Format("{0}", _model.RingLevel) + "阶");

            int total_kill_force = 0;
            foreach (RingUpgrade item in DB.RingUpgradeList)
            {
                total_kill_force += item.kill_force_tupo;
                total_kill_force += item.kill_force;
            }
            SetActive("maxLife", true);
            SetActive("tupoRow", false);
            SetText("maxLife", Lang.GetString("+{0}%", total_kill_force));
            return;
        }

        //需要飞升
        if (current_info.tupostatus == 2)
        {
            SetActive("attrRow3", false);
            SetActive("upstar1Row1", false);
            SetActive("upstarerMessage", true);
            mygui_ext.SetActive(btn_panel, "costMsg", true, true);
            mygui_ext.SetActive(btn_panel, "ringBtnUpstar", true, true);
            mygui_ext.SetActive(btn_panel, "max", false, true);
            mygui_ext.SetActive(btn_panel, "lackTip", false, true);
            mygui_ext.SetText(btn_panel, "btnText", Lang.GetString("ring_str31"));

            int tupo_cost = data.upgrade_tupocost;
            SetText("costMsg", "x" + tupo_cost);
            int tupo_kill_force = data.kill_force_tupo;
            SetText("upstarTitle", Lang.GetString("ring_str33"));
            SetActive("maxLife", false);
            SetActive("tupoRow", true);

            int tupo_shuxings = 0;
            foreach (RingUpgrade item in DB.RingUpgradeList)
            {
                if (item.id < _model.RingLevel)
                {
                    tupo_shuxings += item.kill_force;
                    tupo_shuxings += item.kill_force_tupo;
                }
            }
            SetText("style", _model.RingLevel + "阶");
            SetText("nextStyle", (_model.RingLevel + 1) + "阶");
            SetText("tupoLife", Lang.GetString("+{0}%", tupo_shuxings));
            SetText("tupoLifeNext", Lang.GetString("mojie_next_kill_force", tupo_shuxings + tupo_kill_force));
            return;
        }

        SetActive("attrRow3", true);
        SetActive("upstar1Row1", true);
        SetActive("upstarerMessage", false);
        mygui_ext.SetActive(btn_panel, "max", false, true);

        //显示当前阶进阶材料
        foreach (GameObject item in _items)
        {
            item.SetActive(false);
        }
        bool is_all_active = true;
        int index = 1;
        foreach (object obj in data.upgrade_equip)
        {
            if (index > 4)
            {
                Log.LogError("mojie upgrade_equip count over 4, level:" + _model.RingLevel);
                break;
            }
            GameObject go = _items[index - 1];
            go.SetActive(true);

            Hashtable equip_info = (Hashtable)obj;
            int equip_id = ConvertUtils.ToInt(equip_info["id"].ToString());
            int need_num = ConvertUtils.ToInt(equip_info["num"].ToString());
            EquipBase equip = DB.EquipBaseMap[equip_id];
            mygui_ext.SetRawImage(mygui_ext.FindChild(go, "icon", false, true), equip.pic_id.ToString());

            // Inactive materials are grey with an owned/needed count, in red when short; active
            // ones play a looping effect that UpdateUI stops later.
            if (!current_info.active_indexes.Contains(index))
            {
                mygui_ext.SetActive(go, "num", true, true);
                ugui_ext.SetGrayAll(mygui_ext.FindChild(go, "icon", false, true), true, true, false);
                is_all_active = false;

                int num_have = PluginMM.packageControl.model.GetEquipNumberByID(equip_id, false);
                if (num_have >= need_num)
                {
                    mygui_ext.SetActive(go, "redPoint", true, true);
                    mygui_ext.SetText(go, "num", string.Format("{0}/{1}", num_have, need_num));
                }
                else
                {
                    mygui_ext.SetActive(go, "redPoint", false, true);
                    mygui_ext.SetText(go, "num", string.Format("<color=#ff0000>{0}</color>/{1}", num_have, need_num));
                }
            }
            else
            {
                ugui_ext.SetGrayAll(mygui_ext.FindChild(go, "icon", false, true), false, true, false);
                mygui_ext.SetActive(go, "num", false, true);
                mygui_ext.SetActive(go, "redPoint", false, true);
                _effect_list.Add(PlayEffect("ui_mojie_active", go, new Vector2(38f, -8f), float.MaxValue, -5));
            }
            index++;
        }

        //当前阶之前累计的属性
        int shuxings = 0;
        foreach (RingUpgrade item in DB.RingUpgradeList)
        {
            if (item.id < _model.RingLevel)
            {
                shuxings += item.kill_force;
                shuxings += item.kill_force_tupo;
            }
        }
        SetText("style", _model.RingLevel + "阶");
        SetText("nextStyle", (_model.RingLevel + 1) + "阶");
        shuxings += data.kill_force_tupo;
        SetText("ringLife", Lang.GetString("+{0}%", shuxings));
        SetText("ringLifeNext", Lang.GetString("mojie_next_kill_force", shuxings + data.kill_force));

        //全部激活才显示升阶按钮
        if (!is_all_active)
        {
            mygui_ext.SetActive(btn_panel, "costMsg", false, true);
            mygui_ext.SetActive(btn_panel, "ringBtnUpstar", false, true);
            mygui_ext.SetActive(btn_panel, "lackTip", true, true);
        }
        else
        {
            SetText("costMsg", "*" + data.upgrade_cost + Lang.GetString("mojie_own_silver", PluginMM.role.model.role.silver));
            mygui_ext.SetActive(btn_panel, "costMsg", true, true);
            mygui_ext.SetActive(btn_panel, "ringBtnUpstar", true, true);
            mygui_ext.SetActive(btn_panel, "lackTip", false, true);
            mygui_ext.SetText(btn_panel, "btnText", Lang.GetString("ring_str32"));
        }
    }
}
