/*
 * Runs the client side of a scene behaviour and team game registered under two scene sort ids and
 * two game type ids, one of them the emeng variant. On app init it registers itself with the scene
 * and team systems and exposes ScenarioEndGame through VFWatcher. EnterScene resets the win and
 * end flags and sets the emeng mode from the current scene sort id; that mode then steers relive
 * placement and the leave confirmation text. ScenarioEndGame stops auto play and, when
 * model.result is 0, sends the finish, and GetPkResult later reports the stored outcome. Static
 * helpers check role level and package count for the equip tied to each emeng subline.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using entity;
using PackTeam;
using PackCounters;
using UnityEngine.UI;

class SublineControl : SceneBehavior, ITeamGameInterface
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        // The same instance serves both scene sort ids, so the only per-scene difference inside
        // this class is the _is_emeng flag set in EnterScene.
        PluginMM.scene.RegisterBehavior(entity.SceneDefs.SCENE_SORT_ID_SUBLINE, this);
        PluginMM.scene.RegisterBehavior(entity.SceneDefs.SCENE_SORT_ID_SUBLINE_EMENG, this);
        PluginMM.team.RegisterGame((uint)entity.Statics.PK_GAME_TYPE_ID_SUBLINE, this);
        PluginMM.team.RegisterGame((uint)entity.Statics.PK_GAME_TYPE_ID_SUBLINE_EMENG, this);

        // Hands the end handler to VFWatcher as a delegate, so the scenario end can be triggered
        // from there as well as through the override.
        VFWatcher.SublineControl_ScenarioEndGame = ScenarioEndGame;
    }

    public SublineModel model;

    /// <summary>
    /// Written by EnterScene and ScenarioEndGame; read by GetPkResult, and _is_end also by
    /// OnClickLeave and IsEnd.
    /// </summary>
    bool _is_win;
    bool _is_end;

    /// <summary>
    /// Set only in EnterScene, from the current scene's sort id.
    /// </summary>
    bool _is_emeng;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ShowByTimes()
    {
        List<entity.ActiveSubBase> subList;
        // Without remaining time on the emeng gold counter, only a tip is shown and no selection
        // panel opens.
        if (PluginMM.counter.HasRemainTime(entity.CounterDefs.COUNTER_BASE_ID_EMENG_GOLD))
        {
            subList = model.GetSublineList(true, 1);
        }
        else
        {
            BaseMM.notice.ShowTip(Lang.GetString("subline-without-times"));
            return;
        }

        // Sorts by open level, highest first: levels 30, 50 and 40 become 50, 40, 30.
        subList.Sort((a, b) => b.sub_active_open_level - a.sub_active_open_level);

        List<SimpleSelectPanel.ItemInfo> item_list = subList.ConvertAll(x => new SimpleSelectPanel.ItemInfo
        {
            title = x.child_game_title,
            data = x
        });

        var panel = new SimpleSelectPanel();
        panel.title = Lang.GetString("select-suibian");
        panel.item_list = item_list;
        panel.Show();

        // Choosing an item passes its ActiveSubBase to the overload below, which opens the
        // purchase confirmation.
        panel.OnSelectdEvent += x => ShowByTimes(x.data as ActiveSubBase);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ShowByTimes(ActiveSubBase abase2)
    {
        int equip_id = abase2.sub_counter_equip_id;
        int price = 0;
        string equip_name = "";
        string confirm_desc;

        PackCounters.counter emengCounter = PluginMM.counter.GetCounter(entity.CounterDefs.COUNTER_BASE_ID_EMENG_GOLD);
        // The counter count picks the price key: 0 gives the first-time key, 1 the second-time
        // key, and 2 or more shows a tip and stops.
        if (emengCounter.count == 0)
        {
            equip_name = "subline-emeng-times-first";
        }
        else if (emengCounter.count == 1)
        {
            equip_name = "subline-emeng-times-second";
        }
        else
        {
            BaseMM.notice.ShowTip("subline-not-buy-times-desc");
            return;
        }

        // The price is looked up by the chosen key, not by equip_id, so the amount shown depends
        // on how many times the counter has been used.
        price = PluginMM.equipControl.model.GetEquipPrice(equip_name, 99999);

        string consume_tips = TipsUtils.GetConsumeTips(price, true);
        confirm_desc = Lang.GetString("subline-buy-tips-desc", consume_tips, abase2.child_game_title);

        // The purchase is sent only from the Yes callback, for one unit of the selected subline's
        // equip.
        Action fn_buy = () => PluginMM.shop.model.SendDirectBuyEquip(equip_id, 1);
        CommonMessagePanel.ShowYesNo(null, confirm_desc, fn_buy, null);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override ReliveConf GetShowRelive()
    {
        ReliveConf relive_conf = new ReliveConf();
        relive_conf.MoneyRelive = true;

        // Emeng scenes get auto relive place 1 and the plain subline gets 2; money relive is
        // enabled in both.
        if (_is_emeng)
            relive_conf.AutoRelivePlace = 1;
        else
            relive_conf.AutoRelivePlace = 2;
        return relive_conf;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void EnterBehavior()
    {
        model.Clear();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void EnterScene()
    {
        VFWatcher.OnHit(this, "EnterScene");

        // Resetting here makes GetPkResult return None until ScenarioEndGame runs in this scene.
        _is_win = false;
        _is_end = false;

        SceneBase sbase = PluginMM.scene.model.scene_base;
        _is_emeng = sbase.scene_sort_id == entity.SceneDefs.SCENE_SORT_ID_SUBLINE_EMENG;

        PluginMM.mainRole.CheckUnderHorse();
        PluginMM.autoPlay.StartScenePlay(0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override MainUIMode GetMainUIMode()
    {
        VFWatcher.OnHit(this, "GetMainUIMode");
        return MainUIMode.FightScene;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override MainButtonMode GetMainButtonMode()
    {
        VFWatcher.OnHit(this, "GetMainButtonMode");
        return MainButtonMode.fighting_base;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        bool not_friend_camp = true;
        // The two objects are friends when both or neither have aoi_type 5. For example, self 1
        // and target 5 compare false with true, which leaves not_friend_camp true and returns
        // Enemy.
        if ((self.aoi_type == 5) == (target.aoi_type == 5))
            not_friend_camp = false;

        ObjCampType camp;
        if (not_friend_camp)
            camp = ObjCampType.Enemy;
        else
            camp = ObjCampType.Friend;

        return camp;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ShowRewardPreview(entity.ActiveSubBase abase)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public string GetDynRewardDesc(entity.ActiveSubBase abase)
    {
        return null;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool CheckEnterGame(int members_count, ActiveSubBase abase, Action fn_entry)
    {
        bool can_enter = true;
        string dyn_confirm_msg = null;

        // Only the emeng game type can be entered here. Any other type returns false and shows no
        // dialog.
        bool has_special_equip = abase.game_type_id == entity.Statics.PK_GAME_TYPE_ID_SUBLINE_EMENG;
        team_detail_info tinfo = null;

        if (!has_special_equip)
        {
            can_enter = false;
        }
        else
        {
            EquipBase sub_equip = DB.EquipBaseMap[abase.sub_counter_equip_id];
            string equip_title = HtmlUtils.SetColor(sub_equip.title, TextStyleId.Yellow);

            // Parties of three or more get the plain confirmation text. Smaller parties see the
            // captain income multiplier as a percentage: 1.5 becomes 150, and null becomes 0.
            bool party_full_check = members_count >= 3;
            if (party_full_check)
            {
                dyn_confirm_msg = Lang.GetString("subline-enter-confirm-no", equip_title);
            }
            else
            {
                tinfo = PluginMM.team.model.team_info;
                float 乾坤 = tinfo.captain_income_multi ?? 0;
                string 乾坤2 = HtmlUtils.SetColor((Mathf.RoundToInt(乾坤 * 100)).ToString(), TextStyleId.Yellow);

                dyn_confirm_msg = Lang.GetString("subline-enter-confirm-special", 乾坤2, equip_title);
            }
        }


        // fn_entry runs only if the player presses Yes. The method itself returns true for every
        // emeng type, whatever the choice.
        if (dyn_confirm_msg != null)
        {
            CommonMessagePanel.ShowYesNo("", dyn_confirm_msg, fn_entry);
        }

        return can_enter;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override HeadInfoType GetHeadInfoConfig(ObjBehaviour obj)
    {
        return HeadInfoType.subline;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void ScenarioEndGame(bool is_win)
    {
        VFWatcher.OnHit(this, "ScenarioEndGame");

        // The outcome is stored and auto play stopped before the result check, so the game counts
        // as ended even when the finish is not sent.
        _is_win = is_win;

        _is_end = true;
        PluginMM.autoPlay.StopScenePlay();

        // A nonzero model.result is logged and SendFinish is skipped.
        if (0 != model.result)
        {
            Log.LogError("(0==model.result) {0}", model.result);
            return;
        }

        model.SendFinish(is_win);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void ScenarioShowRewards()
    {
        // When model.result is 0, the rewards are only flagged for later display. Any other value
        // shows them at once.
        bool already_get_reward = model.result == 0;
        if (already_get_reward)
        {
            model.need_show_rewards = true;
            return;
        }

        model.ShowRewards();
    }

    public bool IsEnd { get { return _is_end; } }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override PkResult GetPkResult(){
        // If the game has not ended the result is None. Otherwise it is Win or Lost from _is_win;
        // for example, ended with a win gives Win.
        return !_is_end ? PkResult.None : (_is_win ? PkResult.Win : PkResult.Lost);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void OnClickLeave()
    {
        SceneBase sbase = PluginMM.scene.model.scene_base;
        string title = Lang.GetString("subline-give-up-title");
        string desc = Lang.GetString("subline-give-up-desc-base");

        // Only an emeng scene that has not yet ended names its equip in the give-up text. The
        // equip comes from the ActiveSubBase whose scene_id matches the current scene.
        if (_is_emeng && !_is_end)
        {
            ActiveSubBase sbase2 = DB.ActiveSubBaseList.Find(x => x.scene_id == sbase.id);
            EquipBase sub_equip = DB.EquipBaseMap[sbase2.sub_counter_equip_id];
            string equip_title = HtmlUtils.SetColor(sub_equip.title, TextStyleId.Yellow);
            desc = Lang.GetString("subline-give-up-desc-2", equip_title);
        }
        // The scene is left only when the confirm button is pressed.
        CommonMessagePanel.ShowCustom1(title, desc, Lang.GetString("btn-confirm"), () => PluginMM.scene.LeaveCurrentBehaviour());
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override bool NeedMonsterPartical()
    {
        return false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override string GetObjCampTitle(ObjBehaviour obj)
    {
        return ObjUtils.GetHeadInfoGangTitle(obj.Data);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ShowHelp(ActiveSubBase abase2)
    {
        CommonMessagePanel.ShowOk(abase2.child_game_title, abase2.help_desc);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static bool HasSublineEMengEquip(bool check_level)
    {
        bool has_sp_equip = false;

        List<ActiveSubBase> sub_bases = DB.ActiveSubBaseList;
        // Scans only emeng entries and stops at the first one whose equip check passes. It returns
        // false if there are no emeng entries or none passes.
        foreach (var item in sub_bases)
        {
            if (item.game_type_id != entity.Statics.PK_GAME_TYPE_ID_SUBLINE_EMENG)
                continue;
            // The assignment keeps the result of the overload, so the value after the loop is the
            // last checked entry's result.
            if (has_sp_equip = HasSublineEMengEquip(item, check_level))
                break;
        }

        return has_sp_equip;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static bool HasSublineEMengEquip(object abase2, bool check_level)
    {
        bool is_level_open = true;
        if (check_level)
        {
            int team_lv;
            team_lv = PluginMM.role.model.role.level;

            // An open level of 0 or below is always open. Otherwise the role level must reach it:
            // open level 40 with role level 35 returns false before the package is checked.
            is_level_open = (abase2 as ActiveSubBase).sub_active_open_level <= 0 || team_lv >= (abase2 as ActiveSubBase).sub_active_open_level;
        }
        if (!is_level_open)
            return false;

        int equip_count = PluginMM.packageControl.model.GetEquipNumberByID((abase2 as ActiveSubBase).sub_counter_equip_id, true);

        // Any held count above zero is enough; the count itself is not used further.
        bool has_sp_equip = equip_count > 0;

        return has_sp_equip;
    }
}
