/*
 * Scene behavior for the outdoor Benfu scene type, registered with the scene manager at app init.
 * It picks UI and button modes and decides camps between objects. It also drives a "lead_quest_to"
 * minimap guide effect for two tasks. When a task reaches status 1, the effect plays at a fixed
 * position once per scene visit. It stops when the task reaches status 2, or when the main role
 * targets that task's NPC. EnterScene resets the once-only flags and sets _in_scene, so task
 * updates arriving outside the scene are ignored.
 */
using UnityEngine;
using entity;

class OutdoorBenfuControl : SceneBehavior {

    public OutdoorBenfuModel model;

    bool has_played_effect1;
    bool has_played_effect2;

    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.OutDoorBenfu;
    }

    public override MainButtonMode GetMainButtonMode()
    {
        // Every path below overwrites this value.
        MainButtonMode result = 0;
        do
        {
            // Only scene 20001 outside the editor gets AutoPlay alone; other scene ids, and any
            // scene in the editor, also get Setting.
            if (PluginMM.scene.model.scene_id != 20001)
            {
                result = (MainButtonMode.AutoPlay | MainButtonMode.Setting);
                break;
            }

            if(Application.isEditor)
            {
                result = (MainButtonMode.AutoPlay | MainButtonMode.Setting);
                break;
            }

            result = MainButtonMode.AutoPlay;
        }
        while(false);
        return result;
    }

    public override void OnAppInit()
    {
        PluginMM.task.model.TaskUpdateEvent += HandleTaskUpdateEvent;
        // Target changes are handled even outside this scene, since that handler has no _in_scene
        // guard.
        PluginMM.mainRole.TargetChangeEvent += HandleTargetChangeEvent;
        PluginMM.scene.RegisterBehavior(entity.SceneDefs.SCENE_SORT_ID_OUTDOOR_BENFU, this);
    }

    void HandleTargetChangeEvent()
    {
        ObjBehaviour obj = null;
        CharacterTask task1 = null;
        CharacterTask task2 = null;

        // Each block is independent: it needs its task in status 1 and a current target that is
        // the NPC with the matching base id. Both blocks stop the same named effect, so either one
        // clears the single guide.
        do
        {
            task1 = PluginMM.task.model.GetOwnTask(1001201);
            if (task1 == null || task1.status != 1) break;

            obj = PluginMM.mainRole.GetMainRoleTarget();
            if (obj == null) break;
            if (obj.Data.aoi_type != entity.AoiObjectType.AOI_OBJECT_TYPE_ID_NPC) break;
            if (obj.Data.base_id != 20012001) break;

            PluginMM.mainui.small_map.StopEffect("lead_quest_to");
        }
        while(false);

        do
        {
            task2 = PluginMM.task.model.GetOwnTask(1001202);
            if (task2 == null || task2.status != 1) break;

            obj = PluginMM.mainRole.GetMainRoleTarget();
            if (obj == null) break;
            if (obj.Data.aoi_type != entity.AoiObjectType.AOI_OBJECT_TYPE_ID_NPC) break;
            if (obj.Data.base_id != 20012002) break;

            PluginMM.mainui.small_map.StopEffect("lead_quest_to");
        }
        while(false);
    }

    void HandleTaskUpdateEvent()
    {
        CharacterTask task1 = null;
        CharacterTask task2 = null;

        // Task updates while outside the scene are dropped entirely, including stops.
        if (!_in_scene) return;

        task1 = PluginMM.task.model.GetOwnTask(1001201);
        if (task1 != null)
        {
            // The flag keeps repeated updates during status 1 from replaying the effect; it resets
            // only in EnterScene.
            if (task1.status == 1 && !has_played_effect1)
            {
                has_played_effect1 = true;
                PluginMM.mainui.small_map.PlayEffect("lead_quest_to", "NpcEffect", new Vector3(30, 0, 76));
            }
            else if (task1.status == 2)
            {
                PluginMM.mainui.small_map.StopEffect("lead_quest_to");
            }
        }

        task2 = PluginMM.task.model.GetOwnTask(1001202);
        // A missing second task ends the handler; the first task has already been handled.
        if (task2 == null) return;

        if (task2.status == 1 && !has_played_effect2)
        {
            has_played_effect2 = true;
            PluginMM.mainui.small_map.PlayEffect("lead_quest_to", "NpcEffect", new Vector3(73, 0, 17));
        }
        else if (task2.status == 2)
        {
            PluginMM.mainui.small_map.StopEffect("lead_quest_to");
        }
    }

    public override void EnterBehavior()
    {
    }

    public override void EnterScene()
    {
        VFWatcher.OnHit(this, "bfdp");
        _in_scene = true;
        // Cleared on each entry so both guide effects can play again on this visit.
        has_played_effect1 = false;
        has_played_effect2 = false;
        PluginMM.obj.InitFakePlayerAction();
    }

    public override void LeaveScene()
    {
        _in_scene = false;
    }

    public override void LeaveBehavior()
    {
    }

    bool _in_scene;	

    /// <summary>
    /// Tracing the branches: NPC vs non-NPC gives Enemy; non-NPC vs non-NPC and NPC vs NPC give
    /// Friend; non-NPC vs NPC reaches the final Enemy. The result is Enemy exactly when one side is
    /// an NPC and the other is not.
    /// </summary>
    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        ObjCampType result = default(ObjCampType);
        do
        {
            if (self.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_NPC && target.aoi_type != entity.AoiObjectType.AOI_OBJECT_TYPE_ID_NPC)
            {
                result = ObjCampType.Enemy;
                break;
            }

            if (self.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_NPC || target.aoi_type != entity.AoiObjectType.AOI_OBJECT_TYPE_ID_NPC)
            {
                result = ObjCampType.Friend;
                break;
            }

            result = ObjCampType.Enemy;
        }
        while(false);
        return result;
    }    
}
