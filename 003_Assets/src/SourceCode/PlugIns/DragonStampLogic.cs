/*
 * Drives a dragon stamp panel. It lists the dragons the player owns and lays the selected dragon's
 * stamps into fixed slots by type and rank. For the selected stamp it shows attributes, unlock
 * conditions, costs and an activate or upgrade button. OnShow subscribes to model events and calls
 * UpdateUI, which rebuilds the dragon list; that leads into UpdateSelectDragon for the slots and
 * then UpdateSelectStamp for the detail panel. The state shared across these passes is the
 * selected dragon id, the selected stamp id and the list of hidden stamps, and each pass repairs a
 * selection that no longer fits the data. Clicks check package items before asking the model to
 * fetch or level up a stamp, and the model's fetch event starts an effect coroutine on the
 * matching slot.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using StringLiteral = DragonStampLogic_StringLiteral;
using entity;
using PackDragonStamp;
using mygui2;

public partial class DragonStampLogic : mygui2.UILogic
{
    /// <summary>
    /// Set in OnInit from PluginMM.dragon_stamp. Its DragonStampDict maps an owned stamp id to a
    /// value used as the key into DB.DragonStampLvupMap, so the absence of a key means the stamp is
    /// not owned.
    /// </summary>
    private DragonStampModel _model;
    /// <summary>
    /// Both the toggle group and the item list are looked up at the same DragonList child: the list
    /// creates the dragon items and the toggle group highlights one of them by id.
    /// </summary>
    private ToggleGroup _toggle;
    private UnityEngine.UI.List _item_list;
    /// <summary>
    /// Starts at 0. UpdateDragonList replaces it with the first owned dragon whenever the stored id
    /// is not among the owned dragons.
    /// </summary>
    private int _last_select_dragon_id;
    /// <summary>
    /// A value of 0 means no stamp is chosen, and UpdateSelectDragon then adopts the first stamp of
    /// the selected dragon in DB.DragonStampList order.
    /// </summary>
    private int _last_select_stamp_id;
    /// <summary>
    /// Created in OnInit and destroyed and nulled in OnTerm.
    /// </summary>
    private GuiSceneRoom _room;
    private bool _is_preview = false;
    /// <summary>
    /// Ids of stamps that the last UpdateSelectDragon pass drew as placeholders; OnClick ignores
    /// slots whose stamp is in here. The list is cleared at the start of each pass.
    /// </summary>
    private List<int> _cannot_show_stamp = new List<int>();

    /// <summary>
    /// _model must be assigned here before OnShow calls UpdateUI, because every update pass reads
    /// it.
    /// </summary>
    protected override void OnInit()
    {
        _toggle = FindChild<ToggleGroup>(StringLiteral.DragonList);
        _item_list = FindChild<UnityEngine.UI.List>(StringLiteral.DragonList);
        _model = PluginMM.dragon_stamp.model;
        _room = CustomRoom.CreateRoom<GuiSceneRoom>("dragon_stamp");
        _room.SetImage(FindChild<RawImage>("ScenePnl/RawImage"));
        _room.LoadScene(StringLiteral.stamp_effectModelId);
    }

    protected override void OnTerm()
    {
        // The field is set to null after Destroy, so a repeated OnTerm leaves through this early
        // return.
        if (!_room)
            return;
        _room.Destroy();
        _room = null;
    }

    protected override void OnShow()
    {
        // These subscriptions are removed in OnHide, so events only redraw the panel while it is
        // shown.
        PluginMM.dragon_stamp.model.EventDragonFetch += ShowGetEffect;
        PluginMM.dragon_stamp.model.EventDragonUpdate += UpdateUI;

        // The flag is cleared before the first draw, so each showing opens with the scene panel
        // and not the preview panel.
        _is_preview = false;
        UpdateUI();
    }

    protected override void OnHide()
    {
        PluginMM.dragon_stamp.model.EventDragonUpdate -= UpdateUI;
        PluginMM.dragon_stamp.model.EventDragonFetch -= ShowGetEffect;
    }

    private void HandleEventDragonFetch(int t1)
    {
        PluginMM.dragon_stamp.model.EventDragonFetch -= ShowGetEffect;
    }

    public void UpdateUI()
    {
        // Nothing is drawn until the model holds DragonInfo; GetActiveString later reads
        // DragonInfo.shenbin_lv during the same pass.
        if (_model.DragonInfo == null)
            return;

        UpdateDragonList();

        if (_is_preview)
        {
            SetActive(StringLiteral.ScenePnl, false);
            SetActive(StringLiteral.PreviewPnl, true);

            UpdatePreview();
        }
        else
        {
            // Stops whatever task runs under the name "dragon_stamp" before the scene panel is
            // made visible again.
            StopTask("dragon_stamp");

            SetActive(StringLiteral.ScenePnl, true);
            SetActive(StringLiteral.PreviewPnl, false);
        }
    }

    private void UpdatePreview()
    {
    }

    /// <summary>
    /// Keeps only the dragons for which GetChDragon returns an entry, preserving DB.DragonBaseList
    /// order. Example: with owned dragons 3 and 5 and a stored selection of 0, the selection
    /// becomes 3. With no owned dragons the list is empty and the selection is left unchanged.
    /// </summary>
    private void UpdateDragonList()
    {
        bool found = false;
        var list = new System.Collections.Generic.List<entity.DragonBase>();
        foreach (DragonBase d in DB.DragonBaseList)
        {
            if (PluginMM.dragon.model.GetChDragon(d.id) == null)
                continue;
            list.Add(d);

            if (d.id == _last_select_dragon_id)
                found = true;
        }

        if (!found && list.Count > 0)
            _last_select_dragon_id = list[0].id;

        // OnInitDragon fills each list item and names it after the dragon id, and OnChange later
        // parses that name back.
        _item_list.UpdateItems(list, OnInitDragon, 0);

        // Runs even when the list is empty, so the stamp slots are always redrawn after the dragon
        // list.
        UpdateSelectDragon();
    }

    private void UpdateSelectDragon()
    {
        // Highlights the dragon item whose toggle id is built from the selected dragon id through
        // StringLiteral.string_content_5.
        _toggle.SelectItemById(string.Format(StringLiteral.string_content_5, _last_select_dragon_id));
        _cannot_show_stamp.Clear();

        // A selected stamp that belongs to another dragon is dropped to 0, so the loop below picks
        // this dragon's first stamp. Example: stamp 101 of dragon 3 is selected and the player
        // switches to dragon 5; the selection resets and the first stamp of dragon 5 takes its
        // place.
        if (_last_select_stamp_id > 0)
        {
            DragonStamp selected = DB.DragonStampMap[_last_select_stamp_id];
            if (selected.dragon_type != _last_select_dragon_id)
                _last_select_stamp_id = 0;
        }

        foreach (DragonStamp item in DB.DragonStampList)
        {
            if (item.dragon_type != _last_select_dragon_id)
                continue;
            GameObject item_go = null;
            GameObject item_sub1 = null;
            GameObject tips3 = null;

            // Ranks below 4 go into one of three panels chosen by stamp_type: 1, 2, or any other
            // value. Inside that panel the slot is named "StampItem" plus the rank. Rank 4 and
            // above share the single CoreStampPnl. Example: type 2, rank 3 resolves to NormalPnl's
            // StampItem3.
            if (item.stamp_rank < 4)
            {
                if (item.stamp_type == 1)//神装
                {
                    item_go = FindChild(StringLiteral.SpecialPnl);
                }
                else if (item.stamp_type == 2) //普通
                {
                    item_go = FindChild(StringLiteral.NormalPnl);
                }
                else //进阶
                {
                    item_go = FindChild(StringLiteral.StrongPnl);
                }

                item_sub1 = item_go.FindChild("StampItem" + item.stamp_rank);

                // Rank 1 has no tips object. Higher ranks append rank minus one to
                // StringLiteral.Tips, so rank 3 uses the child ending in 2.
                if (item.stamp_rank > 1)
                    tips3 = item_go.FindChild(StringLiteral.Tips + (item.stamp_rank - 1));
            }
            else
            {
                item_sub1 = FindChild(StringLiteral.CoreStampPnl);
            }

            // The slot objects are reused for every dragon, so each pass must set SelectedFrame on
            // every slot explicitly. Only the adopted or the matching stamp shows it.
            if (_last_select_stamp_id == 0)
            {
                _last_select_stamp_id = item.id;

                item_sub1.SetActive(StringLiteral.SelectedFrame, true);
            }
            else if (_last_select_stamp_id == item.id)
            {
                _last_select_stamp_id = item.id;

                item_sub1.SetActive(StringLiteral.SelectedFrame, true);
            }
            else
            {
                item_sub1.SetActive(StringLiteral.SelectedFrame, false);
            }


            // The stamp is attached to its slot here. _FetchEffect and the default OnClick branch
            // read it back with GetData to tell which stamp a slot currently holds.
            item_sub1.SetData(item);

            // AttribTips is first hidden for ranks below 4. It comes back only for an owned stamp
            // whose stored DragonStampDict value is in EquipedStamp.
            if(item.stamp_rank < 4)
                item_sub1.SetActive(StringLiteral.AttribTips, false);

            // Each stamp falls into one of three states: owned (key present), activatable
            // (CanActiveStamp) or neither. Owned stamps show their picture ungrayed, and
            // activatable ones show it grayed.
            if (_model.DragonStampDict.ContainsKey(item.id))
            {
                item_sub1.SetActive(StringLiteral.LockImage, false);
                item_sub1.SetSprite(string.Format(StringLiteral.TuFu, item.pic_id.ToString(StringLiteral.string_content_0)));
                item_sub1.GetComponent<Image>().SetGray(false);

                if (item.stamp_rank < 4)
                {
                    if (tips3 != null)
                        tips3.SetGrayAll(false);

                    int level = _model.DragonStampDict[item.id];

                    if (_model.EquipedStamp.Contains(level))
                    {
                        item_sub1.SetActive(StringLiteral.AttribTips, true);
                    }
                }
                else
                {
                    // Rank 4 stamps have no tips object, so the three Root_Image children are
                    // grayed or ungrayed in its place.
                    FindChild(StringLiteral.Root_Image).SetGrayAll(false);
                    FindChild(StringLiteral.Root_Image_1).SetGrayAll(false);
                    FindChild(StringLiteral.Root_Image_2).SetGrayAll(false);
                }
            }
            else if (_model.control.CanActiveStamp(item.id))
            {
                item_sub1.SetSprite(string.Format(StringLiteral.TuFu, item.pic_id.ToString(StringLiteral.string_content_0)));
                item_sub1.GetComponent<Image>().SetGray(true);

                if (item.stamp_rank < 4)
                {
                    if (tips3 != null)
                        tips3.SetGrayAll(false);
                }
                else
                {
                    FindChild(StringLiteral.Root_Image).SetGrayAll(false);
                    FindChild(StringLiteral.Root_Image_1).SetGrayAll(false);
                    FindChild(StringLiteral.Root_Image_2).SetGrayAll(false);
                }

                bool can_activate = true;
                // get_cost maps an item id to a required count. The entry with id 21011501 is
                // compared with the role's silver and every other entry with the package count.
                // Any shortfall clears the flag, and the loop still visits every entry. Example: a
                // cost of 5 of an item with 3 in the package clears it.
                foreach (DictionaryEntry c in item.get_cost)
                {
                    int equip_id = ConvertUtils.ToInt(c.Key.ToString());
                    int need_num = ConvertUtils.ToInt(c.Value.ToString());
                    if (equip_id == 21011501)
                    {
                        if (PluginMM.role.model.role.silver < need_num)
                            can_activate = false;
                    }
                    else//道具
                    {
                        if (PluginMM.packageControl.model.GetEquipNumberByID(equip_id) < need_num)
                            can_activate = false;
                    }
                }
                // LockImage is shown exactly when every cost entry is covered.
                item_sub1.SetActive(StringLiteral.LockImage, can_activate);
            }
            else
            {
                // Stamps that are neither owned nor activatable start with LockImage hidden and
                // the image ungrayed, then get a grayed picture or a placeholder below.
                item_sub1.SetActive(StringLiteral.LockImage, false);
                item_sub1.GetComponent<Image>().SetGray(false);

                if (item.stamp_rank < 4)
                {
                    if (_model.control.CanShowStamp(item.id))
                    {
                        item_sub1.SetSprite(string.Format(StringLiteral.TuFu, item.pic_id.ToString(StringLiteral.string_content_0)));
                        item_sub1.GetComponent<Image>().SetGray(true);
                    }
                    else
                    {
                        // When CanShowStamp is false the stamp is recorded so OnClick ignores its
                        // slot. It gets a placeholder sprite chosen by rank 1, 2 or any other rank
                        // below 4.
                        _cannot_show_stamp.Add(item.id);

                        if (item.stamp_rank == 1)
                        {
                            item_sub1.SetSprite(string.Format(StringLiteral.string_content_1));
                        }
                        else if (item.stamp_rank == 2)
                        {
                            item_sub1.SetSprite(string.Format(StringLiteral.string_content_2));
                        }
                        else
                        {
                            item_sub1.SetSprite(string.Format(StringLiteral.string_content_3));
                        }
                    }
                }
                else
                {
                    // The rank 4 placeholder is not added to _cannot_show_stamp, so the core slot
                    // stays clickable.
                    item_sub1.SetSprite(string.Format(StringLiteral.string_content_4));
                }
              
                if (item.stamp_rank < 4)
                {
                    if (tips3 != null)
                        tips3.SetGrayAll(true);
                }
                else
                {
                    FindChild(StringLiteral.Root_Image).SetGrayAll(true);
                    FindChild(StringLiteral.Root_Image_1).SetGrayAll(true);
                    FindChild(StringLiteral.Root_Image_2).SetGrayAll(true);
                }
            }
        }  
        // Runs after the loop, by which point _last_select_stamp_id points at a stamp of the
        // current dragon whenever the dragon has any stamp.
        UpdateSelectStamp();
    }

    /// <summary>
    /// Fills the detail panel for the selected stamp in one of three cases: not owned (activation
    /// view), owned with a next level (upgrade view showing current and next values), or owned at
    /// the last level (Lv marker shown, no cost, button hidden). Attribute text and the buff tips
    /// are collected in strings and joined at the end.
    /// </summary>
    private void UpdateSelectStamp()
    {
        GameObject selectStampPnl = FindChild(StringLiteral.selectStampPnl);
        DragonStamp stamp = DB.DragonStampMap[_last_select_stamp_id];
        Button active_btn = FindChild<Button>(StringLiteral.ActiveBtn);
        List<string> strings = new List<string>();

        string ly_name = BuilderConfig.ly_name;
        // The "&lt;" replacement below applies only to buffs with effect_id 345, and only when
        // ly_name equals one of these three literals.
        bool replace_tips = ly_name == StringLiteral.LyName1 || ly_name == StringLiteral.LyName2 || ly_name == StringLiteral.LyName3;
        string tips;

        if (!_model.DragonStampDict.ContainsKey(_last_select_stamp_id))
        {
            active_btn.gameObject.SetActive(true);
            selectStampPnl.SetActive(StringLiteral.Lv, false);
            selectStampPnl.SetText(StringLiteral.Title, stamp.title);

            // The button is always visible in this case, but it is disabled and grayed when
            // CanActiveStamp refuses.
            if (_model.control.CanActiveStamp(stamp.id))
            {
                active_btn.interactable = true;
                active_btn.gameObject.SetGrayAll(false);
            }
            else
            {
                active_btn.interactable = false;
                active_btn.gameObject.SetGrayAll(true);
            }

            DragonStampLvup first_level = null;
            // Linear search for this stamp's level 1 row, which supplies the attributes and buff
            // previewed before activation.
            foreach (DragonStampLvup stamp_lvup in DB.DragonStampLvupList)
            {
                if (stamp_lvup.stamp_id == _last_select_stamp_id && stamp_lvup.level == 1)
                {
                    first_level = stamp_lvup;
                    break;
                }
            }

            BufferBase buffer = GetEffectBuffer(first_level);
            // No next-level table is passed, and show_zero true makes GetEffectString wrap each
            // value with StringLiteral.string_content_13.
            strings.Add(GetEffectString(first_level.add_foreverattr, null, true));

            if (buffer.effect_id == 345 && replace_tips)
                buffer.tips = buffer.tips.Replace("&lt;", "<");

            // The StringLiteral.intro placeholder inside the buff tips is replaced by the
            // formatted intro text.
            tips = buffer.tips.Replace(StringLiteral.intro, string.Format(StringLiteral.string_content_13, buffer.intro));

            //解锁条件 未解锁
            selectStampPnl.SetActive(StringLiteral.CondPnl, true);
            selectStampPnl.SetText(StringLiteral.CondTxt, GetActiveString(stamp));

            //列出所有需要的物品
            var list = new List<EquipItem>();
            foreach (DictionaryEntry entry in stamp.get_cost)
            {
                EquipItem equipItem = new EquipItem();
                equipItem.equip_id = ConvertUtils.ToInt(entry.Key.ToString());
                equipItem.stack_num = ConvertUtils.ToInt(entry.Value.ToString());
                list.Add(equipItem);
            }

            selectStampPnl.SetActive(StringLiteral.NeedItemsPnl, true);
            // Sorts cost items by ascending equip_id so the display order does not depend on
            // Hashtable enumeration order.
            list.Sort((x, y) => x.equip_id - y.equip_id);
            selectStampPnl.FindChild<UnityEngine.UI.List>(StringLiteral.NeedItems).UpdateItems(list, OnInitEquip, 0);

            selectStampPnl.SetText(StringLiteral.BtnText, Lang.GetString(StringLiteral.string_content_12));
        }
        else
        {
            active_btn.interactable = true;
            active_btn.gameObject.SetGrayAll(false);

            // The DragonStampDict value is the key of the current level's row in
            // DragonStampLvupMap.
            DragonStampLvup current_level = DB.DragonStampLvupMap[_model.DragonStampDict[_last_select_stamp_id]];
            selectStampPnl.SetText(StringLiteral.Title, string.Format(StringLiteral.TitleLevel, stamp.title, current_level.level));

            //升级
            DragonStampLvup next_level = null;
            // The next level is the row with the same stamp_id and level + 1; if no such row
            // exists the stamp is at its last level. Example: at level 3 the search looks for
            // level 4.
            foreach (DragonStampLvup stamp_lvup in DB.DragonStampLvupList)
            {
                if (stamp_lvup.stamp_id == current_level.stamp_id &&
                    stamp_lvup.level == current_level.level + 1)
                {
                    next_level = stamp_lvup;
                    break;
                }
            }

            if (next_level != null)
            {
                selectStampPnl.SetActive(StringLiteral.Lv, false);

                BufferBase currentBuffer = GetEffectBuffer(current_level);
                BufferBase nextBuffer = GetEffectBuffer(next_level);

                // With a next-level table, every attribute that also exists at the next level is
                // shown as current and next values joined by StringLiteral.Arrow in green.
                strings.Add(GetEffectString(current_level.add_foreverattr, next_level.add_foreverattr, true));

                if (currentBuffer.effect_id == 345 && replace_tips)
                    currentBuffer.tips = currentBuffer.tips.Replace("&lt;", "<");

                tips = currentBuffer.tips.Replace(StringLiteral.intro, string.Format(StringLiteral.string_content_18, currentBuffer.intro, nextBuffer.intro));

                selectStampPnl.SetActive(StringLiteral.CondPnl, false);

                List<EquipItem> level_up_cost = new List<EquipItem>();
                // The upgrade cost is read from the current level's row, not from the next one.
                foreach (DictionaryEntry entry in current_level.cost)
                {
                    EquipItem packItem = new EquipItem();

                    int id = ConvertUtils.ToInt(entry.Key.ToString());
                    int num = ConvertUtils.ToInt(entry.Value.ToString());

                    packItem.equip_id = id;
                    packItem.stack_num = num;

                    level_up_cost.Add(packItem);
                }

                selectStampPnl.SetActive(StringLiteral.NeedItemsPnl, true);
                level_up_cost.Sort((x, y) => x.equip_id - y.equip_id);
                selectStampPnl.FindChild<UnityEngine.UI.List>(StringLiteral.NeedItems).UpdateItems(level_up_cost, OnInitEquip, 0);

                active_btn.gameObject.SetActive(true);
                selectStampPnl.SetText(StringLiteral.BtnText, Lang.GetString(StringLiteral.string_content_15));
            }
            else
            {
                selectStampPnl.SetActive(StringLiteral.Lv, true);
                selectStampPnl.SetActive(StringLiteral.CondPnl, false);

                BufferBase buffer = GetEffectBuffer(current_level);
                strings.Add(GetEffectString(current_level.add_foreverattr, null, false));

                if (buffer.effect_id == 345 && replace_tips)
                    buffer.tips = buffer.tips.Replace("&lt;", "<");

                tips = buffer.tips.Replace(StringLiteral.intro, string.Format(StringLiteral.string_content_25, buffer.intro));

                // At the last level there is nothing to pay or press, so the cost list and the
                // button are hidden.
                selectStampPnl.SetActive(StringLiteral.NeedItemsPnl, false);
                active_btn.gameObject.SetActive(false);
            }
        }

        // Stamps below rank 4 get one extra separator after the tips before the join.
        if (stamp.stamp_rank != 4)
            tips += StringLiteral.string_content_11;

        strings.Add(tips);

        selectStampPnl.SetText(StringLiteral.Text_attrib, string.Join(StringLiteral.string_content_11, strings.ToArray()));
    }

    private void OnInitEquip(GameObject item, EquipItem info)
    {
        item.SetEquipBoxUI(info.equip_id, info.stack_num,0,2);
    }

    /// <summary>
    /// Turns an attribute Hashtable into display lines. A null table returns an empty string;
    /// otherwise the result always ends with a separator. Percentage types are multiplied by 100
    /// and rounded to three decimals: 0.12345 becomes 12345 after scaling by 100000, which divided
    /// by 1000 gives 12.345, followed by StringLiteral.string_content_22. If next_level has the
    /// same key, the line shows current and next values in green. Otherwise show_zero picks the
    /// string_content_13 wrapper when true and the string_content_25 wrapper when false.
    /// </summary>
    private string GetEffectString(Hashtable now, Hashtable next_level, bool show_zero = true)
    {
        if (now == null)
            return "";

        List<string> strings = new List<string>();

        string key = null;
        string per_value;
        double value = 0;
        string text = null;
        string buffer_name;

        foreach (DictionaryEntry kv in now)
        {
            key = kv.Key.ToString();

            per_value = kv.Value.ToString();

            if (EquipUtils.IsPercEffectType(key))
            {
                // Percentage keys are converted to their effect type, and that converted type is
                // used to look up the localized name.
                buffer_name = EquipUtils.PercEffectTypeToEffectType(key);
                value = System.Math.Round(System.Convert.ToDouble(per_value) * 100d * 1000d) / 1000d;
                text = value + StringLiteral.string_content_22;

                if (next_level != null && next_level.ContainsKey(key))
                {
                    double next_value = System.Math.Round(System.Convert.ToDouble(next_level[key].ToString()) * 100d * 1000d) / 1000d;
                    text = string.Format(StringLiteral.Arrow, text, next_value + StringLiteral.string_content_22);
                    text = EquipUtils.GetColorString(text, StringLiteral.color_green);
                }
                else if (show_zero)
                {
                    text = string.Format(StringLiteral.string_content_13, text);
                }
                else
                {
                    text = string.Format(StringLiteral.string_content_25, text);
                }
            }
            else
            {
                // Non-percentage keys that begin with StringLiteral.string_content_21 are skipped
                // entirely.
                if (key.IndexOf(StringLiteral.string_content_21) == 0)
                    continue;

                buffer_name = key;
                text = per_value;

                if (next_level != null && next_level.ContainsKey(key))
                {
                    text = string.Format(StringLiteral.Arrow, text, next_level[key].ToString());
                    text = EquipUtils.GetColorString(text, StringLiteral.color_green);
                }
                else if (show_zero)
                {
                    text = string.Format(StringLiteral.string_content_13, text);
                }
                else
                {
                    text = string.Format(StringLiteral.string_content_25, text);
                }
            }

            // The localized attribute name comes from StringLiteral.AttribPrefix followed by the
            // buff name.
            string name = Lang.GetString(StringLiteral.AttribPrefix + buffer_name);

            strings.Add(string.Format(StringLiteral.string_content_24, name, text));
        }

        string ret = string.Join(StringLiteral.string_content_11, strings.ToArray());
        ret += StringLiteral.string_content_11;
        return ret;
    }

    /// <summary>
    /// Builds the unlock condition text. Each activate_cond entry maps a condition type to a target
    /// value. The current value comes from the dragon's level (0 if not owned),
    /// DragonInfo.shenbin_lv, reach_jewel_lev, or the previous-rank stamp's level. A line is green
    /// when the current value reaches the target and red otherwise. A stamp with no conditions gets
    /// a single text built with the dragon's nick.
    /// </summary>
    private string GetActiveString(DragonStamp stamp)
    {
        string str = null;

        bool isLevelShow = false;

        if (stamp.activate_cond != null && stamp.activate_cond.Count != 0)
        {
            foreach (DictionaryEntry entry in stamp.activate_cond)
            {
                int active_type = ConvertUtils.ToInt(entry.Key.ToString());
                int target_level = ConvertUtils.ToInt(entry.Value.ToString());

                string temp_str = null;

                // Reset for each entry, so a condition that finds no owned stamp reports 0.
                int level = 0;

                switch (active_type)
                {
                    case (int)DragonActiveType.e_stamp_type_dragon:
                        {
                            ChDragon ch_dragon = PluginMM.dragon.model.GetChDragon(stamp.dragon_type);

                            if (ch_dragon != null)
                                level = ch_dragon.level;

                            temp_str = Lang.GetString("__TXT_STAMP_LEVEL_ACTIVATE4", level, target_level);
                            break;
                        }
                    case (int)DragonActiveType.e_stamp_type_shenbin:
                        {
                            level = PluginMM.dragon_stamp.model.DragonInfo.shenbin_lv;
                            temp_str = Lang.GetString("__TXT_STAMP_LEVEL_ACTIVATE5", level, target_level);
                            break;
                        }
                    case (int)DragonActiveType.ede_star:
                        {
                            level = PluginMM.equipBarControl.model.ChItemStrongInfo.reach_jewel_lev;
                            temp_str = Lang.GetString("__TXT_STAMP_LEVEL_ACTIVATE7", level, target_level);
                            break;
                        }
                    case (int)DragonActiveType.de_stamp:
                        {
                            // For rank 4, every rank 3 stamp of the same dragon, of any type, gets
                            // its own colored line. isLevelShow then skips the generic coloring
                            // below.
                            if(stamp.stamp_rank == 4)
                            {
                                string str2 = "";
                                foreach (DragonStamp s in DB.DragonStampList)
                                {
                                    if (s.dragon_type != stamp.dragon_type)
                                        continue;
                                    if (s.stamp_rank != stamp.stamp_rank - 1)
                                        continue;

                                    int stamp_level = 0;
                                    if (PluginMM.dragon_stamp.model.DragonStampDict.ContainsKey(s.id))
                                    {
                                        int id = PluginMM.dragon_stamp.model.DragonStampDict[s.id];
                                        stamp_level = DB.DragonStampLvupMap[id].level;
                                    }

                                    string str3 = Lang.GetString("__TXT_STAMP_LEVEL_ACTIVATE6", s.title, stamp_level, target_level);
                                    if (stamp_level < target_level)
                                    {
                                        str2 += EquipUtils.GetColorString(str3, StringLiteral.color_red);
                                    }
                                    else
                                    {
                                        str2 += EquipUtils.GetColorString(str3, StringLiteral.color_green);
                                    }
                                    str2 += StringLiteral.string_content_11;
                                }

                                isLevelShow = true;
                                // str may still be null at this point; C# string concatenation
                                // treats null as empty, so the result starts with str2.
                                str = str + str2 + StringLiteral.string_content_11;
                            }
                            else
                            {
                                // For lower ranks only the first stamp of the same dragon and type
                                // at rank minus one is reported. Example: a type 1 rank 3 stamp
                                // checks the type 1 rank 2 stamp of its dragon.
                                foreach (DragonStamp s in DB.DragonStampList)
                                {
                                    if (s.dragon_type != stamp.dragon_type)
                                        continue;
                                    if (s.stamp_type != stamp.stamp_type)
                                        continue;
                                    if (s.stamp_rank != stamp.stamp_rank -1)
                                        continue;

                                    if (PluginMM.dragon_stamp.model.DragonStampDict.ContainsKey(s.id))
                                    {
                                        int id = PluginMM.dragon_stamp.model.DragonStampDict[s.id];
                                        level = DB.DragonStampLvupMap[id].level;
                                    }

                                    temp_str = Lang.GetString("__TXT_STAMP_LEVEL_ACTIVATE6", s.title, level, target_level);
                                    break;
                                }
                            }
                            break;
                        }
                 }
                if (!isLevelShow)
                {
                    if(level >= target_level)
                    {
                        str += EquipUtils.GetColorString(temp_str, StringLiteral.color_green);
                    }
                    else
                    {
                        str += EquipUtils.GetColorString(temp_str, StringLiteral.color_red);
                    }
                }

                str += StringLiteral.string_content_11;
            }
        }
        else
        {
            str = Lang.GetString(StringLiteral.string_content_27, DB.DragonBaseMap[stamp.dragon_type].nick);
        }

        // Characters are removed from the end while the text ends with
        // StringLiteral.string_content_11, so the text does not end on a blank line.
        while (str.EndsWith(StringLiteral.string_content_11))
            str = str.Remove(str.Length - 1);

        return str;
    }

    /// <summary>
    /// Handles the model's fetch event. An id missing from DB.DragonStampMap is logged and ignored;
    /// otherwise the effect coroutine is started under the StringLiteral.FetchEffectTask name.
    /// </summary>
    private void ShowGetEffect(int stamp_id)
    {
        if (!DB.DragonStampMap.HasKey(stamp_id))
        {
            Log.LogError(StringLiteral.string_content_28, stamp_id);
            return;
        }

        StartTask(StringLiteral.FetchEffectTask, _FetchEffect(stamp_id));
    }

    /// <summary>
    /// Finds the slot for the fetched stamp the same way UpdateSelectDragon does, with a different
    /// sound id for rank 4.
    /// </summary>
    private System.Collections.IEnumerator _FetchEffect(int stamp_id)
    {
        int sound_id = 34072570;

        DragonStamp stamp = DB.DragonStampMap[stamp_id];

        //是否神器
        GameObject go_stamp_pnl = null;

        if (stamp.stamp_rank != 4)
        {
            GameObject panel = null;

            if (stamp.stamp_type == 1)
                panel = FindChild(StringLiteral.SpecialPnl);
            else if (stamp.stamp_type == 2)
                panel = FindChild(StringLiteral.NormalPnl);
            else
                panel = FindChild(StringLiteral.StrongPnl);

            go_stamp_pnl = panel.FindChild("StampItem" + stamp.stamp_rank);
        }
        else
        {
            sound_id = 34072580;
            go_stamp_pnl = FindChild(StringLiteral.CoreStampPnl);
        }

        if (go_stamp_pnl == null)
            yield break;

        DragonStamp data = go_stamp_pnl.GetData() as DragonStamp;

        // If the player has switched to another dragon, the slot now holds a different stamp. In
        // that case no effect plays on it.
        if (data.id != stamp.id)
            yield break;

        PlayEffect(sound_id.ToString(), go_stamp_pnl, Vector2.zero, 2.5f, -5);

        // Yields 1200 to the task runner between the slot effect and the main UI effect.
        yield return 1200;

        if (stamp.stamp_rank != 4)
            PluginMM.mainui.PlayEffect(StringLiteral.stamp_effectId, 0f);
        else
            PluginMM.mainui.PlayEffect(StringLiteral.stamp_effectId_1, 0f);
    }

    #region 辅助功能

    /// <summary>
    /// Picks the buff id from buffer_ids at the index prof - 1, so profession 2 reads index 1. Any
    /// exception raised here, such as a null row, an index out of range or an id missing from the
    /// map, is logged, and buff 40000034 is returned instead.
    /// </summary>
    public static BufferBase GetEffectBuffer(DragonStampLvup stamp)
    {
        try
        {
            int buffer_id = ConvertUtils.ToInt( stamp.buffer_ids[PluginMM.role.model.role.prof-1].ToString());
            return DB.BufferBaseMap[buffer_id];
        }
        catch(System.Exception e)
        {
            Log.LogError(e.Message);
            return DB.BufferBaseMap[40000034];
        }
    }

    private void OnInitDragon(GameObject item, entity.DragonBase dragon_base)
    {
        // The item name is StringLiteral.stamp followed by the dragon id. OnChange parses it back
        // with StringUtils2.SplitInt, so both must stay in step.
        item.name = StringLiteral.stamp + dragon_base.id;
        item.SetData(dragon_base);
        ChDragon ch_dragon = PluginMM.dragon.model.GetChDragon(dragon_base.id);

        if (ch_dragon != null)
        {
            item.FindChild(StringLiteral.Text).SetText(StringLiteral.Lv_0 + ch_dragon.level);

            // Owned dragons use the icon of their current star entry from DragonUpStarDict, keyed
            // by effect_type then star. Unowned ones use the base res_id.
            DragonUpStarBase up_star = DB.DragonUpStarDict[dragon_base.effect_type][ch_dragon.star];

            item.FindChild(StringLiteral.DragonIcon).SetRawImage(string.Format(StringLiteral.Dragon, up_star.res_id));
        }
        else
        {
            item.FindChild(StringLiteral.Text).SetText("");
            item.FindChild(StringLiteral.DragonIcon).SetRawImage(string.Format(StringLiteral.Dragon, dragon_base.res_id));
        }

        GameObject go = item.FindChild(StringLiteral.Star);

        // The star badge is hidden for an unowned dragon or a star count of 0 or less.
        if (ch_dragon == null || ch_dragon.star <= 0)
        {
            go.SetActive(false);
        }
        else
        {
            go.SetActive(true);
            go.FindChild(StringLiteral.Text_1).SetText(ch_dragon.star.ToString());
        }

        if (PluginMM.dragon.model.GetChDragon(dragon_base.id) != null)
            item.SetGrayAll(false);
        else
            item.SetGrayAll(true);

        // The alert marker reuses the LockImage child and is shown when CheckDragonRedDot finds an
        // affordable stamp.
        bool show_alert = CheckDragonRedDot(dragon_base.id);
        item.SetActive(StringLiteral.LockImage, show_alert);
    }

    /// <summary>
    /// Returns true as soon as one stamp of this dragon is not owned, passes every activate_cond
    /// through IsConditonOk, and has every cost covered. A null activate_cond counts as met. Costs
    /// use the same silver and package rule as UpdateSelectDragon.
    /// </summary>
    private bool CheckDragonRedDot(int dragon_id)
    {
        foreach (var v in DB.DragonStampList)
        {
            if (v.dragon_type != dragon_id)
                continue;

            //是否已经激活
            int id = v.id;

            if (PluginMM.dragon_stamp.model.DragonStampDict.ContainsKey(id))
                continue;

            //条件是否满足
            bool check_cond = true;
            if (v.activate_cond != null)
            foreach (DictionaryEntry entry in v.activate_cond)
            {
                int active_type = ConvertUtils.ToInt(entry.Key.ToString());
                int target_id = ConvertUtils.ToInt(entry.Value.ToString());

                check_cond = PluginMM.dragon_stamp.IsConditonOk(active_type, target_id , v);

                if (!check_cond)
                    break;
            }

            if (!check_cond)
                continue;

            foreach (DictionaryEntry entry in v.get_cost)
            {
                int id2 = ConvertUtils.ToInt(entry.Key.ToString());
                int num = ConvertUtils.ToInt(entry.Value.ToString());
                if (id2 == 21011501)
                {
                    if (PluginMM.role.model.role.silver < num)
                        check_cond = false;
                }
                else
                {
                    if (PluginMM.packageControl.model.GetEquipNumberByID(id2) < num)
                        check_cond = false;
                }
            }

            if (check_cond)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Only the StampToggleGroup change matters. The selected toggle's name, built in OnInitDragon
    /// as StringLiteral.stamp plus the id, yields the new dragon id before the whole UI is rebuilt.
    /// </summary>
    protected override void OnChange(string id)
    {
        Toggle toggle;

        if (id != StringLiteral.StampToggleGroup)
            return;
        else
        {
            toggle = _item_list.gameObject.GetComponent<ToggleGroup>().GetSelectedItem();
        }

        _last_select_dragon_id = StringUtils2.SplitInt(toggle.gameObject.name, StringLiteral.stamp);

        UpdateUI();
        return;
    }

    protected override void OnClick(string id)
    {
        int temp_num;

        switch (id)
        {
            case StringLiteral.ActiveBtn:
                {
                    // Does nothing when no stamp is selected.
                    if (_last_select_stamp_id <= 0)
                        return;

                    PackageModel package = PluginMM.packageControl.model;
                    int id2;

                    // An owned stamp is upgraded using its current level's cost; otherwise it is
                    // fetched using get_cost. In both cases the 21011501 entry is skipped and only
                    // package items are checked here.
                    if (_model.DragonStampDict.ContainsKey(_last_select_stamp_id))
                    {
                        DragonStampLvup cur_stamp_lv = DB.DragonStampLvupMap[_model.DragonStampDict[_last_select_stamp_id]];

                        //判断升级前置条件
                        foreach (DictionaryEntry entry in cur_stamp_lv.cost)
                        {
                            id2 = ConvertUtils.ToInt(entry.Key.ToString());
                            temp_num = ConvertUtils.ToInt(entry.Value.ToString());

                            if (id2 == 21011501)
                                continue;

                            // The first item found short opens the item source panel for that item
                            // and aborts the request. Which item that is depends on Hashtable
                            // enumeration order.
                            if (package.GetEquipNumberByID(id2) < temp_num)
                            {
                                //显示不足给到的建议
                                PluginMM.packageControl.ShowItemGet(id2);
                                return;
                            }
                        }

                        _model.LevelupStamp(_last_select_stamp_id);
                    }
                    else
                    {
                        DragonStamp stamp = DB.DragonStampMap[_last_select_stamp_id];

                        foreach (DictionaryEntry entry in stamp.get_cost)
                        {
                            id2 = ConvertUtils.ToInt(entry.Key.ToString());
                            temp_num = ConvertUtils.ToInt(entry.Value.ToString());

                            if (id2 == 21011501)
                                continue;

                            if (package.GetEquipNumberByID(id2) < temp_num)
                            {
                                PluginMM.packageControl.ShowItemGet(id2);
                                return;
                            }
                        }

                        _model.FetchDragonStamp(_last_select_stamp_id);
                    }
                    break;
                }
            case StringLiteral.TotalAttribBtn:
                {
                    PluginMM.dragon_stamp.ShowTotalAttribAdd();
                    break;
                }
            case Lib.Name.TopBarHelpBtn:
                {
                    CommonHelpPanel.ShowHelp(Lang.GetString(StringLiteral.string_content_30, StringLiteral.string_content_31), TextAnchor.UpperLeft);

                    break;
                }
            case StringLiteral.RoleEquipBtn:
                {
                    DragonEquipPanel panel = new DragonEquipPanel();
                    panel.Show();
                    break;
                }
            default:
                {
                    // Other clicks count only when the control is a stamp slot, named "StampItem…"
                    // or the core panel.
                    if (!id.StartsWith("StampItem") && id != StringLiteral.CoreStampPnl)
                        return;

                    // Reads the stamp attached to the clicked slot by SetData in
                    // UpdateSelectDragon; slots that hold no stamp are ignored.
                    DragonStamp stamp = mygui_ext.GetData(_cur_sender) as DragonStamp;
                    if (stamp == null)
                        return;

                    if (_cannot_show_stamp.Contains(stamp.id))
                        return;

                    _last_select_stamp_id = stamp.id;
                    // Changing the stamp redraws only the slots and the detail panel, not the
                    // dragon list.
                    UpdateSelectDragon();
                    break;
                }
        }
    }
    #endregion
}
