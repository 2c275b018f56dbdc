/*
 * Shows the details of one mineral inside a mineral-war city and offers the actions the local
 * player can take on it. OnShow works out the distance-based move cost once, then UpdateUI
 * refreshes right away and again about once per second from OnUpdate. Each refresh looks the
 * mineral up again, writes a description of income, remaining time, occupant, helper and value,
 * and updates the xuanshang buttons. It then picks a button set from who owns the mineral and
 * rebuilds the list only when that set changes. Clicking an action button reads the ButtonInfo
 * stored on it, hides the panel and passes the action type and cost on to ClickMineral.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using entity;
using Random = UnityEngine.Random;
using UnityEngine.UI;
using UI = UnityEngine.UI;
using mineral_war;
using PackMineralWar;

internal partial class MineralWarMineralPanel : mygui2.MyPanel2
{
    /// <summary>
    /// Must be set before the panel is shown: OnShow reads city.city.id, and each refresh finds the
    /// mineral through city.FindMineral.
    /// </summary>
    public mineral_war.CityInfo city;
    /// <summary>
    /// Looked up in the city on every refresh; if the lookup returns null, the panel hides itself.
    /// </summary>
    public int mineral_id;

    /// <summary>
    /// Mineral from the latest refresh, kept so the xuanshang code and the click handlers can use
    /// it between refreshes.
    /// </summary>
    private PackMineralWar.mineral mineral_info;
    private Text _ui_title;
    private Text _ui_desc;
    private GameObject _ui_line;
    private UI.List _ui_btn_list;
    /// <summary>
    /// Distance cost added to the attack and occupy costs; it stays fixed while the panel is open.
    /// </summary>
    private int _move_cost;
    /// <summary>
    /// Bit mask of the button set last built; -1 never matches a mask (1, 2, 4 or 8), so the next
    /// refresh always rebuilds.
    /// </summary>
    private int _hash;
    /// <summary>
    /// Time.time of the next throttled refresh.
    /// </summary>
    private float _time_update;

    protected override void OnInit()
    {
        _ui_title = FindChild<Text>("Text_title", false, true);
        _ui_desc = FindChild<Text>("Text_desc", false, true);
        _ui_line = FindChild("ScrollVew3/Line", false, true);
        _ui_btn_list = FindChild<UI.List>("List_buttons", false, true);
    }
    protected override void OnShow()
    {
        _move_cost = PluginMM.minera_war.CalculateDistance(city.city.id);
        // Forces a button rebuild on every show, even when the set is the same as last time.
        _hash = -1;
        UpdateUI();
    }

    protected override void OnUpdate()
    {
        // Limits refreshes to one per second; the field starts at zero, so the first frame
        // refreshes at once.
        if (Time.time < _time_update) return;
        _time_update = Time.time + 1;
        UpdateUI();
    }
    /// <summary>
    /// 刷新悬赏信息
    /// </summary>
    private void updateXuanshang()
    {
        if (!MineralWarModel.isXuanshangOpen()) return;
        var xuanshang_root_go = FindChild("bg_xuanshang", false, false);
        var spawner_go = mygui_ext.FindChild(xuanshang_root_go, "XuanshangBtn", false, true);
        var spawner_go2 = mygui_ext.FindChild(xuanshang_root_go, "CancelXuanshangBtn", false, true);
        var mineids = PluginMM.minera_war.model.enemy_list;
        if (xuanshang_root_go == null) return;
        // Both buttons are hidden first and turned on again case by case, so a free mineral or one
        // of our own shows the section with no buttons.
        xuanshang_root_go.SetActive(true);
        spawner_go2.SetActive(false);
        spawner_go.SetActive(false);
        // A mineral with no owner, or one held by the local role, counts as ours.
        var _is_mine = mineral_info.owner == null ||
        mineral_info.owner.gcid == (long)PluginMM.role.model.role.gcid;
        if (_is_mine) return;
        var vip_locked = !PluginMM.vip.IsVipFuncOpen(VipFuncType.BonusKill);
        if (vip_locked)
        {
            Log.LogInfo("悬赏功能是否可用：{0}", VipFuncType.BonusKill);
        }
        else
        {
            var my_xuanshang_mineid = PluginMM.minera_war.model.my_xuanshang_mineid;
            // Zero means we have none placed, which is the only case that shows the place button.
            if (my_xuanshang_mineid == 0)
            {
                spawner_go.SetActive(true);
            }
            else
            {
                spawner_go.SetActive(false);
                Log.LogInfo("my_xuanshang_mineid:{0}", my_xuanshang_mineid);
            }
        }
        // The cancel button depends only on whether the owner's id is in enemy_list, not on the
        // VIP check above.
        var operation_locked = mineids == null ||
        mineids.Find(x => x.id == mineral_info.owner.id) == null;
        if (operation_locked)
        {
            Log.LogInfo("悬赏目标：{0}", mineral_info.owner.id);
        }
        else
        {
            spawner_go2.SetActive(true);
        }
    }
    private void UpdateUI()
    {
        // UpdateUI runs from both OnShow and OnUpdate, so it does nothing while the panel is
        // hidden.
        if (!Visible) return;
        var mineral = city.FindMineral(mineral_id);
        mineral_info = mineral;
        var war_info = PluginMM.minera_war.model.war_info;
        if (mineral == null || war_info == null)
        {
            Hide();
            return;
        }
        var cfg = DB.MineralWarMineralMap[mineral.id];
        var enemy = mineral.owner;
        var helper = enemy != null ? enemy.helper : null;
        var gcid = (long)PluginMM.role.model.role.gcid;
        // True when the local role is the occupant; it selects the abandon and helper buttons.
        var last_op = enemy != null && enemy.gcid == gcid;
        updateXuanshang();
        _ui_title.text = Lang.GetString("STR_413186" + cfg.quality);
        var sb = new System.Text.StringBuilder();
        // Base income for the mineral's quality, before the event and gang modifiers are added.
        int reward = war_info.quality_2_income[cfg.quality];
        float reward_modify = 0f;
        int event_id = city.city.event_id.GetValueOrDefault();
        float gang_ratio;
        if (event_id != 0)
        {
            MineralWarEvent ev = DB.MineralWarEventMap[event_id];
            if (ev.effect != null)
            {
                reward_modify = HashtableUtils.GetFloat(ev.effect, "STR_122184");
            }
        }
        gang_ratio = 0f;
        // With no occupant the local gang's key is used, so the shown income is what we would
        // receive.
        string gang_uk = enemy != null ? enemy.gang_uk : war_info.my_gang_uk;
        if (!string.IsNullOrEmpty(gang_uk))
        {
            mineral_war.CityInfo gangcity = war_info.FindCityByGang(gang_uk);
            if (gangcity != null)
            {
                gang_ratio = gangcity.GetOwnerGangIncomeRate();
            }
        }
        // Example: reward 100, event +0.1, gang -0.3 gives sum -0.2, total RoundToInt(100*0.8)=80
        // and a red 20 percent note.
        float sum_ratio = reward_modify + gang_ratio;
        if (sum_ratio == 0f)
        {
            sb.Append(Lang.GetString("STR_416498", reward));
        }
        else
        {
            var total_reawrd = Mathf.RoundToInt(reward * (1f + sum_ratio));
            sb.Append(Lang.GetString("STR_416498", total_reawrd));
            // The sign is dropped because the prefix string and the colour show the direction.
            var percent = Mathf.Abs(Mathf.RoundToInt(sum_ratio * 100f));
            string color_reward_msg;
            if (sum_ratio > 0f)
            {
                color_reward_msg = "STR_340992" + percent + "STR_219636";
                color_reward_msg = HtmlUtils.SetColor(color_reward_msg, UnityEngine.UI.TextStyleId.GREEN_0);
            }
            else
            {
                color_reward_msg = "STR_413788" + percent + "STR_219636";
                color_reward_msg = HtmlUtils.SetColor(color_reward_msg, UnityEngine.UI.TextStyleId.RED_0);
            }
            sb.Append(color_reward_msg);
        }
        sb.Append("STR_204864");

        sb.Append(Lang.GetString("STR_416538"));
        if (enemy == null)
        {
            sb.Append(Lang.GetString("STR_243352"));
        }
        else
        {
            int y = TimeUtils.GetServerTimeSec();
            long duration;
            string _time;
            duration = enemy.end_time - y;
            _time = TimeUtils.Format_Time_By_Seconds((int)duration, true);
            sb.Append(_time);
        }
        sb.Append("STR_204864");

        sb.Append(Lang.GetString("STR_416574"));
        if (enemy == null)
        {
            sb.Append(Lang.GetString("STR_243352"));
        }
        else
        {
            sb.Append(enemy.nick);
            sb.Append("STR_228806");
            sb.Append(Lang.GetString("STR_229804", enemy.fight_capacity));
            sb.Append("STR_228812");
        }
        sb.Append("STR_204864");

        sb.Append(Lang.GetString("STR_416608"));
        if (helper == null)
        {
            sb.Append(Lang.GetString("STR_243352"));
        }
        else
        {
            sb.Append(helper.nick);
            sb.Append("STR_228806");
            sb.Append(Lang.GetString("STR_229804", helper.fight_capacity));
            sb.Append("STR_228812");
        }
        sb.Append("STR_204864");

        // The value line appears only when someone occupies the mineral.
        if (enemy != null)
        {
            sb.Append(Lang.GetString("STR_416644"));
            sb.Append(enemy.value.ToString());
            sb.Append("STR_204864");
        }
        _ui_desc.text = sb.ToString();

        var _btn_datas = new List<ButtonInfo>();
        // Exactly one flag is set per refresh: 1 free, 2 ours without helper, 4 ours with helper,
        // 8 someone else's.
        var actionids = 0;
        if (enemy == null)
        {
            _btn_datas.Add(new ButtonInfo() { type = MineralActionType.FreeZhanLin, cost = 1 + _move_cost });
            //占领耗费
            actionids |= 1;
        }
        else if (last_op)
        {
            if (helper != null)
            {
                _btn_datas.Add(new ButtonInfo() { type = MineralActionType.QuXiaoZhuZhang, cost = 0 });
                _btn_datas.Add(new ButtonInfo() { type = MineralActionType.FangQi, cost = 0 });
                actionids |= 4;
            }
            else
            {
                _btn_datas.Add(new ButtonInfo() { type = MineralActionType.YaoQinZhuZhang, cost = 0 });
                _btn_datas.Add(new ButtonInfo() { type = MineralActionType.FangQi, cost = 0 });
                actionids |= 2;
            }
        }
        else
        {
            _btn_datas.Add(new ButtonInfo() { type = MineralActionType.AttackZhanLine, cost = 1 + _move_cost });
            _btn_datas.Add(new ButtonInfo() { type = MineralActionType.AttackQuZhu, cost = 1 + _move_cost });
            // This costs only the move cost, so it can be zero, and then UpdateButton hides the
            // cost labels.
            _btn_datas.Add(new ButtonInfo() { type = MineralActionType.AttackLueDuo, cost = _move_cost });
            actionids |= 8;
        }
        // Buttons are rebuilt only when the mask changes, so their labels, such as counter
        // remainders, are not redrawn while the set stays the same.
        if (_hash == actionids) return;
        _hash = actionids;

        bool show_btn_panel = _btn_datas.Count > 0;
        _ui_line.SetActive(show_btn_panel);
        mygui_ext.SetActive(_ui_btn_list, show_btn_panel);
        if (!show_btn_panel) return;
        // UpdateItems calls UpdateButton for each entry in the list.
        _ui_btn_list.UpdateItems(_btn_datas, UpdateButton, 0);
    }

    protected override void OnClick(string id)
    {
        if (id == "XuanshangBtn")
        {
            var war_info = PluginMM.minera_war.model.war_info;
            // Refused when the owner belongs to our own gang.
            if (mineral_info.owner.gang_uk != "" && war_info.my_gang_uk == mineral_info.owner.gang_uk)
            {
                BaseMM.notice.ShowTip(Lang.GetString("STR_416686"), false, false);
                return;
            }
            // Refused when the owner's last_xs_suc timestamp falls on today.
            if (TimeUtils.isSameToday((long)mineral_info.owner.last_xs_suc))
            {
                BaseMM.notice.ShowTip(Lang.GetString("STR_416728"), false, false);
                return;
            }
            PluginMM.minera_war.ShowXuanshangselectpanel(mineral_info);
        }
        else if (id == "CancelXuanshangBtn")
        {
            // Runs only after the player confirms; it sends the owner's id with false.
            Action call = delegate() { PluginMM.minera_war.model.SendOperateEnemy(mineral_info.owner.id, false); };
            CommonMessagePanel.ShowYesNo("", Lang.GetString("STR_415912"), call, null, "", 0);
        }
        else if (id.StartsWith("ButtonA"))
        {
            // _cur_sender is the clicked item, which carries the ButtonInfo attached by
            // UpdateButton.
            var go = _cur_sender;
            var data = mygui_ext.GetData(go) as ButtonInfo;
            if (data == null) return;
            // The panel is hidden before the action is handed to ClickMineral.
            PlayHide();
            PluginMM.minera_war.ClickMineral(city, mineral_id, data.type, data.cost);
        }
    }

    private void UpdateButton(GameObject go, ButtonInfo data)
    {
        // Stores the data on the item so OnClick can recover the type and cost.
        mygui_ext.SetData(go, data);
        var spawner_go = mygui_ext.FindChild(go, "btn", false, false);
        if (spawner_go != null)
        {
            // List items can be reused, so the badge is cleared and then turned on again only when
            // it applies.
            spawner_go.SetActive(false);
        }
        string name_str = Lang.GetString("STR_416800" + (int)data.type);
        if (data.type == MineralActionType.AttackLueDuo)
        {
            var counter = PluginMM.counter.GetCounter(72);
            // Remaining uses are now_storeup_count minus count, never below zero; with 5 stored
            // and 7 counted this gives 0.
            float remain = Mathf.Max(counter.now_storeup_count - counter.count, 0f);
            name_str = string.Format("STR_416842", name_str, remain, counter.now_storeup_count);
        }
        else if (data.type == MineralActionType.AttackQuZhu)
        {
            if (spawner_go != null)
            {
                var myacceptid = PluginMM.minera_war.model.accept_mineid;
                Log.LogInfo("mineral_id:{0}, owner:{1}", mineral_id, mineral_info.owner.id);
                if (myacceptid != 0)
                {
                    // The badge shows only when the entry we accepted targets this mineral's
                    // owner; its sprite is picked by sort_id.
                    var xuanshanglin = PluginMM.minera_war.model.xuanshang_list.Find(x => x.mcid == myacceptid);
                    if (xuanshanglin != null && xuanshanglin.target_mcid == mineral_info.owner.id)
                    {
                        spawner_go.SetActive(true);
                        mygui_ext.SetSprite(spawner_go, "STR_416922" + xuanshanglin.sort_id);
                    }
                }
            }
            // Same label format as above, but it uses counter 73 and is skipped when that counter
            // is null.
            var counter = PluginMM.counter.GetCounter(73);
            if (counter != null)
            {
                float remain = Mathf.Max(counter.now_storeup_count - counter.count, 0f);
                name_str = string.Format("STR_416842", name_str, remain, counter.now_storeup_count);
            }
        }
        mygui_ext.SetText(go, "use_text", name_str);
        // The cost labels are shown only for a positive cost.
        mygui_ext.SetActive(go, "STR_217378", data.cost > 0, true);
        mygui_ext.SetActive(go, "STR_13556", data.cost > 0, true);
        if (data.cost <= 0) return;
        mygui_ext.SetText(go, "STR_13556", "STR_20214" + data.cost);
    }

    /// <summary>
    /// Pairs an action type with its cost for one list button; OnClick reads it back.
    /// </summary>
    private class ButtonInfo
    {
        public mineral_war.MineralActionType type;
        public int cost;
    }
}
