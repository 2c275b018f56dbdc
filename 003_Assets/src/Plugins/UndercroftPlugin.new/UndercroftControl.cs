/*
 * Runs the client side of the undercroft scene. It registers with the scene system at app start,
 * opens the bar panel on entry, and handles level results raised by the model. On a result it
 * plays a slowed-down end sequence, then shows either a pass panel or a leave prompt. Monster
 * combat stats and scenario parameters are scaled from the `UndercroftBaseMap` row for
 * `model.Undercroft.level + 1`. Experience milestones come from `DB.UndercroftExpRewardList`, and
 * past its end the list repeats in a loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using entity;
using PackUndercroft;

public class UndercroftControl : SceneBehavior
{
    public UndercroftModel model;

    TimeCountDownPanel _count_down_panel;
    UndercroftMainPanel _main_panel;
    UndercroftRewardPreviewPanel _preview_panel;
    UndercroftPassPanel _pass_panel;
    UndercroftBarPanel _bar_panel;

    /// <summary>
    /// Called once at app start. It subscribes to red-flag updates and to the model's level-finish
    /// event, and registers this behavior under the undercroft scene sort id.
    /// </summary>
    public override void OnAppInit()
    {
        PluginMM.redflag.model.RedFlagUpdateEvent += CheckReddot;
        PluginMM.scene.RegisterBehavior(entity.SceneDefs.SCENE_SORT_ID_UNDER_CROFT, this);
        model.EventFinishLevel += HandleEventCurrentLevelPass;
    }

    public override void EnterScene()
    {
        ShowPanel(ref _bar_panel);

        // The entry effect plays only when at least one of the two item ids is held.
        if (PluginMM.item.IsItemExist(2006) || PluginMM.item.IsItemExist(2008))
        {
            VFWatcher.OnHit(this, AssetCollectLib.GetAssetAddr(PreloadSmallAssetType.Prefab, "UI_ChengShiChuanSongCiSha_DieKouGongJiTouChang_01"));
        }

        model.CheckQuickFinish();
    }

    public override void InitScenario()
    {
        InitScenarioParam();
    }

    /// <summary>
    /// Only the main and bar panel references are cleared. The preview and pass panels keep their
    /// instances across visits.
    /// </summary>
    public override void LeaveScene()
    {
        _main_panel = null;
        _bar_panel = null;
    }

    public override void OnClickLeave()
    {
        CommonMessagePanel.ShowYesNo("", Lang.GetString("83478"), () => { PluginMM.scene.LeaveCurrentBehaviour(); });
    }

    public override bool OnPressBack()
    {
        OnClickLeave();
        return true;
    }

    public override int GetSmallMapFogType()
    {
        return 1;
    }

    public override ReliveConf GetShowRelive()
    {
        return null;
    }

    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.g2v2Scene;
    }

    public override MainButtonMode GetMainButtonMode()
    {
        return MainButtonMode.Leave;
    }

    public override void ScenarioEndGame(bool is_win)
    {
        model.PassLevel(is_win);
    }

    public void ShowMainPanel()
    {
        ShowPanel(ref _main_panel);
    }
    /// <summary>
    /// Checks run in this order: being in a team blocks entry, then the
    /// `COUNTER_BASE_ID_UNDERCROFT` counter, then the gold counter. A nonzero first counter enters
    /// without paying. If both counters are zero, the player only gets a tip. Otherwise a priced
    /// confirm appears, where yes enters with `true` and no leaves the scene, but only while the
    /// current scene is still the undercroft.
    /// </summary>
    public void Enter()
    {
        if (PluginMM.team.IsTeam)
        {
            BaseMM.notice.ShowTip(Lang.GetString("71784"), false);
            return;
        }

        uint remain_time = PluginMM.counter.GetRemainTime(entity.CounterDefs.COUNTER_BASE_ID_UNDERCROFT);
        if (remain_time != 0)
        {
            model.Enter(false);
            return;
        }

        uint normal_remain_time = PluginMM.counter.GetRemainTime(entity.CounterDefs.COUNTER_BASE_ID_UNDERCROFT_GOLD);
        if (normal_remain_time == 0)
        {
            BaseMM.notice.ShowTip(Lang.GetString("9196"), false);
            return;
        }

        int quick_pass_price = PluginMM.equipControl.model.GetEquipPrice("7626", 99999);

        CommonMessagePanel.ShowYesNo("", Lang.GetString("71788", TipsUtils.GetConsumeTips(quick_pass_price, true)), () =>
        {
            model.Enter(true);
        }, () =>
        {
            if (PluginMM.scene.model.scene_base.scene_sort_id == entity.SceneDefs.SCENE_SORT_ID_UNDER_CROFT)
            {
                PluginMM.scene.LeaveCurrentBehaviour();
            }
        });
    }

    /// <summary>
    /// Walks levels from 1 upward and records the highest level whose `need_exp` is within the
    /// current exp. The condition `lv &lt;= int.MaxValue` never fails, so only the break ends the
    /// loop. It returns true when that level is above the last claimed `exp_reward_lv`.
    /// </summary>
    public bool HasExpReward()
    {
        int reward_lv = 0;
        for (int lv = 1; lv <= int.MaxValue; lv++)
        {
            UndercroftExpReward reward = GetExpRewardEntity(lv);

            if (reward.need_exp > model.Undercroft.exp)
                break;

            reward_lv = lv;
        }

        return model.Undercroft.exp_reward_lv < reward_lv;
    }

    /// <summary>
    /// Repeats the `HasExpReward` scan from the first unclaimed level, then gathers the rewards of
    /// every unclaimed level into one list. `model.GetExpReward` runs only from the panel's
    /// callback.
    /// </summary>
    public void ShowExpReward()
    {
        int reward_lv = 0;
        for (int lv = model.Undercroft.exp_reward_lv + 1; lv <= int.MaxValue; lv++)
        {
            UndercroftExpReward reward = GetExpRewardEntity(lv);

            if (reward.need_exp > model.Undercroft.exp)
                break;

            reward_lv = lv;
        }

        var check = model.Undercroft.exp_reward_lv < reward_lv;
        if (!check)
        {
            BaseMM.notice.ShowTip(Lang.GetString("81564"), false);
            return;
        }


        List<EquipItem> items = new List<EquipItem>();
        for (int lv = model.Undercroft.exp_reward_lv + 1; lv <= reward_lv; lv++)
        {
            UndercroftExpReward reward = GetExpRewardEntity(lv);
            foreach (ArrayList each in reward.reward)
            {
                var equip_id = ConvertUtils.ToInt(each[0].ToString());
                var stack_num = ConvertUtils.ToInt(each[1].ToString());
                bool combine = false;
                // Entries with the same `equip_id` are merged by summing `stack_num`. For example,
                // two levels each giving `equip_id` 100 ×2 produce one item ×4.
                foreach (EquipItem item in items)
                {
                    if (item.equip_id == equip_id)
                    {
                        item.stack_num += stack_num;
                        combine = true;
                        break;
                    }
                }
                if (!combine)
                {
                    EquipItem new_item = new EquipItem();
                    new_item.equip_id = equip_id;
                    new_item.stack_num = stack_num;
                    items.Add(new_item);
                }
            }
        }
        CommonRewardPanel.ShowRewardPanel(Lang.GetString("81566"), items, "", null, true, () => {
            model.GetExpReward();
            }, false);
    }

    public void ShowRewardPreview()
    {
        ShowPanel(ref _preview_panel);
    }

    void HandleEventCurrentLevelPass(M2C_UNDER_CROFT_FINISH result)
    {
        SceneTask.Run(_EndGame(result));
    }

    /// <summary>
    /// Registers a leave hook that restores the time scale, so an interrupted sequence does not
    /// leave the game at half speed. The scale is restored again explicitly after the wait.
    /// </summary>
    IEnumerator _EndGame(M2C_UNDER_CROFT_FINISH result)
    {
        Task.SetLeave(() => { TimeUtils.ResumeTimeScale(); });
        TimeUtils.SetTimeScale(0.5f);

        SimpleEffect end_spe = null;
        if (result.is_win)
        {
            end_spe = PluginMM.mainui.PlayEffect("UI_ChengShiChuanSongCiSha_ChengGongXiaoShi_01", 0);
            SoundManager.PlayUISound(50014);
        }
        else
        {
            SoundManager.PlayUISound(50015);
        }

        yield return 1000;

        TimeUtils.ResumeTimeScale();
        if (end_spe != null)
        {
            end_spe.StopNow();
        }

        if (result.is_win)
        {
            // The pass panel is created on first use and reused afterwards, with `result` replaced
            // before each `Show`.
            if (_pass_panel == null)
            {
                _pass_panel = new UndercroftPassPanel();
            }
            _pass_panel.result = result;
            _pass_panel.Show();
        }
        else
        {
            BehaviorConfirmPanel.Show(Lang.GetString("64046"), false, Lang.GetString("71794"), Lang.GetString("64051"), () =>
            {
                PluginMM.scene.LeaveCurrentBehaviour();
            }, 5);
        }
    }

    /// <summary>
    /// Only objects of AOI type EDEN are scaled, and those with `monster_sort_id` 2 are skipped.
    /// Each stat is multiplied by the matching factor from the next level's row, and the cast
    /// truncates toward zero. For example, 999 attack × 1.5 gives 1498.5, which becomes 1498.
    /// </summary>
    public override void ModifyFightAttrib(ObjBehaviour obj)
    {
        if (obj.Data.aoi_type != entity.AoiObjectType.AOI_OBJECT_TYPE_ID_EDEN)
            return;

        var monster_base = DB.MonsterBaseMap[obj.Data.base_id];
        var is_boss = monster_base.monster_sort_id == 2;
        if (is_boss)
            return;

        if (obj.Data.fight_attrib == null)
        {
            Log.LogError("芜湖，怎么会空的啊");
            return;
        }

        var base_ = DB.UndercroftBaseMap[model.Undercroft.level + 1];
        obj.Data.fight_attrib.max_attack = (int)(obj.Data.fight_attrib.max_attack * base_.attack);
        obj.Data.fight_attrib.min_attack = (int)(obj.Data.fight_attrib.min_attack * base_.attack);

        obj.Data.fight_attrib.parry = (int)(obj.Data.fight_attrib.parry * base_.parry);
        obj.Data.fight_attrib.luck = (int)(obj.Data.fight_attrib.luck * base_.luck);
        obj.Data.fight_attrib.dodge = (int)(obj.Data.fight_attrib.dodge * base_.dodge);
        obj.Data.fight_attrib.defence_phy = (int)(obj.Data.fight_attrib.defence_phy * base_.defence_phy);
        obj.Data.fight_attrib.defence_magic = (int)(obj.Data.fight_attrib.defence_magic * base_.defence_magic);
        obj.Data.fight_attrib.critical_hit = (int)(obj.Data.fight_attrib.critical_hit * base_.critical_hit);
        obj.Data.fight_attrib.reduce_harm = (int)(obj.Data.fight_attrib.reduce_harm * base_.reduce_harm);
        obj.Data.fight_attrib.addi_harm = (int)(obj.Data.fight_attrib.addi_harm * base_.addi_harm);
        obj.Data.fight_attrib.douzhi = (int)(obj.Data.fight_attrib.douzhi * base_.douzhi);
        // `level` is multiplied without a cast, unlike the other stats.
        obj.Data.fight_attrib.level = obj.Data.fight_attrib.level * base_.level;

        var appear = obj.Data.appear as FighterAppearData;
        appear.max_hp = (long)(appear.max_hp * base_.max_hp);

        obj.SetObjectHp(obj.Data.max_hp, 0, 0);
    }

    /// <summary>
    /// Uses the same `level + 1` row as `ModifyFightAttrib`, so the scenario parameters and the
    /// monster scaling come from one table entry.
    /// </summary>
    public void InitScenarioParam()
    {
        var base_ = DB.UndercroftBaseMap[model.Undercroft.level + 1];
        PluginMM.scenario.LoadGlobal(base_.scenario_param);
    }

    /// <summary>
    /// Does nothing while the function is not open, so an existing flag stays as it was. A missing
    /// red-flag key counts as false and removes the flag.
    /// </summary>
    public void CheckReddot()
    {
        string flag = "dailyact_" + DailyWanfaUILogic.GetItemName(DailyActiveDef.undercity);
        if (PluginMM.func_open.IsFuncOpen(FuncOpen.htjc))
        {
            bool reddot_show = false;
            var redflags_dic = PluginMM.redflag.model.redflags_dic;
            if (redflags_dic.ContainsKey(entity.RedFlagDefs.RED_FLAG_ID_UNDERCROFT))
            {
                reddot_show = redflags_dic[entity.RedFlagDefs.RED_FLAG_ID_UNDERCROFT];
            }
            if (reddot_show)
            {
                mygui2.UILogic.AddFlag(flag);
            }
            else
            {
                mygui2.UILogic.RemoveFlag(flag);
            }
        }
    }

    /// <summary>
    /// `pos` is 1-based. Inside the list it returns the stored entry itself; past the end it builds
    /// a new entry. Beyond the list, `need_exp` grows linearly from the last entry by `loop_exp`
    /// per level. The reward is picked from the last `loop_layer` entries, and the lookup assumes
    /// each entry's `id` equals its 1-based list position.
    /// </summary>
    public UndercroftExpReward GetExpRewardEntity(int pos)
    {
        UndercroftExpReward reward;

        var count = DB.UndercroftExpRewardList.Count;
        if (pos <= count)
        {
            reward = DB.UndercroftExpRewardList[pos - 1];
        }
        else
        {
            UndercroftExpReward last_reward = DB.UndercroftExpRewardList[count - 1];
            // A `loop_layer` below 1 is written back as 1 on the shared last entry. This keeps the
            // modulo and the index below from failing.
            bool is_loop_up = last_reward.loop_layer >= 1;
            if (!is_loop_up)
            {
                last_reward.loop_layer = 1;
            }
            UndercroftExpReward loop_start = DB.UndercroftExpRewardList[count - last_reward.loop_layer];
            // Example trace with count 10, last id 10, `loop_layer` 3, `need_exp` 9000 and
            // `loop_exp` 500. For pos 12, `loop_start` is list[7], `temp` is 2 % 3 = 2, the reward
            // comes from list[8 + 2 − 1] = list[9], and `need_exp` is 9000 + 2 × 500 = 10000.
            int temp = (pos - count) % last_reward.loop_layer;
            UndercroftExpReward loop_reward = DB.UndercroftExpRewardList[loop_start.id + temp - 1];

            reward = new UndercroftExpReward();
            reward.need_exp = last_reward.need_exp + (pos - last_reward.id) * last_reward.loop_exp;
            reward.reward = loop_reward.reward;
            reward.id = pos;
        }

        return reward;
    }
}
