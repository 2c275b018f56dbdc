/*
 * Decides which scene objects are drawn, using object type, camp and distance from the main role,
 * and handles local-AI deaths such as killing monsters or fall-off. IsVisibleImportant marks
 * objects that stay visible; both GetAppearVisibleSetting and the distance pass rely on it, and
 * IsVisibleCanChange leaves out objects whose visibility is fixed. UpdateObjectVisibleByDistance
 * runs at most every 0.2 seconds on a snapshot of _obj_map and makes at most three shows and three
 * hides per pass. The LocalAI methods end objects through SetObjDie.
 */
using UnityEngine;
using System.Collections.Generic;


internal partial class ObjectControl : Control
{
    public bool IsVisibleImportant(ObjData data)
    {
        // gui_object wins over any aoi_type.
        if (data.gui_object) return true;

        switch (data.aoi_type)
        {
            case entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER:
                // Only kpy monsters and MOBA towers or homes are important, so ordinary monsters
                // can still be culled by distance.
                if (ObjUtils.kpy(data)) return true;
                if (ObjUtils.IsMobaTowerOrHome(data)) return true;
                return false;

            case entity.AoiObjectType.AOI_OBJECT_TYPE_ID_TRIGGER:
            case entity.AoiObjectType.AOI_OBJECT_TYPE_ID_ICON_TRIGGER:
            case entity.AoiObjectType.AOI_OBJECT_TYPE_ID_SCENARIO:
            case entity.AoiObjectType.AOI_OBJECT_TYPE_ID_COLLECT:
            case entity.AoiObjectType.AOI_OBJECT_TYPE_ID_BOSS_MODEL:
                return true;

            case entity.AoiObjectType.AOI_OBJECT_TYPE_ID_THROW_ITEM:
                return false;
        }
        return false;
    }

    //获取 Appear 物体表现是否false，如果是false，就不显示对象
    public bool GetAppearVisibleSetting(ObjData data)
    {
        if (data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_TRAP)
        {
            // A trap whose res_id is 0 is hidden; base_id is used directly as the key into
            // TrapBaseMap.
            if (DB.TrapBaseMap[data.base_id].res_id == 0)
                return false;
        }

        // 场景中的重要对象在默认显示的时候也强制显示
        if (IsVisibleImportant(data))
        {
            return true;
        }

        // 特定类型特殊处理
        if (IsVisibleCanChange(data) == false)
            return true;

        // Reached only by objects that are not important and whose visibility may change; they
        // share the one _other_appear_visible_setting.
        return _other_appear_visible_setting;
    }

    public void SetAppearVisibleDistanceAll()
    {
        ObjBehaviour[] objs = GetAllObject();
        for (int i = 0; i < objs.Length; i++)
        {
            ObjBehaviour obj = objs[i];
            // Sets the distance flag on every object, so anything hidden by distance becomes
            // visible again.
            obj.AppearVisibleDistance = true;
        }
    }

    void UpdateObjectVisibleByDistance()
    {
        if (_show_all_obj)
            return;

        if (!EnableVisiblebyDistance)
            return;

        if (mygui2.UIChain.HideScene && !PluginMM.scene.IsPkScene)
            return;

        // The next time is set below only after main role data is found, so a missing main role is
        // retried on the next call.
        if (Time.time < _time_update_visible)
            return;

        ObjData main_data = PluginMM.mainRole.GetMainRoleData();
        if (main_data == null || main_data.appear == null)
            return;

        float dt = 0.2f;
        _time_update_visible = Time.time + dt;

        // 计算近的时，要考虑阵营
        int camp_id = main_data.zhenyin;

        // With this set, same-camp objects that have appear data are hidden at once and kept out
        // of the sort, so the three-per-pass hide limit does not apply to them.
        bool hide_alliance = PluginMM.scene.IsPvpScene && !BaseApp.config.show_alliance;

        // 收集临时对象
        List<ObjBehaviour> delay_list = _tmp_list;
        // The shared _tmp_list is reused for each pass, so it must be cleared first.
        delay_list.Clear();

        // 取得一个快照
        ObjBehaviour[] _obj_list = _obj_map.Values;

        for (int i = 0; i < _obj_list.Length; i++)
        {
            ObjBehaviour obj = _obj_list[i];
            ObjData data = obj.Data;

            if (IsVisibleCanChange(data) == false)
                continue;

            if (hide_alliance && data.appear != null && data.zhenyin == camp_id)
            {
                obj.AppearVisibleDistance = false;
                continue;
            }

            // Squared distance avoids a square root and is compared with dist_sq below.
            obj.tmp_dist_sq = (data.pos - main_data.pos).sqrMagnitude;
            delay_list.Add(obj);
        }

        // The index i is then used as a rank against max_3d_model, so this order decides which
        // near objects get a model slot.
        PluginMM.obj.SortByDistance(delay_list);

        int max_show_per_update = 3;
        int max_hide_per_update = 3;
        int max_dist = 17;
        // 17 * 17 = 289: an object 16 units away (256) counts as near, and one 18 units away (324)
        // counts as far.
        int dist_sq = max_dist * max_dist;
        int max_3d_model = BaseApp.config.max_3d_model;
        int delay_count = delay_list.Count;

        int show_count = 0;
        int hide_count = 0;

        for (int i = 0; i < delay_count; i++)
        {
            var obj = delay_list[i];

            if (obj.tmp_dist_sq < dist_sq)
            {
                // Important near objects are shown with no show limit, but they still add to
                // show_count and take up a rank index.
                if (IsVisibleImportant(obj.Data))
                {
                    if (!obj.AppearVisibleDistance)
                    {
                        obj.AppearVisibleDistance = true;
                        show_count++;
                    }
                }
                else if (i < max_3d_model)
                {
                    // Inside the model budget, at most three objects are shown per pass. With
                    // max_3d_model 10 and ten near objects all hidden, it takes four passes (about
                    // 0.8 s) to show them all.
                    if (show_count < max_show_per_update && !obj.AppearVisibleDistance)
                    {
                        obj.AppearVisibleDistance = true;
                        show_count++;
                    }
                }
                else if (hide_count < max_hide_per_update && obj.AppearVisibleDistance)
                {
                    // Near objects ranked past max_3d_model are hidden, sharing the three-per-pass
                    // hide budget.
                    hide_count++;
                    obj.AppearVisibleDistance = false;
                }
            }
            else if (hide_count < max_hide_per_update && obj.AppearVisibleDistance)
            {
                // Far objects use the same hide budget, so a large group leaving range is hidden
                // over several passes.
                hide_count++;
                obj.AppearVisibleDistance = false;
            }
        }
    }

    void OnNickPrefixsChange()
    {
        ObjBehaviour[] _obj_list = _obj_map.Values;
        for (int i = 0; i < _obj_list.Length; i++)
        {
            ObjBehaviour obj = _obj_list[i];
            // Refreshes the nick shown in each object's head info.
            obj.UpdateHead_Nick();
        }
    }

    /// <summary>
    /// 设置对象的可见区域
    /// 其他的设置改为使用logic 接口设置
    /// </summary>
    public void SetAppearVisibleLogic(int aoi_type, bool bShow)
    {
        ArrayDictionaryT<int, ObjBehaviour> obj_map = _obj_map;
        // 取得一个快照
        ObjBehaviour[] _obj_list = obj_map.Values;


        for (int i = 0; i < _obj_list.Length; i++)
        {
            ObjBehaviour obj = _obj_list[i];
            ObjData data = obj.Data;

            // Only an exact aoi_type match is changed, and the body and head info flags are always
            // set together.
            bool zhenyin_show = data.aoi_type == aoi_type;
            if (zhenyin_show != true)
                continue;

            obj.AppearVisibleLogic = bShow;
            obj.HeadInfoVisibleLogic = bShow;
        }
    }

    public void Sceneario_OnBossEvent(string type)
    {
    }

    public void LocalAI_KillAllMonsters(bool kill_boss = true, int camp_id = 0)
    {
        if (PluginMM.scene.IsLocalAI == false)
            return;

        // 取得一个快照
        ObjBehaviour[] _obj_list = GetAllObject();
        for (int i = 0; i < _obj_list.Length; i++)
        {
            var obj = _obj_list[i];
            ObjData data = obj.Data;

            if (data.aoi_type != entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER)
                continue;

            // camp_id 0 matches every camp.
            bool bCampIdCheck = (camp_id == 0 || data.zhenyin == camp_id);
            if (bCampIdCheck == false)
                continue;

            bool b;
            if (kill_boss == true)
            {
                b = true;
            }
            else
            {
                // With kill_boss false, kpy monsters are spared.
                b = !ObjUtils.kpy(data);
            }

            if (b == true)
            {
                LocalAI_KillObj(obj);
            }
        }
    }

    public void LocalAI_KillObj(ObjBehaviour obj)
    {
        if (PluginMM.scene.IsLocalAI == false)
            return;

        // Objects that are already dead are skipped, so SetObjDie is not run twice.
        if (!obj.IsAlive)
            return;

        // DieTime and the time given to SetObjDie both come from the game clock.
        obj.DieTime = TimeUtils.GetGameTimeMs();
        SetObjDie(obj, TimeUtils.GetGameTimeMs(), null);
    }

    public void LocalAI_CheckFallOff()
    {
        if (PluginMM.scene.IsLocalAI == false)
            return;

        ObjBehaviour[] _obj_list = GetAllObject();
        for (int i = 0; i < _obj_list.Length; i++)
        {
            var obj = _obj_list[i];
            LocalAI_CheckFallOff(obj);
        }
    }

    public void LocalAI_CheckFallOff(ObjBehaviour obj)
    {
        // Unlike the overload above, this one does not check IsLocalAI, so the caller decides when
        // it runs.
        if (false == obj.IsAlive)
            return;

        ObjData data = obj.Data;

        if (false == ObjUtils.IsFighter(data.aoi_type))
            return;

        if (false == PluginMM.scene.IsPosFallOff(data.pos))
            return;

        // kpy objects never die from falling off.
        if (ObjUtils.kpy(data))
            return;

        // Dies with time 0, whereas LocalAI_KillObj passes the current game time.
        SetObjDie(obj, 0, null);

        if (obj.IsMainRole)
        {
            // The camera stops following the main role before FallOff runs, so it no longer tracks
            // it.
            PluginMM.camera.StopFollow();
        }

        obj.FallOff();
    }

    void TaskUpdateEvent()
    {
        ObjBehaviour[] _obj_list = _obj_map.Values;
        for (int i = 0; i < _obj_list.Length; i++)
        {
            ObjBehaviour obj = _obj_list[i];
            // Only ICON_TRIGGER objects reload their wanfa data.
            if (obj.Data.aoi_type != entity.AoiObjectType.AOI_OBJECT_TYPE_ID_ICON_TRIGGER) continue;

            obj.OnLoadWanfaData();
        }
    }

}
