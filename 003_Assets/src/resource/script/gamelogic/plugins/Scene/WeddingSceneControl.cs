/*
 * Drives the client side of the wedding scene. Once it is registered under the wedding scene sort
 * id, it reacts to model events by opening panels, playing firework effects and starting the
 * ceremony cutscene, and it supplies scene rules such as friendly camps and the wedding UI modes.
 * EnterScene and wedding info updates both call CheckPlayLiYi, so the ceremony starts on whichever
 * of the two comes last, and the _play_liyi flag limits it to one start per visit. LeaveScene
 * clears the model, resets both flags and drops several cached panel references, so the next entry
 * starts over.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using System;

partial class WeddingSceneControl : SceneBehavior {
    public WeddingSceneModel model;

    WeddingGoldGiftPanel _gift_panel;
    WeddingStatusPanel _status_panel;
    WeddingActionPanel _action_panel;
    WeddingBallPanel _ball_panel;
    YanhuaPanel _yanhua_panel;
    /// <summary>
    /// Set once the ceremony event has been sent; it blocks a second start until LeaveScene clears
    /// it.
    /// </summary>
    bool _play_liyi;
    /// <summary>
    /// True between EnterScene and LeaveScene; while it is false, an info update starts no
    /// ceremony, and EnterScene rechecks later.
    /// </summary>
    bool _enter_scene;
    TanmuPanel _tanmu_panel;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnAppInit() {
        PluginMM.scene.RegisterBehavior(entity.SceneDefs.SCENE_SORT_ID_WEDDING, this);
        model.EvenInfotUpdate += HandleEvenInfotUpdate;
        model.EventSelfSendGiftInfo += HandleSelfEvenInfotUpdate;
        model.EventNewYanhua += HandleEventNewYanhua;
        model.EventBallInfo += HandleEventBallInfo;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void HandleEventBallInfo() {
        // The role id is compared with both partners' ids; the couple get a message instead of the
        // ball panel.
        if (model.WeddingInfo.femalecid == PluginMM.role.model.role.id
            || model.WeddingInfo.mailcid == PluginMM.role.model.role.id)
        {
            CommonMessagePanel.ShowOk("", Lang.GetString(722042));
        }
        else
        {
            ShowPanel<WeddingBallPanel>(ref _ball_panel);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void HandleEventNewYanhua(PackWedding.M2C_WEDDING_FIREWORKS_ALL t1) {
        var main_role = PluginMM.mainRole.GetMainRoleData();
        // The fireworks panel opens only inside the wedding scene and only for the main role that
        // set off the fireworks, while the effect below plays for everyone who gets the packet.
        if (PluginMM.scene.model.scene_base.scene_sort_id == entity.SceneDefs.SCENE_SORT_ID_WEDDING) {
            if (main_role != null && t1.aoi_id == main_role.aoi_id) {
                ShowPanel<YanhuaPanel>(ref _yanhua_panel, false);
            }
        }

        // The packet coordinates are used only when the source object is not found locally;
        // otherwise the object's current position wins.
        Vector2 pos = new Vector2(t1.x, t1.y);
        ObjBehaviour obj = PluginMM.obj.GetObject(t1.aoi_id, false);
        if (obj != null) {
            pos = obj.Data.Pos2;
        }

        int equipid = (int)t1.itemid;
        // The item's function_value1 names the effect to play: a value of 5 plays the effect named
        // "5".
        int ef = DB.EquipBaseMap[equipid].function_value1;
        SceneEffect.PlayPosEffect(ef.ToString(), pos.x, pos.y);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowYanhuaPanel() {
        ShowPanel<YanhuaPanel>(ref _yanhua_panel);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void HandleEvenInfotUpdate() {
        CheckPlayLiYi();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void CheckPlayLiYi() {
        bool bool_value = false;
        if(model.WeddingInfo == null)
        {
            return;
        }
        // Differing gender fields pass straight on; otherwise function 105 must be open.
        bool_value = model.WeddingInfo.gender1 != model.WeddingInfo.gender2;
        if (!bool_value) {
            bool_value = PluginMM.func_open.IsFuncOpen(105);
            if (!bool_value) { return; }
        }
        if (!_enter_scene) { return; }

        // Only status value 3 proceeds, and only if the ceremony has not been started during this
        // visit.
        if (model.WeddingInfo.status != 3u || _play_liyi)
        {
            return;
        }
        long start_time = GetPlayCutSceneStartTimeMs();
        if(start_time <= 0)
        {
            return;
        }
        // Server time must be under 60000 ms past the start: with a start of 1000000, a time of
        // 1050000 gives 50000 and plays, while 1070000 gives 70000 and is skipped.
        bool_value = TimeUtils.GetServerTimeMs() - start_time < 60 * 1000;
        if (!bool_value) { return; }

        PluginMM.scenario.SendGameEvent("sendlycj");
        _play_liyi = true;
        // The barrage panel is hidden for the ceremony; OnLiyiEnd shows it again.
        if (_tanmu_panel != null && _tanmu_panel.Visible) {
            _tanmu_panel.Hide();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnLiyiEnd() {
        ShowPanel<TanmuPanel>(ref _tanmu_panel, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void HandleSelfEvenInfotUpdate() {
        CheckGoldGift();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PlaynFullQifenEffect()
    {
        PluginMM.mainui.PlayEffect("qifen_qz", 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void CheckGoldGift() {
        bool b = PluginMM.func_open.IsFuncOpen(128);
        if(!b)
        {
            return;
        }
        // A null HasSendGift shows a tip instead of the panel; otherwise the panel gets true only
        // when no gift has been sent yet.
        bool tmp = model.HasSendGift != null && model.HasSendGift.HasValue;
        if(tmp)
        {
            ShowPanel<WeddingGoldGiftPanel>(ref _gift_panel, model.HasSendGift == false && model.HasSendGift.HasValue);
        }
        else
        {
            BaseMM.notice.ShowTip(Lang.GetString(722092), false, false);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void EnterScene() {
        ShowPanel<WeddingStatusPanel>(ref _status_panel);
        ShowPanel<WeddingActionPanel>(ref _action_panel);

        PluginMM.mainRole.CheckUnderHorse();

        PluginMM.camera.SetCameraParams_AngleY(90f);
        PluginMM.camera.SetCameraParams_NoAnim();
        _enter_scene = true;
        // This recheck covers wedding info that arrived before the scene was entered.
        CheckPlayLiYi();

        // Keeps the barrage panel so CheckPlayLiYi can hide it.
        _tanmu_panel = TanmuPanel.ShowTanmu();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void LeaveScene() {
        // Clearing the model drops the wedding info, so later checks return early until new info
        // arrives.
        model.Clear();
        _yanhua_panel = null;
        _play_liyi = false;
        _enter_scene = false;
        _gift_panel = null;
        _status_panel = null;
        _action_panel = null;
        _ball_panel = null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override MainUIMode GetMainUIMode() {
        return MainUIMode.Wedding;
    }

    #region scenis_2

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string GetObjCampTitle(ObjBehaviour obj) {
        return ObjUtils.GetHeadInfoGangTitle(obj.Data);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override MainButtonMode GetMainButtonMode() {
        return MainButtonMode._Combine_TopRight;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override ObjCampType GetCamp(ObjData self, ObjData target) {
        // Every object counts as a friend here, whoever self and target are.
        return ObjCampType.Friend;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnClickLeave() {
        ConfirmLeave();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void ConfirmLeave() {
        // Leaving happens only if the player confirms the yes/no prompt.
        Action ok = delegate () {
            PluginMM.scene.LeaveCurrentBehaviour();
        };

        var message = Lang.GetString(722108);
        CommonMessagePanel.ShowYesNo("", message, ok);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnClickHelp() {
        // String 722154 is a format string; the six strings after it fill its placeholders in
        // order.
        var help = string.Format(Lang.GetString(722154)
            , Lang.GetString(722204)
            , Lang.GetString(722244)
            , Lang.GetString(722284)
            , Lang.GetString(722324)
            , Lang.GetString(722364)
            , Lang.GetString(722404));
        CommonHelpPanel.ShowHelp(help);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public long GetPlayCutSceneStartTimeMs() {
        // Returns 0 when there is no info, and CheckPlayLiYi treats any value of 0 or less as no
        // ceremony.
        if(model.WeddingInfo == null)
        {
            return 0;
        } else
        {
            return model.WeddingInfo.liyi_start_time;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ScenarioGetValue(string name) {
        // Null comes back for missing info, a null name or any name not listed below.
        if(model.WeddingInfo == null)
        {
            return null;
        }
        if(null == name)
        {
            return null;
        }
        string value = null;
        switch(name)
        {
            case "scenario_function_varname_hostnick":
                {
                    value = WeddingCutScene.GetHostNick();
                    break;
                }
            case "scenario_function_varname_nick_male":
                {
                    value = model.WeddingInfo.male_nick;
                    break;
                }
            case "scenario_function_varname_nick_female":
                {
                    value = model.WeddingInfo.female_nick;
                    break;
                }
        }
        return value;
    }
    #endregion

}
