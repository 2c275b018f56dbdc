/*
 * Partial TriggerRunner handlers that each read named arguments from a TriggerBase action and pass
 * them to the runner's _mgr, to PluginMM.static_obj or to PluginMM.scenario. Together they spawn,
 * kill, place and move objects, attach apple-tree and stone configs to a found GameObject,
 * register areas, and add, show or hide timers. When a required argument is bad or missing, a
 * handler reports it through SetError and returns before any manager call. ObjectAdd alone reads
 * the shared _event_obj_pos and _event_obj_rot fields, and it raises an error if no event position
 * is stored.
 */
using System.Collections.Generic;
using UnityEngine;

namespace scenario
{
    partial class TriggerRunner
    {
        /// <summary>
        /// Picks a spawn position in this order: the stored event position, then gen_pos, then
        /// area_id, then a random area chosen by area_name. A target that carries a BlockBehaviour
        /// is treated as an area, and count objects are spread over its block Rect. Any other
        /// target spawns exactly one object at its x/z position, turned to its y rotation.
        /// cloth_times is required on the gen_pos and area paths, while adorn_times may be absent.
        /// </summary>
        void ObjectAdd(TriggerBase act)
        {
            int difficulty = act.GetInt(this, "difficulty", 0);
            string template_id = act.GetString(this, "template_id", null);
            int intensity = act.GetInt(this, "intensity", 5);
            int team = act.GetInt(this, "team", 0);
            int[] cloth_times = act.GetIntArr(this, "cloth_times", true);
            int[] adorn_times = act.GetIntArr(this, "adorn_times", false);
            int count = act.GetInt(this, "count", 1);
            bool no_cull = act.HasArg("no_cull");
            int phase_id = act.GetInt(this, "phase_id", 0);
            bool use_event_pos = act.HasArg("event_pos");
            bool copy_effect = act.HasArg("copy_effect");
            Vector3 position;
            int rot;
            // The event-position path needs count to be 1 and a stored position. It spawns one
            // object there and never looks up an area.
            if (use_event_pos) {
                if (count != 1) {
                    this.SetError("脚本【trigger_object_add】参数错误，使用事件位置时count必须为1");
                    return;
                }
                if (!_event_obj_pos.HasValue) {
                    this.SetError("脚本【trigger_object_add】当前没有事件对象位置");
                    return;
                }
                position = _event_obj_pos.Value;
                rot = _event_obj_rot;
                this._mgr.ObjectAddSingle(difficulty, template_id, intensity, team, cloth_times, adorn_times, position.x,
                    position.z, rot, no_cull, phase_id);
                return;
            }
            string pos_obj_id = act.GetString(this, "gen_pos", null);
            if (pos_obj_id == null) {
                pos_obj_id = act.GetString(this, "area_id", null);
            }
            if (pos_obj_id == null) {
                string area_name = act.GetString(this, "area_name", null);
                if (area_name != null) {
                    // This is only consulted when neither gen_pos nor area_id is given. If
                    // GetRandomAreaId returns null, it reaches the same error as a missing id.
                    pos_obj_id = this._mgr.GetRandomAreaId(area_name);
                }
                if (pos_obj_id == null) {
                    this.SetError("脚本【trigger_object_add】参数错误，area_id或gen_pos参数为空");
                    return;
                }
            }
            GameObject pos_obj = TriggerBase.FindGameObject(pos_obj_id);
            if (pos_obj == null) {
                this.SetError("脚本【trigger_object_add】找不到ID为" + pos_obj_id);
                return;
            }
            if (cloth_times == null || cloth_times.Length == 0) {
                this.SetError("脚本【trigger_object_add】参数错误，cloth_times参数为空");
                return;
            }
            BlockBehaviour component = pos_obj.GetComponent<BlockBehaviour>();
            if (component != null) {
                Rect frame = component.GetBlockRect();
                this._mgr.ObjectAddMultip(difficulty, template_id, intensity, team, cloth_times, adorn_times, count, frame, no_cull, phase_id, copy_effect);
                return;
            }
            if (count != 1) {
                this.SetError("脚本【trigger_object_add】参数错误，非区域位置时count必须为1");
                return;
            }
            position = pos_obj.transform.position;
            // Only the yaw is kept, truncated to whole degrees, so 271.8 becomes 271.
            rot = (int)pos_obj.transform.eulerAngles.y;
            this._mgr.ObjectAddSingle(difficulty, template_id, intensity, team, cloth_times, adorn_times, position.x, position.z, rot, no_cull, phase_id);
        }


        /// <summary>
        /// The all flag kills every object by passing phase 0. Otherwise a nonzero phase_id kills
        /// that phase, and a phase_id of 0 falls back to the objects named by id or phase, which
        /// are killed one by one.
        /// </summary>
        void ObjectDead(TriggerBase act)
        {
            int phase_id;
            List<ObjBehaviour> objs;
            bool all = act.HasArg("all");
            if (all) {
                this._mgr.ObjectDeadAll(0, true);
                return;
            }
            phase_id = act.GetInt(this, "phase_id", 0);
            if (phase_id != 0) {
                this._mgr.ObjectDeadAll(phase_id, true);
            } else {
                objs = act.GetObjArrByObjIdOrPhaseId(this, true);
                foreach (ObjBehaviour ob in objs)
                    this._mgr.ObjectDead(ob);
            }


        }

        /// <summary>
        /// Builds an apple-tree config with defaults of one drop, probability 1.0 and buff 0, then
        /// attaches it to the target object. If the object is missing, the action ends silently.
        /// </summary>
        void AddAppleTree(TriggerBase act)
        {
            GameObject obj = act.GetGameObject(this, true);
            if (obj == null)
                return;

            static_obj.AppleTreeConfig ss = new static_obj.AppleTreeConfig();

            ss.drop_max = act.GetInt(this, "drop_max", 1);


            ss.drop_prob = act.GetFloat(this, "drop_prob", 1.0f);

            ss.drop_buff_id = act.GetInt(this, "drop_buff", 0);

            PluginMM.static_obj.AddAppleTree(obj, ss);

        }
        /// <summary>
        /// Follows the same pattern as AddAppleTree with a single block_value, which defaults to 0.
        /// </summary>
        void AddStone(TriggerBase act)
        {
            GameObject obj = act.GetGameObject(this, true);
            if (obj == null)
                return;

            static_obj.StoneConfig ss = new static_obj.StoneConfig();

            ss.block_value = act.GetInt(this, "block_value", 0);

            PluginMM.static_obj.AddStone(obj, ss);

        }

        /// <summary>
        /// Every area id is registered with the same full list of origin ids, so three area ids and
        /// two origins make three AddArea calls, each receiving both origins.
        /// </summary>
        void AddArea(TriggerBase act)
        {
            string[] originIds = act.GetStringArr(this, "area_origin_id", true, false);
            string[] areaIds = act.GetStringArr(this, "area_id", true, false);
            string areaId;
            for (int i = 0; i < areaIds.Length; i++) {

                areaId = areaIds[i];
                this._mgr.AddArea(areaId, originIds);
            }
        }
        /// <summary>
        /// The action trigger id is turned into a state index first. When that index is negative,
        /// no timer is created and no error is raised.
        /// </summary>
        void AddTimer(TriggerBase act)
        {
            int id = act.GetInt(this, "id", 0);

            int[] timer = act.GetIntArr(this, "time", false);
            int time;

            string action_id = act.GetString(this, "action", null);
            bool clear = act.GetInt(this, "clear", 0) != 0;
            int next_action = this._mgr.FindStateIdxByTriggerId(action_id, true);
            if (next_action >= 0)
            {
                // Several times mean one per difficulty, indexed from 1. With time 30,20,10,
                // difficulty 2 gives 20, and a difficulty outside the array uses timer[0] as the
                // SafeGet default.
                if (timer.Length > 1)
                {
                    entity.SceneBase scene = global::PluginMM.scene.model.scene_base;
                    time = global::ArrayUtils.SafeGet<int>(timer, scene.difficulty - 1, timer[0]);
                }
                else
                {
                    time = timer[0];
                }
                this._mgr.AddTimer(id, time, next_action, clear);
            }
        }

        void ShowTimer(TriggerBase act)
        {
            int id = act.GetInt(this, "id", 0);
            int r = act.GetInt(this, "rest", 0);
            int m = act.GetInt(this, "max", 10);
            // reverse defaults to on. A nonzero value passes 99999 as the last ShowTimer argument,
            // and zero passes 0.
            bool z = act.GetInt(this, "reverse", 1) != 0;
            int max = z ? 99999 : 0;
            global::PluginMM.scenario.ShowTimer(id, r, m, max);
        }

        void HideTimer(TriggerBase act)
        {
            global::PluginMM.scenario.HideTimer();
        }

        /// <summary>
        /// An explicit position wins; otherwise the position of the gen_pos object is used, and if
        /// neither is given the action fails with an error. Only x and z are applied.
        /// </summary>
        void ObjectPos(TriggerBase act)
        {
            List<ObjBehaviour> objs = act.GetObjArrByObjIdOrPhaseId(this, true);
            Vector3? pos = act.GetPos(this, false);
            if (pos == null)
            {
                ObjBehaviour ob = act.GetObjById(this, "gen_pos", false);
                if (ob == null)
                {
                    SetError("脚本【trigger_object_pos】参数错误，gen_pos参数不可省略");
                    return;
                }
                pos = ob.transform.position;
            }

            foreach (ObjBehaviour item in objs)
            {
                // The main role is moved through PluginMM.mainRole.LocalShunyi, while every other
                // object uses PlaySetPos.
                if (item.IsMainRole)
                {
                    PluginMM.mainRole.LocalShunyi(pos.Value.x, pos.Value.z);
                }
                else
                {
                    item.PlaySetPos(pos.Value.x, pos.Value.z);
                }
            }
        }

        /// <summary>
        /// Every object found starts moving toward the x/z of the required position, and the y
        /// value is ignored. A missing position ends the action without moving anything.
        /// </summary>
        void ObjectMove(TriggerBase act)
        {
            List<ObjBehaviour> objs = act.GetObjArrByObjIdOrPhaseId(this, true);
            Vector3? vector = act.GetPos(this, true);
            if (!vector.HasValue)
                return;
            foreach (ObjBehaviour item in objs)
            {
                item.StartMoveTo(vector.Value.x, vector.Value.z, null, 0u, true);
            }


        }

    }
}
