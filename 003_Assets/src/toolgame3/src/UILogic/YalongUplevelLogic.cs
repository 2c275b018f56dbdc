/*
 * Runs the dragon level-up screen. It lists the dragons that have a possession record, shows the
 * selected dragon's current and next-level stats, lets the player fill up to five food slots,
 * projects the resulting progress and level, and sends the Uplevel request. OnShow subscribes to
 * the model events, and UpdateUI rebuilds the list, which in turn renders the selected dragon and
 * clears the slots. Slot clicks, auto-select and OnSelectedFood all change the shared
 * _sel_eat_equips_info and then redraw through UpdateEatEquipItemBar. The confirm button calls
 * DoEatEquips, and the model's EventEat later resets the bar and plays the feed animation.
 */
using System;
using System.Collections.Generic;
using mygui2;
using System.Collections;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using entity;
using PackYalong;
using PackChEquip;
using Effects = PackChEquip.Effects;

///<summary>
///龙系统-升级界面
///</summary>
public class YalongUplevelLogic : UILogic
{
    /// <summary>
    /// Holds only the dragons for which GetFushen returns a record; its first entry is the default
    /// selection.
    /// </summary>
    private List<ChYalong> _show_yalong_list;
    private ToggleGroup _toggle;
    private List _item_list;
    /// <summary>
    /// A value of 0 means nothing is chosen; UpdateSelectDragon then replaces it with the first
    /// shown dragon's id.
    /// </summary>
    private int _selected_dragon_id;
    /// <summary>
    /// Set to the game time plus 6000 while the feed animation plays, and set back to 0 when it
    /// ends.
    /// </summary>
    private long _player_effect_etime;
    /// <summary>
    /// The count of items sent by the last DoEatEquips call. PlayEatOKEffect reads it because the
    /// selection list has already been cleared by the time the animation runs.
    /// </summary>
    private int _last_eat_item_cnt = 0;
    /// <summary>
    /// Zeroed in InitData and ResetEatEquipItemBar, and compared with the role's silver in
    /// DoEatEquips.
    /// </summary>
    private long _now_need_silver;
    /// <summary>
    /// Entry i is drawn in slot i+1. OnSelectedFood and auto-select can replace this field with a
    /// new list instance.
    /// </summary>
    private List<PetEatEquipItemData> _sel_eat_equips_info = new List<PetEatEquipItemData>();   //选中的待吞噬装备

    /// <summary>
    /// Every effect in this list is stopped and the list is cleared on each UpdateUI.
    /// </summary>
    private List<SimpleEffect> _effect_list = new List<SimpleEffect>();

    private List<GameObject> eat_equip_items = new List<GameObject>();

    protected override void OnInit()
    {
        _toggle = FindChild<ToggleGroup>("@toggle");

        _item_list = FindChild<List>("@toggle");

        eat_equip_items.Clear();
        // Five slots, matching the five case labels in OnClick and the limit of 5 used by
        // auto-select.
        for (int i = 1; i <= 5; i++)
        {
            GameObject go = FindChild("@item" + i);
            eat_equip_items.Add(go);
        }
    }

    private void InitData()
    {
        _player_effect_etime = 0;
        _last_eat_item_cnt = 0;
        _now_need_silver = 0;
        _sel_eat_equips_info.Clear();
    }

    protected override void OnShow()
    {
        // Resets the per-show state each time the panel opens.
        InitData();

        // These handlers must be removed again in OnHide so that a hidden panel stops reacting to
        // model events.
        PluginMM.yalong.model.EventProssessUpdate += UpdateUI;
        PluginMM.yalong.model.EventEat += HandleEventOnEat;

        // Clearing the id makes UpdateSelectDragon fall back to the first listed dragon.
        _selected_dragon_id = 0;
        UpdateUI();
    }

    protected override void OnHide()
    {
        PluginMM.yalong.model.EventProssessUpdate -= UpdateUI;
        PluginMM.yalong.model.EventEat -= HandleEventOnEat;
    }

    /// <summary>
    /// Stops running effects, then rebuilds the list. The rebuild also re-renders the selected
    /// dragon and empties the food slots.
    /// </summary>
    public void UpdateUI()
    {
        foreach (SimpleEffect ef in _effect_list)
        {
            ef.StopNow();
        }
        _effect_list.Clear();

        UpdateDragonList();
    }

    private void UpdateDragonList()
    {
        // 收集显示龙列表
        _show_yalong_list = new List<ChYalong>();
        // Dragons without a possession record are skipped and never appear in the list.
        foreach (ChYalong yalong in PluginMM.yalong.model.YalongInfo.yalongs)
        {
            if (PluginMM.yalong.model.GetFushen(yalong.id) != null)
                _show_yalong_list.Add(yalong);
        }
        // 显示龙列表
        _item_list.UpdateItems(_show_yalong_list, OnInitDragon);

        UpdateSelectDragon();
    }

    //更新当前选中龙的显示信息
    private void UpdateSelectDragon()
    {
        ChYalong yalong = null;
        YalongBase yalong_base;

        if (_selected_dragon_id == 0)
        {
            // This assumes at least one dragon is shown; with an empty list the [0] index throws.
            _selected_dragon_id = _show_yalong_list[0].id;
        }
        // The item id follows the naming used in OnInitDragon, so id 12 selects "yalong12".
        _toggle.SelectItemById(string.Format("yalong{0}", _selected_dragon_id));

        yalong = PluginMM.yalong.model.GetYalong(_selected_dragon_id);
        SetActive("@silver", PluginMM.yalong.HasUplevel(yalong));

        yalong_base = DB.YalongBaseMap[yalong.yalong_id];
        Text equip_name = FindChild<Text>("@panel/@now_level/@equip_name");
        equip_name.text = yalong_base.title;
        Color color = PetUIExt.GetPetnameColor(yalong_base.quality);
        equip_name.color = color;

        Possess fushen = PluginMM.yalong.model.GetFushen(yalong.id);
        ClipSlider clip_slider = FindChild<ClipSlider>("@clipslider");

        // Below the level cap the panel shows the feeding UI, the next unlock hint and a
        // side-by-side comparison of current and next level.
        if (fushen.level < yalong_base.max_level)    //未到顶级可以吞噬装备
        {
            SetActive("@block4", true);
            SetActive("@block4/@text", true);
            SetText("@block4/@text", GetTianfuNextLevelString());

            SetActive("@block2", true);
            SetActive("@no_position_tips", false);
            SetActive("@clipslider/@text", false);

            // The float cast avoids integer division. For example, exp 30 against a need of 120
            // gives 0.25, shown as "25%".
            clip_slider.Value = (float)fushen.exp / PluginMM.yalong.GetUplevelNeedExp(fushen.level);
            SetText("@critical", string.Format("{0}%", (int)(clip_slider.Value * 100)));

            SetText("@block1/@text", GetUplevelAttribString(fushen.level, yalong_base, yalong.grow_up));
            // Passing is_next makes this text the growth gained from the current level to
            // fushen.level + 1.
            SetText("@block3/@text", GetUplevelAttribString(fushen.level + 1, yalong_base, yalong.grow_up, true));
            FindChild<Text>("@block3/@text").color = TextStyleUtils.GetColor(TextStyleId.YELLOW);

            // Switching or refreshing the dragon discards any pending food selection.
            _sel_eat_equips_info.Clear();
            ResetEatEquipItemBar();
        }
        else    //已到顶级不能吞噬装备了
        {
            SetActive("@block4/@text", false);
            SetActive("@block2", false);
            SetActive("@no_position_tips", true);
            SetActive("@block4", false);
            SetActive("@clipslider/@text", true);

            // At the cap the bar is pinned full and the current stats are shown inside the slider
            // instead.
            clip_slider.Value = 1f;
            SetText("@critical", string.Format("100%"));

            SetText("@clipslider/@text", GetUplevelAttribString(fushen.level, yalong_base, yalong.grow_up));
        }
    }

    private void OnInitDragon(GameObject item, ChYalong yalong)
    {
        // Encodes the id in the object name so that OnChange can parse it back.
        item.name = "yalong" + yalong.id;

        Possess yalong_level = PluginMM.yalong.model.GetFushen(yalong.id);

        mygui_ext.SetActive(item, "@isfushen", yalong_level != null, true);

        YalongBase yalong_base = DB.YalongBaseMap[yalong.yalong_id];

        mygui_ext.SetRawImage(mygui_ext.FindChild(item, "@wings/@image"), string.Format("icon-all/{0}", yalong_base.res_id));

        if (yalong_level != null)
            mygui_ext.SetText(mygui_ext.FindChild(item, "@lvtxt"), "Lv." + yalong_level.level);
        else
            mygui_ext.SetText(mygui_ext.FindChild(item, "@lvtxt"), "");

        GameObject obj_lock = mygui_ext.FindChild(item, "@lock");
        obj_lock.SetActive(false);

        // The slot border sprite is chosen by the dragon's quality.
        mygui_ext.SetSprite(mygui_ext.FindChild(item, "@butter"), YaLongFushenPanel.GetBorder(yalong_base.quality));

        mygui_ext.SetActive(item, "@tip", PluginMM.yalong.HasUplevel(yalong));
        // Attaches the ChYalong to the list item.
        mygui_ext.SetData(item, yalong);
    }

    /// <summary>
    /// Has two modes. With is_next set, each growth stat is multiplied by the number of levels
    /// between the target and the current possession level. For example, a target of 7 from level 5
    /// with max_hp growth 20 shows 40. Otherwise it returns the full effect string for that level,
    /// including tianfu. Both modes prefix a "yalong_level" header built from level and max_level.
    /// </summary>
    private string GetUplevelAttribString(int level, YalongBase yalong_base, Effects grow_up, bool is_next = false)
    {
        int max_level = yalong_base.max_level;

        if (is_next)
        {
            // The number of levels gained; it is computed against the selected dragon, not against
            // any dragon argument.
            int effect_num = level - PluginMM.yalong.model.GetFushen(_selected_dragon_id).level;

            // This table holds min and max attack and is passed only with the min-attack line.
            Hashtable hesh = new Hashtable();
            hesh["@baseattr_min_attack"] = (int)grow_up.min_attack * effect_num;
            hesh["@baseattr_max_attack"] = (int)grow_up.max_attack * effect_num;

            StringBuilder sb = new StringBuilder();

            // max_hp is widened to long before the multiply.
            sb.Append(EquipUtils.FormatEffectStr_Line("@tgoods_hp1", (effect_num * (long)grow_up.max_hp).ToString(), null, "", false));
            sb.Append("<br>");

            sb.Append(EquipUtils.FormatEffectStr_Line("@baseattr_min_attack", (effect_num * (int)grow_up.min_attack).ToString(), hesh, "", false));
            sb.Append("<br>");

            sb.Append(EquipUtils.FormatEffectStr_Line("@tgoods_eff12", (effect_num * (int)grow_up.defence_phy).ToString(), null, "", false));
            sb.Append("<br>");

            sb.Append(EquipUtils.FormatEffectStr_Line("@tgoods_eff21", (effect_num * (int)grow_up.defence_magic).ToString(), null, "", false));
            sb.Append("<br>");

            sb.Append(EquipUtils.FormatEffectStr_Line("@tgoods_eff32", (effect_num * (int)grow_up.addi_harm).ToString(), null, "", false));
            sb.Append("<br>");

            sb.Append(EquipUtils.FormatEffectStr_Line("@reduce_harm", (effect_num * (int)grow_up.reduce_harm).ToString(), null, "", false));

            return Lang.GetString("yalong_level", new object[] { level, max_level }) + "<br>" + sb.ToString();
        }

        ChYalong yalong = PluginMM.yalong.model.GetYalong(_selected_dragon_id);

        // The non-next mode delegates to GetEffectString with the dragon's tianfu id.
        return Lang.GetString("yalong_level", new object[] { level, max_level }) + "<br>" + PluginMM.yalong.GetEffectString(yalong_base, grow_up, level, yalong.tianfu);
    }

    public string GetAttribStr(Hashtable attrib)
    {
        // Joins the attribute entries with "<br>".
        return qishiUtils.GetEffectString(attrib, "<br>");
    }

    // 所选择的吞噬装备处理
    public void OnSelectedFood(List<PetEatEquipItemData> sel_eat_equips_info)
    {
        // The old count is taken before the field is replaced, and it decides whether the new list
        // gets sorted.
        int old_sel_eat_num = _sel_eat_equips_info.Count;

        List<PetEatEquipItemData> old_sel_items = _sel_eat_equips_info;
        // Copies the caller's list so that later edits here leave the caller's list alone.
        _sel_eat_equips_info = new List<PetEatEquipItemData>(sel_eat_equips_info.ToArray());

        if (_sel_eat_equips_info.Count > 0)
        {
            // On a first fill the list is sorted ascending by equip_num. Otherwise the caller's
            // order is kept, and any entry whose equip_id and ch_equip_id match the old entry at
            // the same index is swapped back for the old object.
            if (old_sel_eat_num == 0)
                _sel_eat_equips_info.Sort(_EatEquipCmp);
            else
            {
                for (int i = 0; i < _sel_eat_equips_info.Count; i++)
                {
                    if (old_sel_items.Count > i && _sel_eat_equips_info[i].equip_id == old_sel_items[i].equip_id && _sel_eat_equips_info[i].ch_equip_id == old_sel_items[i].ch_equip_id)
                    {
                        _sel_eat_equips_info[i] = old_sel_items[i];
                    }
                }
            }

            // Manual mode: entries over the silver budget are dropped unless their equip_num is 1.
            _sel_eat_equips_info = formatSelEatEquipsForSilver(_sel_eat_equips_info, old_sel_eat_num, false);
        }

        // The bar is redrawn even when the selection ends up empty.
        UpdateEatEquipItemBar();
    }

    /// <summary>
    /// Sorts ascending by equip_num. The "&gt;=" branch is reached only when the two values differ,
    /// so it acts as "&gt;".
    /// </summary>
    private int _EatEquipCmp(PetEatEquipItemData a, PetEatEquipItemData b)
    {
        int ret;

        if (a.equip_num == b.equip_num) ret = 0;
        else if (a.equip_num >= b.equip_num) ret = 1;
        else ret = -1;

        return ret;
    }

    //根据银币量去自动增删所选择装备
    private List<PetEatEquipItemData> formatSelEatEquipsForSilver(List<PetEatEquipItemData> sel_eat_equips_info, int old_sel_eat_num, bool is_auto_sel = true)
    {
        int cur_silver = PluginMM.role.model.role.silver;
        int left_silver = cur_silver;
        // Cost per item is ceil(add_exp / 4). For example, add_exp 10 gives ceil(2.5) = 3 silver.
        const int SILVER_NUM = 4;
        List<PetEatEquipItemData> sel_arr = new List<PetEatEquipItemData>();

        // With negative silver, auto mode returns an empty list and manual mode returns the input
        // unchanged.
        if (left_silver < 0) return is_auto_sel ? sel_arr : sel_eat_equips_info;

        for (int i = 0; i < sel_eat_equips_info.Count; i++)
        {
            PetEatEquipItemData sel_item = sel_eat_equips_info[i];
            int need_silver = (int)Mathf.Ceil(sel_item.add_exp * 1f / SILVER_NUM);
            //数量大于0且银币够直接加
            if (left_silver >= need_silver) {
                sel_arr.Add(sel_item);
                left_silver -= need_silver;
            } else {
                //如果手动加的情况下，如果数量正好只剩下1个了并且银币够，也把1个加上
                if (!is_auto_sel && sel_item.equip_num == 1) {
                    sel_arr.Add(sel_item);
                    left_silver -= need_silver;
                }
            }
        }

        return sel_arr;
    }

    //拼接天赋或技能下一级开启信息
    private string GetTianfuNextLevelString()
    {
        ChYalong yalong = PluginMM.yalong.model.GetYalong(_selected_dragon_id);
        YalongBase yalong_base = DB.YalongBaseMap[yalong.yalong_id];
        Possess yalong_level = PluginMM.yalong.model.GetFushen(_selected_dragon_id);
        // The tianfu config's effect_values and the base table's skills are both lists of
        // ArrayLists whose first element is an unlock level.
        YalongTianfu tianfu_config = DB.YalongTianfuMap[yalong.tianfu];

        int level = yalong_level.level;

        int next_tianfu_level = 0;
        int next_skill_level = 0;
        // Takes the first entry in list order whose unlock level is above the current level.
        foreach (System.Object obj in tianfu_config.effect_values)
        {
            ArrayList arrayS = (ArrayList)(obj);

            int limit_level = ConvertUtils.ToInt(arrayS[0].ToString());
            if (limit_level > level)
            {
                next_tianfu_level = limit_level;
                break;
            }
        }

        // An unlock beyond the level cap counts as none (0).
        if (next_tianfu_level > yalong_base.max_level)
            next_tianfu_level = 0;

        foreach (System.Object obj in yalong_base.skills)
        {
            ArrayList arrayS = (ArrayList)(obj);

            int limit_level = ConvertUtils.ToInt(arrayS[0].ToString());
            if (limit_level > level)
            {
                next_skill_level = limit_level;
                break;
            }
        }

        if (next_skill_level > yalong_base.max_level)
            next_skill_level = 0;

        string text;
        // Tianfu wins if it exists and is no later than the skill unlock, and a tie also goes to
        // tianfu. For example, tianfu 10 with skill 8 shows the skill at 8, while tianfu 10 with
        // skill 10 shows tianfu. With neither, the text is empty.
        if (next_tianfu_level != 0 && (next_skill_level == 0 || next_skill_level >= next_tianfu_level))
        {
            text = Lang.GetString("next_level_up", new object[] { next_tianfu_level });
        }
        else if (next_skill_level != 0)
        {
            text = Lang.GetString("next_skill_up", new object[] { next_skill_level });
        }
        else
        {
            text = "";
        }

        return text;
    }

    //重新设置当前吞噬栏信息和显示吞噬消耗
    public void UpdateEatEquipItemBar(int max_need_exp = 0)
    {
        GameObject obj_parent;
        int exp_num;
        PetEatEquipItemData eat_item_data;
        GameObject item;
        YalongBase equip_base;

        // Clears all five slots first, then fills the first N slots under @eat_bar in list order.
        ResetEatEquipItemBar();

        obj_parent = FindChild("@eat_bar");

        exp_num = 0;
        for (int i = 0; i < _sel_eat_equips_info.Count; i++)
        {
            eat_item_data = _sel_eat_equips_info[i];

            item = mygui_ext.FindChild(obj_parent, "@item" + (i + 1));
            equip_base = DB.YalongBaseMap[eat_item_data.equip_id];
            // Each food item's exp is read from the YalongBaseMap entry for its equip_id.
            exp_num += equip_base.exp;

            mygui_ext.SetRawImage(mygui_ext.FindChild(item, "@image_icon"), string.Format("icon-all/{0}", equip_base.res_id));
            mygui_ext.FindChild(item, "@bg").SetActive(false);
            mygui_ext.FindChild(item, "@down_img", false, true).SetActive(false);
            mygui_ext.FindChild(item, "@image_icon").SetActive(true);
            mygui_ext.FindChild(item, "@butter").SetActive(true);

            mygui_ext.SetSprite(mygui_ext.FindChild(item, "@butter"), YaLongFushenPanel.GetBorder(equip_base.quality));

            // Attaching the entry lets a later click on the slot remove exactly this item from the
            // selection.
            mygui_ext.SetData(item, eat_item_data);
        }

        Possess yalong_level = PluginMM.yalong.model.GetFushen(_selected_dragon_id);
        ChYalong yalong = PluginMM.yalong.model.GetYalong(_selected_dragon_id);
        YalongBase yalong_base = DB.YalongBaseMap[yalong.yalong_id];

        int eq_max_exp = PluginMM.yalong.GetUplevelNeedExp(yalong_level.level);

        // Shows exp_num * 4 next to the role's current silver.
        SetText("@add_silver_text", Lang.GetString("need_silver_text", new object[] { exp_num * 4, PluginMM.role.model.role.silver }));

        ClipSlider progress = FindChild<ClipSlider>("@clipslider");
        // The value can exceed 1. For example, exp 100 plus 80 from food against a need of 120
        // gives 1.5, shown as ">100%".
        progress.Value = (float)(yalong_level.exp + exp_num) / eq_max_exp;

        int critical = (int)(progress.Value * 100);

        if (critical > 100)
        {
            SetText("@critical", string.Format(">100%"));

            FindChild<Text>("@block3/@text").color = TextStyleUtils.GetColor(TextStyleId.WHITE);

            //超出当前等级的经验继续计算可升到的等级
            int next_level = yalong_level.level + 1;
            // left_exp is the overflow beyond the current level.
            int left_exp = yalong_level.exp + exp_num - eq_max_exp;
            // Counts further levels while the overflow strictly exceeds the next level's need,
            // stopping at max_level. For example, 50 left against a need of 30 leaves 20 and
            // counts one more level. If exactly 30 were left, the loop breaks without counting
            // that level.
            while (next_level < yalong_base.max_level)
            {
                int next_need_exp = PluginMM.yalong.GetUplevelNeedExp(next_level);
                if (left_exp <= next_need_exp)
                    break;

                left_exp -= next_need_exp;
                next_level++;
            }

            // Shows the growth for the projected level in white rather than the normal yellow.
            SetText("@block3/@text", GetUplevelAttribString(next_level, yalong_base, yalong.grow_up, true));
        }
        else
        {
            SetText("@critical", string.Format("{0}%", critical));

            // Exactly 100% also turns the next-level text white.
            if (critical >= 100)
                FindChild<Text>("@block3/@text").color = TextStyleUtils.GetColor(TextStyleId.WHITE);
            else
                FindChild<Text>("@block3/@text").color = TextStyleUtils.GetColor(TextStyleId.YELLOW);
        }
    }

    protected override void OnChange(string id)
    {
        // Reacts only to changes from the dragon toggle group.
        if (id != "toggle") return;

        var select_obj = _item_list.gameObject.GetComponent<ToggleGroup>().GetSelectedItem();

        // Parses the id back from the name set in OnInitDragon, so "yalong12" gives 12.
        _selected_dragon_id = StringUtils2.SplitInt(select_obj.gameObject.name, "yalong");

        // Re-renders the dragon, which also drops any pending food selection.
        UpdateSelectDragon();
    }

    protected override void OnClick(string id)
    {
        int old_sel_num, new_sel_num;

        int cur_exp;

        ChYalong yalong;
        YalongBase yalong_base;

        //吞噬栏点击
        switch (id)
        {
            case "@item1":
                OnClickEatEquipItem(1);
                break;
            case "@item2":
                OnClickEatEquipItem(2);
                break;
            case "@item3":
                OnClickEatEquipItem(3);
                break;
            case "@item4":
                OnClickEatEquipItem(4);
                break;
            case "@item5":
                OnClickEatEquipItem(5);
                break;
            case "@auto_sel":
                // Auto-select needs at least one eatable item to exist.
                if (!CheckHasEatEquip())
                    return;

                old_sel_num = _sel_eat_equips_info.Count;
                yalong = PluginMM.yalong.model.GetYalong(_selected_dragon_id);
                yalong_base = DB.YalongBaseMap[yalong.yalong_id];
                // Passes the base table's exp for this dragon, not its current progress.
                cur_exp = yalong_base.exp;

                // The plugin fills the selection by ref and may replace the list object.
                PluginMM.yalong.OnClickAutoSelEatEquips(cur_exp, ref _sel_eat_equips_info, yalong);
                new_sel_num = _sel_eat_equips_info.Count;

                // Shows a tip when nothing got selected, or when nothing was added while free
                // slots remain.
                if (new_sel_num == 0 || (new_sel_num == old_sel_num && new_sel_num < 5))
                {
                    BaseMM.notice.ShowTip(Lang.GetString("no_equips_tips"));
                }
                else
                {
                    //根据银币完善下自动选择的信息
                    _sel_eat_equips_info = formatSelEatEquipsForSilver(_sel_eat_equips_info, old_sel_num, true);

                    // After the silver trimming, the no_position tip appears if nothing was net
                    // added and slots are still free.
                    if (_sel_eat_equips_info.Count <= old_sel_num && _sel_eat_equips_info.Count < 5)
                        BaseMM.notice.ShowTip(Lang.GetString("no_position"));
                }

                UpdateEatEquipItemBar();
                break;
            case "@confirm_btn":
                if (CheckHasEatEquip())
                    DoEatEquips();
                break;
            case "@config_btn":
                // A new config panel is created on every click.
                YalongUplevConfigPanel configPanel = new YalongUplevConfigPanel();
                configPanel.Show();
                break;
        }
    }

    //重置下吞噬经验栏
    private void ResetEatEquipItem(GameObject obj_equip_item)
    {
        // Clearing the data and hiding @image_icon is what marks the slot as empty for
        // OnClickEatEquipItem.
        mygui_ext.SetData(obj_equip_item, null);
        mygui_ext.FindChild(obj_equip_item, "@image_icon").SetActive(false);
        mygui_ext.FindChild(obj_equip_item, "@down_img").SetActive(true);
        mygui_ext.FindChild(obj_equip_item, "@butter").SetActive(false);
        mygui_ext.FindChild(obj_equip_item, "@bg").SetActive(true);
    }
    //重置下吞噬经验栏
    private void ResetEatEquipItemBar()
    {
        GameObject item;
        _now_need_silver = 0;
        for (int i = 0; i < eat_equip_items.Count; i++)
        {
            item = eat_equip_items[i];
            ResetEatEquipItem(item);
            // Turns the background alpha animation back on for every empty slot.
            mygui_ext.FindChild<AlphaChangeAnim>(item, "@bg").enabled = true;
        }

        // The silver text is reset to a cost of 0 plus the current silver.
        mygui_ext.SetText(FindChild("@add_silver_text"), Lang.GetString("now_silver_text", new object[] { 0, PluginMM.role.model.role.silver }));
    }

    //处理吞噬的事件
    private void HandleEventOnEat()
    {
        // Runs when the model reports a completed feed: it clears the selection, resets the slots,
        // then starts the animation and plays the sound.
        _sel_eat_equips_info.Clear();
        ResetEatEquipItemBar();
        StartTask("@effect", PlayEatOKEffect());
        SoundManager.PlayUISound(50058);
    }

    // 播放升级成功粒子特效
    private IEnumerator PlayEatOKEffect()
    {
        // Marks the animation as running for 6000 from now.
        _player_effect_etime = TimeUtils.GetGameTimeMs() + 6000;

        float light_time = 1f;
        float fly_time = 1f;
        Vector3 dst_pos = FindChild("@fly_effect", false, true).transform.position;

        // Animates only the slots used by the last feed, capped at the number of slots.
        for (int i = 0; i < eat_equip_items.Count && i < _last_eat_item_cnt; i++)
        {
            GameObject obj = eat_equip_items[i];

            //播放点击道具特效
            Task.RunSubTask(PlayItemEffect(obj, light_time, fly_time, dst_pos));
        }

        // With 1 for the light time and 1 for the fly time, this yields 800 before the final
        // effect.
        yield return (int)((light_time + fly_time) * 1000 - 1200);

        // Plays the "nothing" effect at the fly target, then waits 500 and clears the end time.
        PlayEffect("nothing", FindChild("@fly_effect", false, true), Vector2.zero, 5.0f, -5);
        yield return 500;

        _player_effect_etime = 0;
    }

    // 播放将宠物装备塞进帽子的动作
    private IEnumerator PlayItemEffect(GameObject go, float light_time, float fly_time, Vector3 dst_pos_in)
    {
        // dst_pos is adjusted locally below.
        Vector3 dst_pos = new Vector3(dst_pos_in.x, dst_pos_in.y, dst_pos_in.z);

        PlayEffect("jl15", go, Vector2.zero, light_time, -5);
        ParticleSystemUtils.EnableEmission(go, true);
        // With a light time of 1, this yields 100 before the fly phase.
        yield return (int)(light_time * 1000 - 900);

        SimpleEffect ef = PlayEffect("jl16", go, Vector2.zero, fly_time, -5);
        ParticleSystemUtils.EnableEmission(go, true);

        Vector3 src_pos = go.transform.position;
        // Matches the effect's depth and lifts the target by 0.08 so the item flies to just above
        // the marker.
        dst_pos.z = ef.transform.position.z;
        dst_pos.y += 0.08f;

        // The tween lasts fly_time - 0.1 and is waited out, then emission stops and a further 900
        // passes.
        Task.RunSubTask(TweenUtils.EffectMovePos(ef.transform, src_pos, dst_pos, fly_time - 0.1f));
        yield return (int)(fly_time * 1000 - 100);

        ParticleSystemUtils.EnableEmission(go, false);
        yield return 900;
    }

    //进行吞噬操作
    private void DoEatEquips()
    {
        // Sends nothing when no food is selected.
        if (_sel_eat_equips_info.Count == 0)
        {
            return;
        }
        // When silver is short, the item-get view for a fixed item id is shown instead of the
        // request.
        if (PluginMM.role.model.role.silver < _now_need_silver)
        {
            PluginMM.packageControl.ShowItemGet(89000002);
            return;
        }

        List<PetEatEquipItemData> sel_arr = _sel_eat_equips_info;
        // Recorded before clearing so that the later EventEat animation knows how many slots to
        // animate.
        _last_eat_item_cnt = sel_arr.Count;

        List<int> materials = new List<int>();
        for (int i = 0; i < sel_arr.Count; i++)
        {
            PetEatEquipItemData item = sel_arr[i];
            // Sends the ch_equip_id of each entry, not its table equip_id.
            materials.Add(item.ch_equip_id);
        }

        Possess yalong = PluginMM.yalong.model.GetFushen(_selected_dragon_id);
        // The request is keyed by the possession's sort_id. The selection is cleared at once, and
        // the display refresh arrives through the model events.
        PluginMM.yalong.model.Uplevel(yalong.sort_id, materials);

        _sel_eat_equips_info.Clear();
    }

    //判断是否可以吞噬龙装备
    private bool CheckHasEatEquip()
    {
        bool ret = false;

        // An empty GetEnEatEquips result blocks both slot clicks and auto-select.
        if (PluginMM.yalong.GetEnEatEquips().Count == 0)
        {
            ShowNoEquipMsgBox("");
        }
        else
        {
            ret = true;
        }

        return ret;
    }

    //没有可以吞噬的良兽装备弹出层
    private void ShowNoEquipMsgBox(string no_equips_tips_id = "", bool is_eat_good_equip = false)
    {
        // Shows the "no_equips_tips" text.
        BaseMM.notice.ShowTip(Lang.GetString("no_equips_tips"));
    }

    //吞噬栏点击
    private void OnClickEatEquipItem(int item_id)
    {
        bool isEquip;

        //没有可吞噬的装备
        if (!CheckHasEatEquip())
        {
            return;
        }

        // The slot is found by name, matching the five case labels in OnClick.
        GameObject item = FindChild("@item" + item_id);

        //栏位是否已放入装备
        isEquip = UnityEngine.ugui_ext.IsActive(mygui_ext.FindChild(item, "@image_icon"));
        //如果没装备则打开选择界面
        if (!isEquip)
        {
            // An empty slot opens the picker with the current selection and the selected dragon.
            YalongUpEatPanel.ShowEatPanel(this, _sel_eat_equips_info, PluginMM.yalong.model.GetYalong(_selected_dragon_id));
            return;
        }

        // A filled slot removes its attached entry; the redraw then shifts the remaining items
        // down into the lower slots.
        _sel_eat_equips_info.Remove(mygui_ext.GetData(item) as PetEatEquipItemData);

        UpdateEatEquipItemBar();
    }
}
