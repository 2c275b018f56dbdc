/*
 * Drives one scene change as a coroutine, from the current scene into the scene held in
 * model.scene_id and model.scene_base. It first records the outgoing state and shows the initial
 * panels or loading screens. It then updates preview resources if needed and starts the pack load,
 * using either a screenshot overlay or the big loading screen. Next it leaves the old behaviour,
 * enters the new one, builds the scene bundle and waits in turn for the resource pack, objects,
 * scenario and, on the first entry, logined data. It then marks the model ready, shows the main
 * UI, runs the scenario and behaviour enter steps, raises the enter events and cleans up.
 * PluginApp.network.BlockRecvLuaCode starts at uint.MaxValue, is loosened once resources are
 * loaded, and is reset to 0 at the end or when the change is abandoned. When _is_reconnect_offline
 * holds, the existing scene is kept and every leave, build and init step is skipped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using easing;
using resource;

internal partial class SceneControl : Control
{
    // 进入场景过程中的事件
    public event Action OnBeforeInitScene;
    /// <summary>
    /// Raised right after BuildSceneBundle finishes; like OnBeforeInitScene, it is not raised when
    /// _is_reconnect_offline is set.
    /// </summary>
    public event Action OnAfterInitScene;
    /// <summary>
    /// Raised after the behaviour's EnterScene and before guo; an exception from a handler goes to
    /// MyExpception.HandleException and does not stop the coroutine.
    /// </summary>
    public event Action OnEnterScene;

    /// <summary>
    /// The caller must set model.scene_id and model.scene_base before starting this, since both are
    /// read once at the top and used throughout.
    /// </summary>
    private IEnumerator DoMoveScene()
    {
        PluginMM.player_action.LogTollgateInfo(PlayerActionControl.SceneLoadPhrase.start_load, "", true);
        var main_role = PluginMM.mainRole.GetMainRole();
        // The PK result and death state are taken from the outgoing behaviour before LeaveScene
        // and the behaviour swap replace it.
        this._last_pk_result = this.CurrentBehavior.GetPkResult();
        this._is_last_role_dead = main_role != null && main_role.IsDead;
        this._time_enter_scene = Time.unscaledTime;
        this._fc_enter_scene = Time.frameCount;
        var scene_id = this.model.scene_id;
        var scene_base = this.model.scene_base;
        var is_local = scene_base.is_local_ai != 0;
        var behavior = this.GetBehaviour(scene_base.scene_sort_id);
        var is_low_mem = QualityUtils.IsLowMem;
        this.LogEnterScene("[SceneManagerClient] DoMoveScene start, id={0}, name={1}, path={2}, is_local={3}, safe_mode={4}, type={5}, behavior={6}, pos={7},{8}", new object[] { scene_id, scene_base.title, scene_base.res_name, is_local, scene_base.safe_mode, scene_base.scene_sort_id, behavior, this.model.my_x, this.model.my_y });
        UnityEngine.Debug.Log(string.Format("[SceneManagerClient->DoMoveScene] id={0}, name={1}, path={2}, is_local={3}, safe_mode={4}, type={5}, behavior={6}, pos={7},{8}, type={9}", new object[] { scene_id, scene_base.title, scene_base.res_name, is_local, scene_base.safe_mode, scene_base.scene_sort_id, behavior, this.model.my_x, this.model.my_y, scene_base.scene_sort_id }));
        KLCrashReport.AddCustomInfo("scene", string.Format("{0}/{1}", scene_id, scene_base.title), true);
        // Reconnecting to an offline scene requires every condition to hold: a local AI scene,
        // entry_index still 0, a KILL restart, the same behaviour as now, offline play allowed and
        // the same scene base as before.
        this._is_reconnect_offline = is_local &&
                                     this.model.entry_index == 0 &&
                                     BaseApp.restart_type == RestartType.KILL &&
                                     behavior == this.CurrentBehavior &&
                                     behavior.CanPlayOffline() && scene_base == this.model.prev_scene_base;
        this._has_send_leave = false;
        this.model.is_ready = false;
        PluginApp.network.BlockRecvLuaCode = uint.MaxValue;
        BaseApp.cur_scene_id = 0;
        // The first entry counts only once per control and never for a local scene; the flag is
        // set at once, so a later call is not treated as first.
        var is_first_enter = !this._has_first_init && !this.model.is_local_scene;
        if (is_first_enter)
            this._has_first_init = true;
        // entry_index is 0 only until the first completed entry, because it is incremented near
        // the end of this coroutine.
        if (this.model.entry_index == 0)
        {
            this.LogEnterScene("[SceneManagerClient] ShowInitPanels");
            yield return Task.Call(PluginMM.mainui.ShowInitPanels());
        }
        if (is_first_enter)
        {
            BaseMM.big_loading.SetLoadingTitle(Lang.GetString("t_loading_2"));
            BaseMM.big_loading.ShowRandomSceneTip(true);
            this.LogEnterScene("[SceneManagerClient] FireOnPrepFirstEnterScene");
            PluginMM.FireOnPrepFirstEnterScene();
        }
        // If the resources are still outside the preview after the update, the coroutine unblocks
        // the network, leaves the current behaviour and stops without loading the scene.
        var out_of_preview = PluginAppLoader.pv_IsOutOfPreview(scene_base);
        // On low-memory devices the big loading screen is not shown here; it appears further down,
        // because quick_enter is always false when is_low_mem is set.
        if (out_of_preview && !is_low_mem)
            BaseMM.big_loading.ShowBigLoading(Lang.GetString("t_loading_1"));
        if (out_of_preview)
        {
            yield return Task.Call(PluginAppLoader.pv_UpdateRes(scene_base, null));
            if (PluginAppLoader.pv_IsOutOfPreview(scene_base))
            {
                PluginApp.network.BlockRecvLuaCode = 0u;
                PluginMM.scene.LeaveCurrentBehaviour();
                yield break;
            }
        }

        this.LoadScene(scene_id, !this._is_transmit);
        var load_pack = this._load_pack;
        ScreenshotPanel screen_effect = null;
        // Waits until the pack has started, so that GetTotal and GetLoaded give real counts.
        while (!load_pack.IsStart)
            yield return null;
        var remain = load_pack.GetTotal() - load_pack.GetLoaded();
        PluginMM.player_action.LogTollgateInfo(PlayerActionControl.SceneLoadPhrase.load_scene_pack, string.Format("{0}/{1}", remain, load_pack.GetTotal()), load_pack.scene_bundle.IsDone);
        // Example: with a total of 100 and 85 loaded, remain is 15, which is at most 20, so the
        // pack counts as ready. With 70 loaded, remain is 30 and the pack is ready only if IsDone.
        var is_ready = load_pack.IsDone || remain <= 20f;
        // A quick enter covers the switch with a screenshot overlay instead of the loading screen.
        var quick_enter = is_ready && !mygui2.UIChain.HideScene && !is_low_mem;
        this.LogEnterScene("[SceneManagerClient] pack ready={0}, quick={1}, remain={2}", new object[] { is_ready, quick_enter, remain });
        if (quick_enter)
        {
            screen_effect = new ScreenshotPanel();
            screen_effect.Show();
        }
        else
        {
            BaseMM.big_loading.ShowBigLoading(Lang.GetString("t_loading_1"));
            BaseMM.big_loading.SetProgress(load_pack, null);
            BaseMM.big_loading.ShowRandomSceneTip(true);
            BaseMM.big_loading.SetBackImageId(SceneControl.GetLoadingImageId(scene_base));
            // Yields one frame so the loading screen is set up before the heavy work starts.
            yield return null;
        }
        SoundManager.HideUISounds(true);
        SoundManager.PlayBackground(scene_base.music, true);
        // The leave callback captures screen_effect and hides it only if an overlay was created.
        Task.SetLeave(() =>
        {
            if (screen_effect != null)
                screen_effect.Hide();
        });
        behavior.PrepareEnter();
        // old_pack keeps the previous pack referenced until it is cleared just before the
        // unused-asset unload at the end.
        var old_pack = this._cur_pack;
        // A failure while leaving the old scene is reported but does not stop the new scene from
        // being entered.
        if (!this._is_reconnect_offline)
        {
            try
            {
                this.LogEnterScene("[SceneControl] LeaveScene(old) {0} -> {1}", new object[] { this._cur_behavior, behavior });
                this.LeaveScene(behavior, false);
            }
            catch (Exception ex)
            {
                MyExpception.HandleException(ex);
            }
        }
        this.LogEnterScene("[SceneControl] LeaveScene(new) end {0}", new object[] { behavior });
        this._cur_bundle = load_pack.scene_bundle;
        this._cur_pack = load_pack;
        this.model.is_local_ai = is_local;
        TimeUtils.UseLocalGameTime = is_local;
        // Local AI scenes run on local game time and send no path packets.
        PathUtils.dont_send_packet = is_local;

        if (!this._is_reconnect_offline)
        {
            try
            {
                // EnterBehavior runs only when the behaviour actually changes; re-entering a scene
                // of the same type keeps the current instance.
                if (this._cur_behavior != behavior)
                {
                    this._cur_behavior = behavior;
                    this._cur_behavior.EnterBehavior();
                }
                PluginMM.obj.InitScene();
                ObjBehaviour.InitScene();
            }
            catch (Exception ex)
            {
                MyExpception.HandleException(ex);
            }
            var tri_bundle = load_pack.tri_bundle;
            this.LogEnterScene("[SceneManagerClient] StartLoad {0}", new object[] { tri_bundle });
            PluginMM.scenario.StartLoad(tri_bundle);
            PluginMM.player_action.LogTollgateInfo(PlayerActionControl.SceneLoadPhrase.init_scene_bundle, "", true);
            this.LogEnterScene("[SceneManagerClient] InitScene begin");
            if (this.OnBeforeInitScene != null)
                this.OnBeforeInitScene();
            yield return Task.Call(this.BuildSceneBundle(this._cur_bundle));
            if (this.OnAfterInitScene != null)
                this.OnAfterInitScene();
            PluginMM.player_action.LogTollgateInfo(PlayerActionControl.SceneLoadPhrase.wait_res_pack_done, "", true);
            // A quick enter may begin with up to 20 items still loading, so this waits for the
            // rest before objects are placed.
            if (!load_pack.IsDone)
            {
                this.LogEnterScene("[SceneManagerClient] wait res pack");
                BaseMM.big_loading.SetLoadingTitle(Lang.GetString("t_loading_3"));
                while (!load_pack.IsDone)
                    yield return null;
            }
        }
        PluginMM.player_action.LogTollgateInfo(PlayerActionControl.SceneLoadPhrase.res_pack_load_done, "", true);
        PluginApp.network.BlockRecvLuaCode = 4006u;

        if (!this._is_reconnect_offline)
        {
            // The counter is read before TransportSceneAsync; the later loop waits until it moves,
            // so at least one fixed step lies between object setup and InitAllObjHeight.
            var fixed_update_count = App.FixedUpdateCount;
            this.LogEnterScene("[SceneManagerClient] InitObjects begin");
            yield return Task.Call(this.TransportSceneAsync());
            PluginMM.player_action.LogTollgateInfo(PlayerActionControl.SceneLoadPhrase.init_object_done, "", true);
            try
            {
                this._cur_behavior.InitScene();
            }
            catch (Exception ex)
            {
                MyExpception.HandleException(ex);
            }
            this.LogEnterScene("[SceneManagerClient] InitScene end");
            while (fixed_update_count == App.FixedUpdateCount)
                yield return null;
            PluginMM.obj.InitAllObjHeight();
            PluginMM.camera.Config();
            PluginMM.camera.StartFollow(null, false);
            if (PluginMM.scenario.IsLoading)
            {
                this.LogEnterScene("[SceneManagerClient] wait scenario loading");
                BaseMM.big_loading.SetLoadingTitle(Lang.GetString("t_loading_4"));
                while (PluginMM.scenario.IsLoading)
                    yield return null;
            }
            PluginMM.player_action.LogTollgateInfo(PlayerActionControl.SceneLoadPhrase.init_scenario_done, "", true);
        }
        PluginMM.player_action.LogTollgateInfo(PlayerActionControl.SceneLoadPhrase.load_complete, "", true);
        // Local scenes do not report entry completion to the server.
        if (!this.model.is_local_scene)
            this.model.SendEnterComplete();
        if (is_first_enter)
        {
            // Only the first entry requests logined data and waits for it before the scene is
            // marked ready.
            this.model.SendGetLoginedData();
            this.LogEnterScene("[SceneManagerClient] wait logined data");
            BaseMM.big_loading.SetLoadingTitle(Lang.GetString("t_loading_5"));
            while (!this.model.has_get_logined_data)
                yield return null;
        }
        this.LogEnterScene("[SceneManagerClient] DoLoadingComplete");
        this.model.is_ready = true;
        // On an offline reconnect, time_enter keeps its earlier value because the scene was never
        // rebuilt.
        if (!this._is_reconnect_offline)
            this.model.time_enter = Time.time;
        this.model.entry_index++;
        BaseApp.cur_scene_id = scene_id;
        if (is_first_enter)
        {
            PluginMM.FireOnPostFirstEnterScene();
            BaseMM.report.ReportPhase(GamePhase.FirstEnterScene, null);
            this._has_post_first_enter_scene = true;
        }
        PluginMM.mainui.ShowMainUI();

        if (!this._is_reconnect_offline)
        {
            // Waits for any transmit in progress to finish before the scenario and behaviour enter
            // the scene.
            while (this._is_transmit)
                yield return null;
            PluginMM.player_action.LogTollgateInfo(PlayerActionControl.SceneLoadPhrase.transmit_complete, "", true);
            this.LogEnterScene("[SceneManagerClient] DoEnterScene");
            // Each enter step has its own try block, so a failure in one does not skip the ones
            // after it.
            try
            {
                this._cur_behavior.InitScenario();
                PluginMM.scenario.EnterScene();
            }
            catch (Exception ex)
            {
                MyExpception.HandleException(ex);
            }
            try
            {
                Log.LogInfo("[SceneManagerClient] currentbehavior:{0}", this._cur_behavior);
                VFWatcher.Start(this._cur_behavior, "PreloadMainRole");
                this._cur_behavior.EnterScene();
                VFWatcher.Check();
            }
            catch (Exception ex)
            {
                Log.LogInfo("[SceneManagerClient] DoEnterScene:{0}", ex);
                MyExpception.HandleException(ex);
            }
            try
            {
                if (this.OnEnterScene != null)
                    this.OnEnterScene();
                if (this.guo != null)
                    this.guo();
            }
            catch (Exception ex)
            {
                MyExpception.HandleException(ex);
            }
        }
        yield return null;

        this.LogEnterScene("[SceneManagerClient] DoEnterScene end");
        old_pack = null;
        ItemCache.instance.ClearByMoveScene();
        SoundManager.RemoveAllSounds();
        // The quick unload and GC are skipped while a transmit is in progress.
        if (!this._is_transmit)
            BaseApp.UnloadUnusedAndGC_Fast();
        this.LogEnterScene("[SceneManagerClient] hide loading");
        if (screen_effect != null)
        {
            // Fades the overlay alpha from 1 to 0 over 0.3 seconds with circular ease-out, then
            // hides it.
            yield return Task.Call(screen_effect.ChangeAlpha(1f, 0f, Circ.easeOut, 0.3f, false));
            screen_effect.Hide();
        }
        BaseMM.big_loading.HideBigLoading();
        BaseMM.big_loading.ShowRandomSceneTip(false);
        if (is_first_enter)
            UIPreloader.Preload(10f);
        this.PreloadCsv();
        BaseMM.big_loading.SetErrorTitle(null);
        // Network receiving is fully unblocked only after loading has been hidden and the cleanup
        // is done.
        PluginApp.network.BlockRecvLuaCode = 0u;
        DownloadManager.NameList.Clear();
        this.LogEnterScene("[SceneManagerClient] DoMoveScene end");
    }
}
