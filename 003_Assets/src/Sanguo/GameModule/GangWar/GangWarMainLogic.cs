/*
 * Runs a gang war stage-selection screen. OnShow requests boss data and subscribes UpdateUI to
 * counter, war-info and boss events, and OnHide removes those subscriptions. UpdateUI picks a
 * default stage if none is selected, toggles a looping effect on the boss button, refreshes two
 * timers, redraws the 16 stage slots, fills the reward list and scrolls to the selected slot.
 * OnClick handles stage selection, help, sweep, the join flow and two panel openers.
 * _selected_index and _selected_war_id are shared state that must always refer to the same
 * DB.GangWarList entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class GangWarMainLogic : UILogic
{
    /// <summary>
    /// Always the id of DB.GangWarList[_selected_index]; every path that sets one sets the other.
    /// </summary>
    int _selected_war_id;
    /// <summary>
    /// -1 means nothing is selected, so UpdateUI picks a default; OnHide resets it so each
    /// reopening starts from the current war.
    /// </summary>
    int _selected_index = -1;
    GangWarModel _model;
    /// <summary>
    /// Holds slots item1..item16 in order, so slot i is _item_list[i-1] and stands for
    /// DB.GangWarList[i-1].
    /// </summary>
    List<GameObject> _item_list = new List<GameObject>();
    ScrollRect _scroll;
    UnityEngine.UI.List _reward_list;
    /// <summary>
    /// Kept so the effect is started only once while a boss is present and can be stopped when it
    /// goes away.
    /// </summary>
    SimpleEffect _boss_effect;
    protected override void OnInit()
    {
        _model = PluginMM.gang_war.model;
        _scroll = FindChild<ScrollRect>("panel_right/Viewport", false, true);
        _reward_list = FindChild<UnityEngine.UI.List>("panel_bottom/panel_left/panel_reward/List", false, true);
        _item_list.Clear();
        GameObject waritem = FindChild("panel_right/Viewport/warItem", false, true);
        // The count of 16 must match the loop in UpdateSelectionWar, which indexes this list up to
        // position 15.
        for (int i = 1; i <= 16; i++)
        {
            _item_list.Add(mygui_ext.FindChild(waritem, string.Format("panel_right/Viewport/Content/item{0}", i), false, true));
        }
    }

    protected override void OnShow()
    {
        // Cleared on show so that a boss still present when the panel is reopened gets its effect
        // created again.
        _boss_effect = null;
        // These are only requests; their results arrive later through EventBossUpdate, which calls
        // UpdateUI.
        PluginMM.gang_war_boss.model.GetBossInfo();
        PluginMM.gang_war_boss.model.GetBossHpInfo();
        PluginMM.counter.model.CountersChangeEvent += UpdateUI;
        _model.EventWarInfoUpdate += UpdateUI;
        PluginMM.gang_war_boss.model.EventBossUpdate += UpdateUI;
        // If war data has not arrived yet, the first draw happens when EventWarInfoUpdate fires.
        if (_model.WarInfo != null)
        {
            UpdateUI();
        }
    }

    protected override void OnHide()
    {
        _boss_effect = null;
        _selected_index = -1;
        // Mirrors the subscriptions in OnShow; without this, handlers would pile up over show/hide
        // cycles and UpdateUI would keep running on a hidden panel.
        PluginMM.counter.model.CountersChangeEvent -= UpdateUI;
        _model.EventWarInfoUpdate -= UpdateUI;
        PluginMM.gang_war_boss.model.EventBossUpdate -= UpdateUI;
    }

    void UpdateUI()
    {
        // Any of the three events can fire before war info exists, and everything below reads
        // WarInfo.
        if (_model.WarInfo == null)
        {
            return;
        }
        GangWar war = null;
        // Default selection: for example, if all_wars.war_id maps to list position 3, the index
        // becomes 3 and slot item4 is highlighted; once every war is passed, it becomes the last
        // entry (15 for a 16-entry list).
        if (_selected_index < 0)
        {
            if (!_model.IsPassAll())
            {
                _selected_war_id = _model.WarInfo.all_wars.war_id;
                war = DB.GangWarMap[_selected_war_id];
                _selected_index = DB.GangWarList.IndexOf(war);
            }
            else
            {
                _selected_index = DB.GangWarList.Count - 1;
                _selected_war_id = DB.GangWarList[_selected_index].id;
            }
        }
        PackGangWarBoss.B2C_GANGWAR_BOSS_GET_INFO boss = PluginMM.gang_war_boss.model.BossInfo;
        if (boss != null)
        {
            // A boss counts as present when boss_id has a value; the effect then plays for
            // float.MaxValue, so it lasts until StopNow is called.
            UInt32? boss_id = boss.gang_war_boss.boss_id;
            if (boss_id.HasValue)
            {
                if (_boss_effect == null)
                {
                    _boss_effect = PlayEffect(Config.UIEffectPath + "btn_yuanzheng", FindChild("panel_bottom/watch/btn_view", false, true), Vector2.zero, float.MaxValue);
                }
            }
            else if (_boss_effect != null)
            {
                // When the boss id is gone, the effect is stopped and its reference cleared so it
                // can be created again later; a null BossInfo leaves the effect unchanged.
                _boss_effect.StopNow();
                _boss_effect = null;
            }
        }

        // The remaining times of counters 70 and 71 are inserted into localized strings.
        SetText("panel_bottom/time/desc", Lang.GetString("miaosha_desc2", PluginMM.counter.GetRemainTime(70)));
        SetText("panel_bottom/time/descb", Lang.GetString("miaosha_desc1", PluginMM.counter.GetRemainTime(71)));

        UpdateSelectionWar();

        // The war is looked up again because `war` is still null whenever a selection already
        // existed.
        war = DB.GangWarMap[_selected_war_id];
        List<EquipItem> equip_list = new List<EquipItem>();
        // Each rewards_succ entry is an ArrayList holding the equip id at position 0 and the stack
        // count at position 1; both are converted through their string form.
        foreach(object d in war.rewards_succ)
        {
            ArrayList m = (ArrayList)d;
            EquipItem item = new EquipItem();
            item.equip_id = ConvertUtils.ToInt(m[0].ToString());
            item.stack_num = ConvertUtils.ToInt(m[1].ToString());
            equip_list.Add(item);
        }
        _reward_list.UpdateItems(equip_list, OnInitItem);

        _scroll.MoveToTarget(_item_list[_selected_index], true, true);
    }
    void OnInitItem(GameObject item, EquipItem info)
    {
        equip_ext.SetEquipBoxUI(item, info.equip_id, info.stack_num, 0);
    }
        /// <summary>
        /// Redraws every slot. Slots up to the current war are ungrayed; the current war's slot
        /// shows its score and progress bar unless all wars are passed; the selected slot is
        /// highlighted; later slots are grayed with all overlays hidden. Example: with cur_index 2,
        /// slots 1 to 3 are unlocked, slot 3 shows the score, and slots 4 to 16 are gray.
        /// </summary>
        private void UpdateSelectionWar()
    {

        int war_id = _model.WarInfo.all_wars.war_id;
        GameObject item;
        int cur_index;
        if (!_model.IsPassAll())
        {
            GangWar war = DB.GangWarMap[war_id];
            cur_index = DB.GangWarList.IndexOf(war);
        }
        else
        {
            cur_index = DB.GangWarList.Count - 1;
        }
        for (int i = 1; i <= 16; i++)
        {
            bool unlock = i <= cur_index + 1;
            item = _item_list[i - 1];
            if (unlock)
            {
                UnityEngine.ugui_ext.SetGrayAll(item, false, true);
                if (i == cur_index + 1 && !_model.IsPassAll())
                {
                    mygui_ext.SetActive(item, "itembg/itembg0", true, true);
                    mygui_ext.SetText(item, "score", string.Format("{0}/{1}", _model.WarInfo.all_wars.cur_score, _model.WarInfo.all_wars.total_score));
                    // The slider is filled to cur_score/total_score as floats; for example, 30/120
                    // gives 0.25.
                    mygui_ext.FindChild<ClipSlider>(item, "panel_bottom/slider/Image", false, true).SetValues(0, (float)_model.WarInfo.all_wars.cur_score / (float)_model.WarInfo.all_wars.total_score);
                }
                else
                {
                    mygui_ext.SetActive(item, "itembg/itembg0", false, true);
                }
                if (i == _selected_index + 1)
                {
                    mygui_ext.SetActive(item, "itembg5", true, true);
                    mygui_ext.SetActive(item, "itembg_light", true, true);
                }
                else
                {
                    mygui_ext.SetActive(item, "itembg5", false, true);
                    mygui_ext.SetActive(item, "itembg_light", false, true);
                }
            }
            else
            {
                mygui_ext.SetActive(item, "itembg5", false, true);
                mygui_ext.SetActive(item, "itembg_light", false, true);
                mygui_ext.SetActive(item, "itembg/itembg0", false, true);
                UnityEngine.ugui_ext.SetGrayAll(item, true, true);
            }
        }
    }
    protected override void OnClick(string id)
    {
        string[] param;
        GangWar war;
        int index, war_id, cur_index;
        uint time;
        // If WarInfo is null, cur_index stays 0, so the index check below accepts only item1.
        cur_index = 0;
        if (_model.WarInfo != null)
        {
            if (!_model.IsPassAll())
            {
                war_id = _model.WarInfo.all_wars.war_id;
                war = DB.GangWarMap[war_id];
                cur_index = DB.GangWarList.IndexOf(war);
            }
            else
            {
                cur_index = DB.GangWarList.Count - 1;
            }
        }
        if (id != null)
        {
            if (id.StartsWith("item"))
            {
                // The slot number is taken from the clicked object's parent name: "item7" split on
                // "item" gives "" and "7", so index is 7.
                string name = ((Component)_cur_sender).gameObject.transform.parent.gameObject.name;
                param = name.Split(new string[] { "item" }, StringSplitOptions.None);
                index = ConvertUtils.ToInt(param[1]);
                // Uses the same unlock rule as UpdateSelectionWar; item7 is selected as
                // _selected_index 6, and then the screen is redrawn.
                if (index <= cur_index + 1 || _model.IsPassAll())
                {
                    _selected_index = index - 1;
                    _selected_war_id = DB.GangWarList[_selected_index].id;
                    UpdateUI();
                }
                else
                {
                    BaseMM.notice.ShowTip(Lang.GetString("gangwar_war_locked"), false, false);
                }
            }
            else if(id =="help")
            {
                ShowHelp();
            }
            else if (id == "retreat_btn")
            {
                // Requests a sweep of the selected war with a count of 1.
                _model.SaoDang(_selected_war_id, 1);
            }
            else if (id == "btn_join")
            {
                // The join flow continues only when CheckShowTeam returns false.
                if (!PluginMM.team.CheckShowTeam())
                {
                    time = PluginMM.counter.GetRemainTime(71);
                    // When counter 71 has no remaining time, the common buy dialog opens for a
                    // fixed item from the gang war item shop, and return values 1 or 2 show a tip.
                    if (time == 0)
                    {
                        int id_q;
                        id_q = 21010568;
                        ShopEquip info = PluginMM.shop.model.GetShopEquipByid(entity.ShopDefs.SHOP_TYPE_GANGWAR_ITEM, id_q);
                        EquipBase equi = DB.EquipBaseMap[id_q];
                        ChShopBuyCntObj limit = PluginMM.shop.model.GetItemShopinfoByid(entity.ShopDefs.SHOP_TYPE_GANGWAR_ITEM, info.id);
                        int result = ShopUtils.showCommonBuy(info, equi, limit);
                        if (result == 1)
                        {
                            BaseMM.notice.ShowTip(Lang.GetString("error_time_process"), false, false);
                        }
                        else if (result == 2)
                        {
                            BaseMM.notice.ShowTip(Lang.GetString("error_time_process"), false, false);
                        }
                    }
                    else
                    {
                        // If the package holds item 21011074, a yes/no prompt appears; otherwise
                        // the team list opens directly with 15 and the selected war id.
                        int num = PluginMM.packageControl.model.GetEquipNumberByID(21011074);
                        if (num <= 0)
                        {
                            PluginMM.team.ShowTeamList(15, _selected_war_id);
                        }
                        else
                        {
                            // Both lambdas read _selected_war_id when they are invoked, not when
                            // they are created, so a change of selection in between is picked up.
                            CommonMessagePanel.ShowYesNo("", Lang.GetString("gangwar_ms"), () => { PluginMM.gang_war.model.Miaosha(_selected_war_id); },
                             () => { PluginMM.team.ShowTeamList(15, _selected_war_id); }, "");
                        }
                    }
                }
            }
            else if (id == "panel_bottom/watch/btn_view")
            {
                PluginMM.gang_war_boss.ShowBossPanel();
            }
            else if (id == "panel_bottom/watch")
            {
                PluginMM.gang_war.ShowSetTimePanel();
            }
        }
    }

    /// <summary>
    /// Shows the localized help text in the shared help panel.
    /// </summary>
    private void ShowHelp()
    {
        CommonHelpPanel.ShowHelp(Lang.GetString("ganghelp"));
    }
}
