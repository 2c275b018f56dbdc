/*
 * Decides whether an object's model is shown and builds its appearance the first time it becomes
 * visible, then applies scene- and type-specific adjustments. CheckAppearVisible2 combines three
 * visibility flags with overrides keyed on scene sort id and aoi type. It creates _appear lazily
 * and only while visible, then pushes the final flag to the appearance, the temporary appearance,
 * beast particles and any attachment. UpdateAppear does per-frame upkeep: it updates the
 * attachment, clears expired fire and drug path targets, and runs a random idle timer that starts
 * the dragon roar played by _Roar.
 */
using UnityEngine;
using System;
using obj;
using entity;
using PackJb;


public partial class ObjBehaviour : MonoBehaviour
{
    void CheckAppearVisible2()
    {
        if (!ObjUtils.HasAppear(_data))
            return;

        // Scene sort 53 returns before any visibility state is touched, so everything keeps its
        // previous state.
        if (PluginMM.scene.model.scene_base.scene_sort_id == 53)
            return;

        // All three flags must hold; a gui_object then forces visibility regardless of them.
        bool visible = _appear_visible_distance && _appear_visible_logic && _appear_visible_setting;

        if (Data.gui_object)
            visible = true;

        // Applies only to aoi type 5 objects with no appearance yet. A dead one that the scene
        // behaviour removes is hidden, and in scene sort 2 an aoi id listed in the task's
        // arrived_ids is hidden.
        if (_appear == null && Data.aoi_type == 5)
        {
            if (IsDead && _scene_behavior.RemoveDead(this))
                visible = false;

            if (PluginMM.scene.model.scene_base.scene_sort_id == 2)
            {
                PackJb.JBTask jb_task = PluginMM.jiebiao.model.TaskInfo;
                if (jb_task != null && jb_task.arrived_ids != null && jb_task.arrived_ids.Contains((uint)Data.aoi_id))
                    visible = false;
            }
        }

        if (PluginMM.scene.model.scene_base.scene_sort_id == 58)
        {
            // In scene sort 58 only aoi type 8 is visible, overriding every earlier result
            // including gui_object.
            visible = _data.aoi_type == 8;
        }

        if (visible && _appear == null)
        {
            // Aoi type 10 builds fresh trap appear data from base_id, replacing whatever appear
            // data was there.
            if (_data.aoi_type == 10)
            {
                TrapAppearData trap_appear = new TrapAppearData();
                trap_appear.SetBaseId(_data.base_id);
                _data.appear = trap_appear;
            }

            if (_data.appear == null)
            {
                // When RequestAppearData returns true the method exits before any visibility is
                // applied below.
                if (RequestAppearData())
                    return;
            }
            else
            {
                // In scene sort 12 a moba tower gets base id 90006999 if its camp relative to the
                // main role is Friend, else 90006998. The appear data is re-keyed to that id
                // before the appearance is created from it.
                if (PluginMM.scene.model.scene_base.scene_sort_id == 12 && ObjUtils.IsMobaTower(Data))
                {
                    if (_scene_behavior.GetCamp(PluginMM.mainRole.GetMainRoleData(), Data) == ObjCampType.Friend)
                        _data.base_id = 90006999;
                    else
                        _data.base_id = 90006998;

                    _data.appear.SetBaseId(_data.base_id);
                }

                ObjAppearData appear_data = _data.appear;
                _appear = ObjUtils.CreateAppear(appear_data);
                _appear.SetMaster(this);

                // Role appearances use body layer 22 for the main role and 20 for everyone else.
                if (_appear is RoleAppear)
                {
                    (_appear as RoleAppear).body_layer = IsMainRole ? 22 : 20;
                }

                _appear.Init(gameObject, true);

                if (Data.aoi_type == 5)
                {
                    MonsterBase monster_base = DB.MonsterBaseMap[Data.base_id];
                    string appear_texiao = monster_base.appear_texiao;

                    // The appear effect plays once per aoi id, tracked in _appeared_monster_aois,
                    // so recreating the same monster's appearance does not replay it. Dead
                    // monsters never play it.
                    if (!IsDead && !string.IsNullOrEmpty(appear_texiao) && !_appeared_monster_aois.Contains(Data.aoi_id))
                    {
                        SceneEffect.PlayPosEffect(appear_texiao, Data.pos);
                        _appeared_monster_aois.Add(Data.aoi_id);
                    }

                    int effect_id = _scene_behavior.GetMonsterAttachParticalID(monster_base);
                    if (!IsDead && effect_id > 0)
                    {
                        AddMonsterAttachEffect(effect_id);
                    }

                    // A dead monster gets appear_type 0; a live one takes the monster table's
                    // value.
                    if (IsDead)
                        _appear.appear_type = 0;
                    else
                        _appear.appear_type = monster_base.appear_type;
                }

                if (Data.aoi_type == 3
                    && PluginMM.scene.model.scene_base.scene_sort_id != 1
                    && PluginMM.scene.model.scene_base.scene_sort_id != 16)
                {
                    // For aoi type 3 outside scene sorts 1 and 16, horse_id is zeroed on the
                    // appear data before SetData passes it to the appearance.
                    RoleAppearData common_appear = appear_data as RoleAppearData;
                    common_appear.horse_id = 0;
                }

                _appear.SetData(appear_data, _data);
                _appear.FixedModelTimes = ObjUtils.GetAppearModelTimes(_data);
                _appear.DynamicModelTimes = _buff_model_times;

                SendMoveTypeNotice();

                if (IsDead)
                {
                    Notice(ObjNotice.OnDead);
                }

                // An active transform res id that differs from the current one overwrites res_id
                // on the appear data; this runs after SetData.
                if (_buffer_attrib.BianshenResID > 0 && _data.appear.res_id != _buffer_attrib.BianshenResID)
                {
                    _data.appear.res_id = _buffer_attrib.BianshenResID;
                }

                if (IsMainRole)
                {
                    PrepareNormalAttackAnim();
                }

                NvshenAppearData nvshen_appear = Data.appear as NvshenAppearData;
                if (nvshen_appear != null)
                {
                    string anim_fname = null;
                    // Maps yueqi_id to a looping custom animation: ids 1 and 5 share yueqi1, and
                    // any unlisted id plays nothing.
                    switch (nvshen_appear.yueqi_id)
                    {
                        case 1:
                        case 5:
                            anim_fname = "yueqi1";
                            break;
                        case 2:
                            anim_fname = "yueqi2";
                            break;
                        case 3:
                            anim_fname = "yueqi3";
                            break;
                        case 4:
                            anim_fname = "yueqi4";
                            break;
                        case 6:
                            anim_fname = "yueqi6";
                            break;
                        case 7:
                            anim_fname = "yueqi7";
                            break;
                        case 8:
                            anim_fname = "yueqi8";
                            break;
                        default:
                            break;
                    }

                    if (anim_fname != null)
                    {
                        var anim_play_info = new ObjAnimPlayInfo();
                        anim_play_info.type = ObjAnimType.Custom;
                        anim_play_info.fname = anim_fname;
                        anim_play_info.play_mode = ObjAnimPlayMode.Play;
                        anim_play_info.custom_anim_wrap_mode = WrapMode.Loop;
                        Notice(ObjNotice.OnPlayCustom, anim_play_info);
                    }
                }
            }
        }

        // Once a real appearance exists the temporary one is hidden; otherwise the temporary one
        // carries the visibility.
        if (_appear != null)
        {
            _appear.Visible = visible;
            _ShowTempAppear(false);
        }
        else
        {
            _ShowTempAppear(visible);
        }

        SetBeastParticalVisable(visible);

        if (_attachment == null)
            return;

        _attachment.Visible = visible;
    }

    public void AddMonsterAttachEffect(int effect_id)
    {
        AddAttachment(PluginMM.Const.BODY_EFFECT, effect_id.ToString(), Vector3.zero, 1f, false);
    }

    private void PrepareNormalAttackAnim()
    {
        _appear.IsAnimLoaded("spell1");
        _appear.IsAnimLoaded("spell2");
        _appear.IsAnimLoaded("spell3");
        // Spell1 to spell3 are always checked; normalattack is skipped when the role's prof is 2.
        if (PluginMM.role.model.role.prof == 2)
            return;
        _appear.IsAnimLoaded("normalattack");
    }

    private void UpdateAppear()
    {
        if (_attachment != null)
        {
            _attachment.Update();
        }

        // A positive end time earlier than Time.time clears the shared path target and resets the
        // field, so 0 means no timer is pending.
        if (_fire_path_end_time > 0 && _fire_path_end_time < Time.time)
        {
            PluginMM.fire_path.SetTarget(null);
            _fire_path_end_time = 0;
        }

        if (_drug_path_end_time > 0 && _drug_path_end_time < Time.time)
        {
            PluginMM.drug_path.SetTarget(null);
            _drug_path_end_time = 0;
        }

        if (!_is_dragon_appear)
            return;

        // Leaving idle resets the timer, so each new idle stretch starts a fresh wait.
        if (!IsIdle)
        {
            _next_dragon_roal_time = 0;
            return;
        }

        if (_next_dragon_roal_time == 0)
        {
            // Random.Range with ints excludes the upper bound: going idle at game second 100
            // schedules the first roar for 103, 104 or 105.
            _next_dragon_roal_time = TimeUtils.GetGameTimeSec() + UnityEngine.Random.Range(3, 6);
            return;
        }

        if (TimeUtils.GetGameTimeSec() <= _next_dragon_roal_time)
            return;

        // Client-side objects queue the roar as their next command; others push it as a simulated
        // command.
        if (_is_client)
            SetNextCommand("Roar", CmdType.Action, _Roar());
        else
            PushSimulateCommand("Roar", CmdType.Action, _Roar());

        // After a roar the next one comes 8 to 11 seconds later, as long as the object stays idle.
        _next_dragon_roal_time = TimeUtils.GetGameTimeSec() + UnityEngine.Random.Range(8, 12);
    }

    //龙的吼叫
    private System.Collections.IEnumerator _Roar()
    {
        // The leave callback sends OnRoarStop if the command is cut short, so the roar still stops
        // when interrupted.
        SetLeave(() => Notice(ObjNotice.OnRoarStop));
        Notice(ObjNotice.OnRoar);
        yield return 2000; // value not fixed by the code
        Notice(ObjNotice.OnRoarStop);
    }
}
