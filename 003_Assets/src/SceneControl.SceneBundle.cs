/*
 * Coroutines that load a scene's resource pack, wait for a bundle to finish and build it, then
 * create the scene's objects. LoadSceneBundle keeps its pack in _preload_scene_pack and
 * LoadOtherSceneBundle keeps its pack in _load_pack, and both collect dependencies before loading.
 * BuildSceneBundle waits on a bundle frame by frame, then builds it, applies the map mask and
 * makes it visible. TransportSceneAsync, for non-local scenes, waits for the main role before
 * creating scene objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using resource;
using entity;

partial class SceneControl : Control {
    public IEnumerator BuildSceneBundle(SceneBundle2 bundle) {
        LogEnterScene("SceneControl.BuildSceneBundle.开始");
        // Waiting yields one frame at a time, and the title is set only when the bundle is not
        // ready on entry.
        if (!bundle.IsDone) {
            LogEnterScene("SceneControl.BuildSceneBundle.等待载入完成");
            BaseMM.big_loading.SetLoadingTitle(Lang.GetString("进入下一场景..."));
            while (!bundle.IsDone) {
                yield return null;
            }
        }
        LogEnterScene("SceneControl.BuildSceneBundle.解包完成");
        bundle.Build();
        // A build error is only logged and shown on the loading screen, and the mask, visibility
        // and picture steps still run afterwards.
        if (bundle.HasError) {
            Log.LogError("SceneControl.BuildSceneBundle.解包错误");
            BaseMM.big_loading.SetErrorTitle(Lang.GetString("错误解包") + "：" + bundle.ErrorItem.BaseName);
        }
        if (!bundle.dont_load_mask) {
            byte[] tex_data = bundle.GetMapMask();
            // If the mask data is null, InitMapMask is skipped and the build goes on without a
            // mask.
            if (tex_data == null) {
                Log.LogError("SceneControl.BuildSceneBundle.加载图片Maska失败");
            } else {
                LogEnterScene("SceneControl.BuildSceneBundle.LoadAssetSynchronous 加载图片Maska");
                InitMapMask(tex_data);
            }
        }
        LogEnterScene("SceneControl.BuildSceneBundle.加载图片Maska Success");
        BaseMM.big_loading.SetLoadingTitle(Lang.GetString("载入资源"));
        bundle.Visible = true;
        InitScenePicture();
        LogEnterScene("SceneControl.BuildSceneBundle.完成");
    }

    public IEnumerator TransportSceneAsync() {
        LogEnterScene("捏了一更结构体： scene_base：");
        // 把需要回收的一线Buffer列表清空
        _transmit_list.Clear();
        entity.SceneBase sb = model.scene_base;
        // Local scenes skip the wait for the main role, and the role lookup and its log happen
        // only for non-local scenes.
        if (!model.is_local_scene) {
            if (!PluginMM.mainRole.HasMainRoleAppear) {
                LogEnterScene("TransportSceneAsync.等待主角出现");
                BaseMM.big_loading.SetLoadingTitle(Lang.GetString("等待主角..."));
                while (!PluginMM.mainRole.HasMainRoleAppear) {
                    yield return null;
                }
            }
            ObjBehaviour behaviour = PluginMM.mainRole.GetMainRole();
            if (behaviour == null) {
                Log.LogError("TransportSceneAsync找不到主角");
            } else {
                ObjData main_data = behaviour.Data;
                LogEnterScene("创建主角", main_data.aoi_id, main_data.Pos2);
            }
        }
        BaseMM.big_loading.SetLoadingTitle(Lang.GetString("创建景物..."));
        List<entity.SceneAoi> list = DBUtils.GetSceneAoiListBySceneId(sb.id);
        foreach (entity.SceneAoi aoi in list) {
            // Only aoi entries with phase_id 0 are created here, and all other phases are skipped.
            if (aoi.phase_id == 0) {
                ObjBehaviour objBehaviour = AddSceneAoiObj(aoi, false, 0, 0, false);
            }
        }
        LogEnterScene("创建其他人");
    }

    public IEnumerator LoadSceneBundle(int scene_id) {
        Log.LogGameState("LoadSceneBundle, scene_id:{0}", scene_id);
        entity.SceneBase scene_base = DB.SceneBaseMap[scene_id];
        // An out-of-preview scene ends the coroutine before a pack is created, so
        // _preload_scene_pack keeps its earlier value.
        if (PluginAppLoader.pv_IsOutOfPreview(scene_base)) {
            yield break;
        }
        SceneResPack scenePack = new SceneResPack(scene_base, false, false);
        _preload_scene_pack = scenePack;
        ISceneBehavior sceneBehavior = GetBehaviour(scene_base.scene_sort_id);
        // Dependencies are added to the pack before LoadAll, so they load as part of the same
        // pack.
        sceneBehavior.CollectDepends(scenePack);
        yield return Task.Call(scenePack.LoadAll());
    }

    public IEnumerator LoadOtherSceneBundle(int scene_id, bool is_fastest) {
        Log.LogGameState("加载场景,level_id:{0}, is_fastest:{1}", scene_id, is_fastest);
        entity.SceneBase scene_base = DB.SceneBaseMap[scene_id];
        SceneResPack scenePack = new SceneResPack(scene_base, is_fastest, true);
        _load_pack = scenePack;
        // On low memory no dependencies are collected, so only the pack's own resources are
        // loaded.
        if (!QualityUtils.IsLowMem) {
            ISceneBehavior sceneBehavior = GetBehaviour(scene_base.scene_sort_id);
            sceneBehavior.CollectDepends(scenePack);
        }
        yield return Task.Call(scenePack.LoadAll());
    }
}
