/*
 * Carries out individual scenario trigger actions on scene objects and on scenes. Most object
 * handlers get their targets from GetObjArrByObjIdOrPhaseId, read one argument from the trigger
 * with a default, and apply that value to each target in turn. The scene enter, leave and transmit
 * handlers set _is_end before passing control to the scene module. ObjectAttack, ObjectTalk and
 * LoadAnimFile are coroutines that yield once and do nothing else.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

// 这里是剧情的执行器
namespace scenario {
    // 剧情的执行器
    partial class TriggerRunner {
        [MethodImpl (MethodImplOptions.NoInlining)]
        void ObjectVisible(TriggerBase act) {
            var arr = act.GetObjArrByObjIdOrPhaseId(this);
            // Any nonzero visible value shows the targets, and a missing argument defaults to 0,
            // which hides them.
            var bvisible = 0 != act.GetInt(this, Cmd.visible, 0);

            foreach (var obj in arr) {
                obj.AppearVisibleLogic = bvisible;
            }
        }

        ////////////////////////////////////////////////////////
        //  剧情trigger的实现
        /////////////////////////////////////////////////////////
        [MethodImpl (MethodImplOptions.NoInlining)]
        void ObjectPlayAnim(TriggerBase act) {
            var anim = act.GetString(this, Cmd.anim);

            // When the anim argument is absent, the targets are not looked up and no animation
            // plays.
            if (anim != null) {
                var arr = act.GetObjArrByObjIdOrPhaseId(this);
                foreach (var obj in arr) {
                    obj.PlayAnim(anim);
                }
            }
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        void ObjectLookAt(TriggerBase act) {
            Vector3 tPos = Vector3.zero;
            bool bIsLookAtObj = false;

            // obj takes precedence over gObj. If obj is present but does not resolve, gObj is not
            // checked and the handler does nothing.
            if (act.HasArg(Cmd.obj)) {
                var obj1 = act.GetObjById(this, Cmd.obj, false);
                if (obj1 != null) {
                    tPos = obj1.CenterPos;
                    bIsLookAtObj = true;
                }
            } else if (act.HasArg(Cmd.gObj)) {
                GameObject gobj = act.GetGameObject(this, Cmd.gObj);

                if (gobj != null) {
                    tPos = gobj.transform.position;
                    bIsLookAtObj = true;
                }
            }

            // Returning here keeps objects from turning toward the default zero position when no
            // look target was found.
            if (!bIsLookAtObj) {
                return;
            }

            var arr = act.GetObjArrByObjIdOrPhaseId(this);
            foreach (var obj in arr) {
                obj.LookAt(tPos);
            }
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        void ObjectCamp(TriggerBase act) {
            var arr = act.GetObjArrByObjIdOrPhaseId(this);
            // A missing camp argument sets every target to camp 0.
            var camp = act.GetInt(this, Cmd.camp, 0);
            foreach (var obj in arr) {
                obj.SetCamp(camp);
            }
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        void ObjectStop(TriggerBase act) {
            var arr = act.GetObjArrByObjIdOrPhaseId(this);
            // A nonzero movement value stops the targets, and 0 (also the default) releases them.
            bool stop = (0 != act.GetInt(this, Cmd.movement, 0));
            bool hasMainRole = false;
            foreach (var obj in arr) {
                obj.SetStop(stop);
                if (obj.IsMainRole) {
                    hasMainRole = true;
                }
            }

            // 如果剧情对象中包含自己，那么同时锁定输入
            if (hasMainRole) {
                // The same flag drives the input lock, so a release with movement 0 also unlocks
                // the main role's input.
                PluginMM.mainRole.LockInput(stop);
            }
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        IEnumerator ObjectAttack(TriggerBase act) {
            // Yields one frame and finishes without making any object attack.
            yield return null;
        }

        // 添加一个技能
        [MethodImpl (MethodImplOptions.NoInlining)]
        void ObjectAddSkill(TriggerBase act) {
            var obj = act.GetObjById(this, Cmd.obj, true);
            if (obj == null) {
                return;
            }

            // A target other than the main role records the tmpSkill_1 error and adds no skills.
            if (!obj.IsMainRole) { // 暂时只支持主角
                SetError(Cmd.tmpSkill_1);
                return;
            }

            var prof = act.GetInt(this, Cmd.prof, 0);
            // A prof of 0 means no profession filter. Otherwise a mismatch returns silently: for
            // example, prof 3 against an appearance prof of 2 adds nothing and reports no error.
            if (0 != prof) {
                RoleAppearData appearData = obj.Data.appear as RoleAppearData;
                if (appearData.prof != prof) {
                    return;
                }
            }

            var skillArr = act.GetIntArr(this, Cmd.skillIds, false);
            ObjSkillData skillData = new ObjSkillData();
            // Each listed id is added at level argument 1, and the whole list goes to SetTmpSkill
            // as one ObjSkillData.
            for (int i = 0; i < skillArr.Length; ++i) {
                var skillId = skillArr[i];
                skillData.AddSkill(skillId, 1);
            }
            global::PluginMM.skill.model.SetTmpSkill(skillData);
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        IEnumerator ObjectTalk(TriggerBase act) {
            yield return null;
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        void ObjectSetLastId(TriggerBase act) {
            var id = act.GetString(this, Cmd.obj);
            // The scenario id is attached to the most recently created local object, so it only
            // affects whichever object was spawned last.
            var localId = global::PluginMM.obj.GetLastLocalAoiId();
            var behaviour = global::PluginMM.obj.GetObject(localId);
            if (behaviour != null) {
                behaviour.ObjId = id;
            }
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        void ObjectSetHeadState(TriggerBase act) {
            var objArr = act.GetObjArrByObjIdOrPhaseId(this);
            var stateStr = act.GetString(this, Cmd.state);
            // A missing or unparsable state string falls back to ObjHeadState.None.
            var state = global::EnumUtils.Parse<ObjHeadState>(stateStr, ObjHeadState.None);

            foreach (var obj in objArr) {
                obj.SetHeadState(state);
            }
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        void ObjectSetAI(TriggerBase act) {
            var objArr = act.GetObjArrByObjIdOrPhaseId(this);
            var objAIStr = act.GetString(this, Cmd.aiType);
            // A missing or unparsable AI string falls back to ObjAIType.Default.
            var objAiType = global::EnumUtils.Parse<ObjAIType>(objAIStr, ObjAIType.Default);
            foreach (var obj in objArr) {
                obj.SetAIType(objAiType);
            }
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        void ObjectSetSmallMapIcon(TriggerBase act) {
            var objArr = act.GetObjArrByObjIdOrPhaseId(this);
            int showIconId = act.GetInt(this, Cmd.mapIcon, 0);
            foreach (var obj in objArr) {
                // Icons are keyed by each target's aoi_id. A missing mapIcon argument passes icon
                // id 0.
                global::PluginMM.small_map.AddLocalMapItem(obj.Data.aoi_id, showIconId, true);
            }
        }

        // 加载对象的动作动画
        [MethodImpl (MethodImplOptions.NoInlining)]
        IEnumerator LoadAnimFile(ObjBehaviour obj, global::obj.ObjAnimType type) {
            yield return null;
        }

        // 切入进入场景
        [MethodImpl (MethodImplOptions.NoInlining)]
        void SceneEnter(TriggerBase act) {
            int scene_id = act.GetInt(this, Cmd.sceneId, 0);
            // _is_end is set before EnterScene is called, so it is already set while the scene
            // change runs.
            _is_end = true;
            global::PluginMM.scene.EnterScene(scene_id);
        }

        // 退出当前场景
        [MethodImpl (MethodImplOptions.NoInlining)]
        void SceneLeave(TriggerBase act) {
            _is_end = true;
            global::PluginMM.scene.LeaveCurrentBehaviour();
        }

        // 预加载一个场景
        [MethodImpl (MethodImplOptions.NoInlining)]
        private void PreLoadScene(TriggerBase act) {
            int scene_id = act.GetInt(this, Cmd.sceneId, 0);
            global::PluginMM.scene.PreLoadScene(scene_id);
        }

        // 剧情结束的时候记得送一个场景（类似瞬间移动一样）
        [MethodImpl (MethodImplOptions.NoInlining)]
        void SceneTransmit(TriggerBase act) {
            int scene_id = act.GetInt(this, Cmd.sceneId, 0);
            int read_map = act.GetInt(this, Cmd.change, 0);
            // The delay and the change value read as read_map are passed unchanged to
            // TransmitScene. A missing delay defaults to 0.
            float delay = act.GetFloat(this, Cmd.delay, 0f);
            _is_end = true;
            global::PluginMM.scene.TransmitScene(scene_id, read_map, delay);
        }
    }
}
