/*
 * Resolves skill attacks, escapes and self-destructs for scene objects, either computing results
 * on the client or sending requests to the server. GetSkillAttackInfo turns a skill and the
 * caster's current attack target into a target object or a ground point. DoFight then works out
 * both sides' start and end positions, stamps the attack with a number from a shared static
 * counter, and either calculates harms locally or sends them through the fight model. Taotuo and
 * OnTaotuo release a restrained main role and push it backward. Zibao, the server reply handler
 * and the coroutines fly an effect toward a target, wait the flight time, then apply or show the
 * explosion damage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using entity;

class FightControl:Control
{
    public FightModel model;
    /// <summary>
    /// Shared by every instance. DoFight increments it before use, so the first fight is numbered
    /// 2. The same number goes into the result, the local calculation and the server request.
    /// </summary>
    static int FIGHT_NUMBER_ID = 1;

    /// <summary>
    /// Units per second for the flying Zibao effect. A 6-unit flight takes 6 / 12 = 0.5 s, which
    /// becomes a 500 ms delay.
    /// </summary>
    const float ZIBAO_FLY_SPEED = 12f;
    const string ZIBAO_EFFECT_PATH = "Effect/Skill/Common/Skill_Eff_Wangqian/Skill_Eff_Wangqian_0.prefab";
    /// <summary>
    /// Keys read from a beast's zibao_params table in DoLocalZibao; a missing key keeps the default
    /// set there.
    /// </summary>
    const string ZIBAO_PARAM_RANGE = "range";
    const string ZIBAO_PARAM_MAX_COUNT = "max_count";
    const string ZIBAO_PARAM_FACTOR = "factor";

    /// <summary>
    /// Subscribes to an event on model, so model must be assigned before this runs.
    /// </summary>
    public override void OnAppInit ()
    {
        model.EventPrepareAI += HandleEventPrepareAI;
    }
    
    /// <summary>
    /// Routes a monster AI-prepare message to the object with the message's aoi_id; messages for
    /// objects not currently known are dropped.
    /// </summary>
    void HandleEventPrepareAI(PackMonsterSkillAi.M2C_FIGHT_MONSTER_SKILL_AI_PREPARE t1)
    {
        var server_id = t1.aoi_id;
        var obj = PluginMM.obj.GetObject(server_id, false);
        if (obj == null)
        {
            return;
        }
        obj.RecvPrepareAI(t1);
    }
    
    /// <summary>
    /// True for move types 1, 3 and 4, the types DoFight places separately when moving the
    /// attacker. The argument is cast to SkillBase, so any other type throws.
    /// </summary>
    public static bool IsSpecialMoveSkill(object skill)
    {
        int move_type = ((SkillBase)skill).move_type;
        if (move_type == 4)
        {
            return true;
        }
        if (move_type == 1)
        {
            return true;
        }
        if (move_type == 3)
        {
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// Builds the fight result for one skill use; pos is the aimed ground point, used when target
    /// is null. The result always carries positions and identities, but has_harms_info is true only
    /// when harms were calculated locally here.
    /// </summary>
    public ObjFightResult DoFight(ObjBehaviour attacker, ObjBehaviour target, Vector3 pos, SkillBase skill_base, int skill_level)
    {
        int skill_id = skill_base.id;
        FIGHT_NUMBER_ID++;

        int target_id = 0;
        Vector3 attacker_pos = attacker.Data.pos;
        Vector3 attacker_end_pos = attacker_pos;
        Vector3 target_pos = pos;
        // Without a target the direction runs toward pos. It is flattened and normalized below,
        // and if the attacker and the aim point coincide, the attacker's facing is used instead.
        Vector3 attack_forward = pos - attacker_pos;
        Vector3 target_end_pos = Vector3.zero;
        if (target != null)
        {
            target_pos = target.Data.pos;
            target_end_pos = target_pos;
            target_id = target.Data.aoi_id;
            attack_forward = target_pos - attacker_pos;
        }
        attack_forward.y = 0;
        attack_forward.Normalize();
        if (attack_forward == Vector3.zero)
        {
            attack_forward = ((Component)attacker).transform.forward.normalized;
        }

        // Left null for MOBA towers and homes, so the curve-based distances below fall back to the
        // skill's fixed fields.
        BuildDefine.SkillConfig skill_config = null;
        if (!ObjUtils.IsMobaTowerOrHome(attacker.Data))
        {
            skill_config = FightUtils.GetSkillConfig(skill_base, attacker.Data);
        }
        bool is_local_ai = PluginMM.scene.IsLocalAI;

        // The attacker stays in place in two cases: a locking skill on a target that cannot be
        // knocked back, or a move type 0 skill whose current attack target cannot be.
        bool attacker_can_move = true;
        if (skill_base.is_lock == 1 && target != null && !target.CanJiTui(skill_base))
        {
            attacker_can_move = false;
        }
        if (skill_base.move_type == 0 && attacker.AttackTarget != null && !attacker.AttackTarget.CanJiTui(skill_base))
        {
            attacker_can_move = false;
        }

        if (attacker_can_move)
        {
            // In local AI with a config, the distance is sampled from the horizontal self curve at
            // the config's time instead of using self_move_dist.
            float attacker_move_dist = skill_base.self_move_dist;
            if (is_local_ai && skill_config != null)
            {
                attacker_move_dist = skill_config.skill_phrase.selfShuipingCurve.Evaluate(skill_config.time);
            }
            // Move type 4 leaves the attacker where it is, and types 3 and 1 end on the target
            // position. Other types move forward only when the distance is positive.
            if (skill_base.move_type == 4)
            {
            }
            else if (skill_base.move_type == 3)
            {
                attacker_end_pos = target_pos;
            }
            else if (skill_base.move_type == 1)
            {
                attacker_end_pos = target_pos;
            }
            else if (attacker_move_dist > 0)
            {
                // Clamps the dash so it does not exceed the distance between the attack target and
                // the point GetForwardDistancePostion returns from it. Moves of 0.5 or less are
                // dropped, so the attacker stays put.
                if (attacker.AttackTarget != null)
                {
                    Vector3 attacker_move_target_pos = PluginMM.scene.GetForwardDistancePostion(attacker.AttackTarget.Data.pos, attack_forward, attacker_move_dist);
                    float attacker_target_dist = VectorUtils.Distance2D(attacker_move_target_pos, attacker.AttackTarget.Data.pos);
                    if (attacker_target_dist < attacker_move_dist)
                    {
                        attacker_move_dist = attacker_target_dist;
                    }
                }
                if (attacker_move_dist > 0.5f)
                {
                    attacker_end_pos = PluginMM.scene.GetForwardDistancePostion(attacker_pos, attack_forward, attacker_move_dist);
                }
            }
        }

        // Outside local AI the dash end position is reported for special move types; for type 4 it
        // still equals the start.
        if (IsSpecialMoveSkill(skill_base) && !is_local_ai)
        {
            attacker.SendChongCiMove(attacker_end_pos);
        }

        // The target is pushed only if it accepts knockback from this skill and the attacker is a
        // player or robot.
        bool target_can_move = false;
        if (target != null)
        {
            if (target.CanJiTui(skill_base))
            {
                target_can_move = true;
            }
            if (!ObjUtils.IsPlayerOrRobot(attacker.Data.aoi_type))
            {
                target_can_move = false;
            }
        }

        if (target_can_move)
        {
            float target_move_dist = skill_base.target_move_dist;
            if (is_local_ai && skill_config != null)
            {
                target_move_dist = skill_config.skill_phrase.enemyShuipingCurve.Evaluate(skill_config.time);
            }
            target_end_pos = PluginMM.scene.GetForwardDistancePostion(target_pos, attack_forward, target_move_dist);
        }

        // Both fly distances are measured in 2D, so height differences do not count. Without a
        // target, target_end_pos stays zero and target_aoi_id stays 0.
        ObjFightResult harm_info = new ObjFightResult();

        harm_info.fight_number_id = FIGHT_NUMBER_ID;
        harm_info.skill_id = skill_id;
        harm_info.skill_level = skill_level;
        harm_info.skillbase = skill_base;
        harm_info.attacker = attacker;
        harm_info.attacker_begin_pos = attacker.Data.pos;
        harm_info.attacker_end_pos = attacker_end_pos;
        harm_info.attacker_fly_distance = VectorUtils.Distance2D(harm_info.attacker_begin_pos, harm_info.attacker_end_pos);
        harm_info.attack_forward = attack_forward;
        harm_info.skill_config = skill_config;
        harm_info.target = target;
        harm_info.target_begin_pos = target_pos;
        harm_info.target_end_pos = target_end_pos;
        harm_info.target_fly_distance = VectorUtils.Distance2D(target_pos, target_end_pos);
        harm_info.target_pos = target_pos;
        harm_info.attacker_aoi_id = attacker.Data.aoi_id;
        harm_info.target_aoi_id = target_id;
        harm_info.has_harms_info = false;

        // Checks the scene base flag rather than the PluginMM.scene.IsLocalAI used above;
        // fight_type is decided only here.
        if (PluginMM.scene.model.scene_base.is_local_ai == 1)
        {
            harm_info.fight_type = ObjResultType.by_client;

            // Only these skills get harms computed on the client. For the rest the result returns
            // with has_harms_info false and the model is not notified.
            if (skill_base.move_type == 4
                || ObjUtils.IsMobaTowerOrHome(attacker.Data)
                || skill_base.effect_sort_id != 0
                || skill_base.move_type == 5
                || skill_base.is_lock == 1
                || skill_base.id == 10203)
            {
                FightUtils.CaculateFight(FIGHT_NUMBER_ID, attacker, target, pos, skill_id, skill_level, harm_info);
                harm_info.has_harms_info = true;

                model.RecvFightResult(harm_info);
                // After the result is delivered, main-role skills with a non-zero sort_id are also
                // checked with the fight model.
                if (attacker.IsMainRole && skill_base.sort_id != 0)
                {
                    PluginMM.fight.model.CheckFight(skill_id);
                }
            }
            else
            {
                harm_info.has_harms_info = false;
            }
        }
        else
        {
            harm_info.fight_type = ObjResultType.by_server;

            // harm_list stays null when the skill has an effect sort (other than skill 13009) or
            // when GetSkillEffectors finds no one. Otherwise it holds each effector's aoi_id, in
            // the order returned.
            List<int> harm_list = null;
            if (skill_base.effect_sort_id == 0 || skill_base.id == 13009)
            {
                List<ObjBehaviour> effectors = FightUtils.GetSkillEffectors(attacker, target, target_pos, skill_base);
                if (effectors != null && effectors.Count > 0)
                {
                    harm_list = new List<int>();
                    foreach (var effector in effectors)
                    {
                        harm_list.Add(effector.Data.aoi_id);
                    }
                }
            }

            // The server request carries the same fight number and end positions as the returned
            // result.
            PluginMM.fight.model.SendFight(FIGHT_NUMBER_ID, attacker.Data.aoi_id, target_id, pos, skill_id, attacker_end_pos, target_end_pos, harm_list);
        }
        
        return harm_info;
    }
    
    /// <summary>
    /// Picks where a skill should land. It returns false if the caster cannot attack, cannot use
    /// the skill (souls excepted), needs a target it lacks, or has an unknown area type. self must
    /// be an ObjBehaviour. On success, either target is set and target_pos becomes its position, or
    /// target stays null and target_pos is a ground point.
    /// </summary>
    public static bool GetSkillAttackInfo(object self, int skill_id, out ObjBehaviour target, out Vector3 target_pos)
    {
        Assert.AssertTrue((UnityEngine.Object)self != null, null);
        target_pos = Vector3.zero;
        target = null;

        ObjBehaviour self_obj = (ObjBehaviour)self;
        if (!self_obj.CanAttack())
        {
            return false;
        }

        // Indexes the table directly; the assert covers a null entry.
        SkillBase skill_base = DB.SkillBaseMap[skill_id];
        Assert.AssertTrue(skill_base != null, null);

        // A soul that cannot use the skill only logs an error and carries on.
        if (skill_base.sort_id != 0 && !self_obj.CanUseSkill(skill_base))
        {
            if (!ObjUtils.IsSoul(self_obj.Data))
            {
                return false;
            }
            Log.LogError("skill {0} can not be used now", new object[] { skill_id });
        }

        Vector3 my_pos = self_obj.Data.pos;
        Vector3 my_forward = self_obj.transform.forward.normalized;
        // The area direction follows the flattened line to the attack target when one exists, and
        // the caster's facing otherwise.
        Vector3 area_forward = my_forward;

        ObjBehaviour attack_target = self_obj.AttackTarget;
        Vector3 attack_target_pos = Vector3.zero;
        Vector3 attack_forward = Vector3.zero;
        if (attack_target != null)
        {
            attack_target_pos = attack_target.Data.pos;
            attack_forward = attack_target_pos - my_pos;
            attack_forward.y = 0;
            attack_forward.Normalize();
            area_forward = attack_forward;
        }

        switch (skill_base.area_type)
        {
        // Area type 0 requires an attack target and aims at it directly.
        case 0:
            if (attack_target == null)
            {
                return false;
            }
            target = attack_target;
            break;
        case 1:
            // Aims at a point 0.1 units ahead of the caster.
            target_pos = my_pos + area_forward * 0.1f;
            break;
        case 2:
            // Move type 3 clamps the aim to self_slow_move_dist. With the target 10 away and a
            // limit of 4, target_pos is 4 units along attack_forward; with the target 3 away, it
            // is the target's own position.
            if (skill_base.move_type == 3)
            {
                if (attack_target == null)
                {
                    return false;
                }
                if (VectorUtils.Distance2D(my_pos, attack_target_pos) > skill_base.self_slow_move_dist)
                {
                    target_pos = my_pos + attack_forward * skill_base.self_slow_move_dist;
                }
                else
                {
                    target_pos = attack_target_pos;
                }
            }
            else if (attack_target != null)
            {
                // Other skills clamp to skill_base.distance the same way; with no target, the
                // scene helper projects the distance along the caster's facing.
                if (VectorUtils.Distance2D(my_pos, attack_target_pos) > skill_base.distance)
                {
                    target_pos = my_pos + attack_forward * skill_base.distance;
                }
                else
                {
                    target_pos = attack_target_pos;
                }
            }
            else
            {
                target_pos = PluginMM.scene.GetForwardDistancePostion(my_pos, my_forward, skill_base.distance);
            }
            break;
        case 3:
        case 4:
        case 5:
            // Area types 3, 4 and 5 share this branch; move type 4 needs the attack target and
            // locks onto it.
            if (skill_base.move_type == 4)
            {
                if (attack_target == null)
                {
                    return false;
                }
                target = attack_target;
            }
            else if (skill_base.move_type == 1)
            {
                if (attack_target != null)
                {
                    float angle = Vector3.Angle(attack_forward, my_forward);
                    // If the target is more than 60 degrees off the caster's facing, the dash
                    // follows the facing; otherwise it heads toward the target. Both use the full
                    // skill distance.
                    if (angle > 60)
                    {
                        target_pos = PluginMM.scene.GetForwardDistancePostion(my_pos, my_forward, skill_base.distance);
                    }
                    else
                    {
                        target_pos = PluginMM.scene.GetForwardDistancePostion(my_pos, attack_forward, skill_base.distance);
                    }
                }
                else
                {
                    target_pos = PluginMM.scene.GetForwardDistancePostion(my_pos, my_forward, skill_base.distance);
                }
            }
            else if (attack_target != null)
            {
                // Unlike the no-target branch, this point is not passed through the scene helper.
                target_pos = my_pos + attack_forward * skill_base.distance;
            }
            else
            {
                target_pos = PluginMM.scene.GetForwardDistancePostion(my_pos, my_forward, skill_base.distance);
            }
            break;
        case 7:
            if (attack_target != null)
            {
                // Area type 7 projects area_length instead of distance.
                target_pos = my_pos + attack_forward * skill_base.area_length;
            }
            else
            {
                target_pos = PluginMM.scene.GetForwardDistancePostion(my_pos, my_forward, skill_base.area_length);
            }
            break;
        default:
            Log.LogError("unsupported skill area type", new object[0]);
            return false;
        }

        // A chosen target overrides any ground point.
        if (target != null)
        {
            target_pos = target.Data.pos;
        }
        return true;
    }
    
    /// <summary>
    /// Lets the main role break away from whoever restrains it. It checks that the role exists, may
    /// escape and is alive, then aims 3 units straight behind its facing. The request goes to the
    /// server only outside local AI, but the voice line and OnTaotuo's local effects run in both
    /// modes.
    /// </summary>
    public void Taotuo()
    {
        ObjBehaviour main_role = PluginMM.mainRole.GetMainRole();
        if (main_role != null)
        {
            if (!PluginMM.mainRole.CanTaotuo())
            {
                return;
            }
            if (main_role.IsDead)
            {
                return;
            }
            
            int restrict_attacker_id = main_role.RestictAttackerAOIID;
            // May be null if the restraining attacker is not known; OnTaotuo checks for that.
            ObjBehaviour taotuo_target = PluginMM.obj.GetObject(restrict_attacker_id, false);
            
            Vector3 taotuo_pos = PluginMM.scene.GetForwardDistancePostion(main_role.Data.pos, (((Component)main_role).transform.forward * -1f), 3);
            
            PluginMM.scene.TestMask(main_role.Data.pos);
            PluginMM.scene.TestMask(taotuo_pos);
            
            if (!PluginMM.scene.IsLocalAI)
            {
                model.SendTaotuo (restrict_attacker_id, taotuo_pos);
            }
            
            if (main_role.Data.appear != null)
            {
                RoleAppearData rad = main_role.Data.appear as RoleAppearData;
                if (rad != null)
                {
                    // A speech id of 0 or less means no line plays for that profession and gender.
                    var speek_id = FightUtils.GetTaotuoSpeekID(rad.prof, rad.gender);
                    if (speek_id > 0)
                    {
                        SoundManager.PlaySpeak (speek_id);
                    }
                }
            }
            OnTaotuo (main_role, taotuo_target, taotuo_pos);
        }
    }
    
    /// <summary>
    /// Clears the restriction on both sides. If the attacker's current fight result used a locking
    /// skill, its Lianji is interrupted and its pending HP changes are dropped. self then has its
    /// own pending HP changes cleared before HouFan moves it to self_end_pos.
    /// </summary>
    public void OnTaotuo(ObjBehaviour self, ObjBehaviour attacker, Vector3 self_end_pos)
    {
        if (attacker != null)
        {
            attacker.ClearRestrict();
            var harm = attacker.CurrentFightResult;
            if (harm != null)
            {
                if (harm.skillbase.is_lock == 1)
                {
                    attacker.InterruptLianji();
                    attacker.ClearChangeHpInfo();
                }
            }
        }
        
        if (self != null)
        {
            self.ClearRestrict();
            self.ClearChangeHpInfo();
            self.HouFan(self_end_pos);
        }
    }
    
    /// <summary>
    /// Starts a Zibao for obj. An aoi_type 2 object explodes in place only in local AI, with no
    /// beast table, so the defaults apply. An aoi_type 11 beast with is_follow 1 either runs the
    /// local flying coroutine or, on the owning client, sends a request. Other type 11 beasts
    /// explode in place only in local AI, and any other type does nothing.
    /// </summary>
    public void Zibao(ObjBehaviour obj)
    {
        if (obj == null)
        {
            return;
        }
        bool is_local_ai = PluginMM.scene.IsLocalAI;
        if (obj.Data.aoi_type == 2)
        {
            if (is_local_ai)
            {
                DoLocalZibao(obj.Data.pos, obj.Master, null, obj.Data.fight_attrib);
            }
            return;
        }
        if (obj.Data.aoi_type == 11)
        {
            BeastBase bbase = DB.BeastBaseMap[obj.Data.base_id];
            if (bbase.is_follow == 1)
            {
                if (is_local_ai)
                {
                    SceneTask.Run(_LocalBianfuZibao(obj));
                }
                else if (obj.IsClient)
                {
                    // Target 0 is sent when there is neither an attackable target of the master
                    // nor an enemy within 15 units.
                    int target_id = 0;
                    if (obj.Master != null && obj.Master.AttackTarget != null && obj.Master.AttackTarget.IsCanBeAttack())
                    {
                        target_id = obj.Master.AttackTarget.Data.aoi_id;
                    }
                    else
                    {
                        ObjBehaviour nearest_enemy = PluginMM.obj.FindNearestEnemy(obj, 15f, false);
                        if (nearest_enemy != null)
                        {
                            target_id = nearest_enemy.Data.aoi_id;
                        }
                    }
                    
                    model.SendZibao(obj.Data.aoi_id, target_id);
                }
            }
            else
            {
                if (is_local_ai)
                {
                    DoLocalZibao(obj.Data.pos, obj.Master, null, obj.Data.fight_attrib);
                }
            }
        }
    }
    
    /// <summary>
    /// Applies a server Zibao result. HP values are set at once, but the UI change and any death
    /// are delayed by the effect's flight time. This lines them up with the visuals started at the
    /// end by _ServerZibao.
    /// </summary>
    public void RecvServerZibao (ObjZibaoHarm harm)
    {
        ObjBehaviour attacker = null;
        ObjBehaviour target = null;
        if (harm.attack_aoi_id > 0)
        {
            attacker = PluginMM.obj.GetObject(harm.attack_aoi_id, false);
        }
        if (harm.target_aoi_id > 0)
        {
            target = PluginMM.obj.GetObject(harm.target_aoi_id, false);
        }
        
        ObjHarm[] list = harm.harms;
        int i;
        for (i = 0;i < list.Length;i++)
        {
            var atkobj = list[i];
            var obj = PluginMM.obj.GetObject(atkobj.aoi_id, false);
            if (obj == null)
            {
                continue;
            }
            
            obj.SetDataHp(atkobj.hp_index, atkobj.now_hp);
            
            // Delay in ms. It is 0 when either end is unknown or the ends are within 0.3 units; 9
            // units apart gives 9 / 12 * 1000 = 750.
            int dis = 0;
            if (attacker != null && target != null)
            {
                float distance = VectorUtils.Distance2D(attacker.Data.pos, target.Data.pos);
                if (distance > 0.3f)
                {
                    dis = (int)(distance / ZIBAO_FLY_SPEED * 1000f);
                }
            }
            obj.ChangeUIHp(atkobj.hp_index, atkobj.change_hp, dis);
            
            // Only hp_index 1 reaching zero kills. The death time is only ever moved later than
            // one already set, never earlier.
            if (atkobj.now_hp <= 0 && atkobj.hp_index == 1)
            {
                long dietime = TimeUtils.GetGameTimeMs() + dis;
                if (dietime > obj.DieTime)
                {
                    obj.DieTime = dietime;
                    PluginMM.obj.SetObjDie(obj, dietime, attacker);
                }
            }
        }
        
        SceneTask.Run(_ServerZibao(harm));
    }
    
    /// <summary>
    /// One res_id gets the _a effect and every other beast gets the _b effect. The beast table is
    /// indexed directly.
    /// </summary>
    public string GetBianfuZibaoEffect(int beast_id)
    {
        string path = "";
        
        int res_id = DB.BeastBaseMap[beast_id].res_id;
        
        if (res_id == 3108005)
        {
            path = "Effect/Skill/Common/Skill_Eff_Wangqian/Skill_Eff_Wangqian_a.prefab";
        }
        else
        {
            path = "Effect/Skill/Common/Skill_Eff_Wangqian/Skill_Eff_Wangqian_b.prefab";
        }
        return path;
    }
    
    /// <summary>
    /// Replays the server Zibao visuals. With both ends known and more than 0.3 apart, it flies the
    /// effect toward 70% of the target's height and yields the flight time in ms. It then shows
    /// damage text for each harmed object still present and plays the explosion at the target, or
    /// at the message's coordinates, with target_y used as the z axis.
    /// </summary>
    IEnumerator _ServerZibao(ObjZibaoHarm harm)
    {
        ObjBehaviour attacker = null;
        ObjBehaviour target = null;
        if (harm.attack_aoi_id > 0)
        {
            attacker = PluginMM.obj.GetObject(harm.attack_aoi_id, false);
        }
        if (harm.target_aoi_id > 0)
        {
            target = PluginMM.obj.GetObject(harm.target_aoi_id, false);
        }
        
        if (attacker != null && target != null)
        {
            float speed = ZIBAO_FLY_SPEED;
            float dis = VectorUtils.Distance2D(attacker.Data.pos, target.Data.pos);
            if (dis > 0.3f)
            {
                PluginApp.pursueEffect.AddEffect(GetBianfuZibaoEffect(attacker.Data.base_id), attacker.CenterPos, ((Component)target).gameObject, target.Height * 0.7f, speed, 0.2f, null, null, true);
                float fly_time = dis / speed;
                yield return (int)(fly_time * 1000f);
            }
        }
        
        ObjHarm[] harms = harm.harms;
        int i;
        for (i = 0; i < harms.Length; i++)
        {
            ObjHarm mh = harms[i];
            ObjBehaviour attack_target = PluginMM.obj.GetObject(mh.aoi_id, false);
            if (attack_target != null)
            {
                PluginApp.fight_text_panel.ShowBeAttack(attack_target, 5, (int)mh.change_hp, mh.action_id);
            }
        }
        
        float effect_x = harm.target_x;
        float effect_y = harm.target_y;
        if (target != null)
        {
            effect_x = target.Data.pos.x;
            effect_y = target.Data.pos.z;
        }
        SceneEffect.PlayPosEffect (ZIBAO_EFFECT_PATH, effect_x, effect_y);
    }
    
    /// <summary>
    /// Stops obj, turns it toward its master's attack target or the nearest enemy within 15 units,
    /// and flies the effect there. It ends early, with no wait, when obj is not a follow beast, no
    /// target is found, or the target is within 0.3 units.
    /// </summary>
    IEnumerator _BianfuPrepareZibao (ObjBehaviour obj)
    {
        obj.StopNow();
        BeastBase bbase = DB.BeastBaseMap[obj.Data.base_id];
        if (bbase.is_follow != 1)
        {
            yield break;
        }
        
        ObjBehaviour zibao_target = null;
        if (obj.Master != null && obj.Master.AttackTarget != null)
        {
            zibao_target = obj.Master.AttackTarget;
        }
        else
        {
            zibao_target = PluginMM.obj.FindNearestEnemy(obj, 15f, false);
        }
        if (zibao_target == null)
        {
            yield break;
        }
        
        Vector3 target_pos = zibao_target.Data.pos;
        obj.LookAt(zibao_target.Data.pos);
        
        float speed = ZIBAO_FLY_SPEED;
        float dis = VectorUtils.Distance2D(obj.Data.pos, target_pos);
        if (dis <= 0.3f)
        {
            yield break;
        }
        
        PluginApp.pursueEffect.AddEffect(GetBianfuZibaoEffect(obj.Data.base_id), obj.CenterPos, ((Component)zibao_target).gameObject, zibao_target.Height * 0.7f, speed, 0.2f, null, null, true);
        float fly_time = dis / speed;
        yield return (int)(fly_time * 1000f);
    }
    
    /// <summary>
    /// Local-AI Zibao for a beast. The explosion point, master and fight attributes are read before
    /// the flight wait. DoLocalZibao therefore uses the position the target had at launch, or obj's
    /// own position when there is no target.
    /// </summary>
    IEnumerator _LocalBianfuZibao (ObjBehaviour obj)
    {
        Vector3 zibao_pos = obj.Data.pos;
        BeastBase bbase = DB.BeastBaseMap[obj.Data.base_id];
        if (bbase.is_follow == 1)
        {
            ObjBehaviour zibao_target = null;
            if (obj.Master != null && obj.Master.AttackTarget != null)
            {
                zibao_target = obj.Master.AttackTarget;
            }
            else
            {
                zibao_target = PluginMM.obj.FindNearestEnemy(obj, 15f, false);
            }
            if (zibao_target != null)
            {
                zibao_pos = zibao_target.Data.pos;
            }
        }
        
        ObjBehaviour master = obj.Master;
        FightAttrib fight_attrib = obj.Data.fight_attrib;
        
        yield return Task.Call(_BianfuPrepareZibao(obj));
        
        // The mode is checked again after the wait; if the scene is no longer local AI, no damage
        // is applied.
        if (PluginMM.scene.IsLocalAI)
        {
            DoLocalZibao(zibao_pos, master, bbase, fight_attrib);
        }
    }
    
    /// <summary>
    /// Plays the explosion and, when a master exists, damages the master's enemies within range of
    /// pos. The defaults are range 3, up to 4 hits and factor 3. Follow beasts may override these
    /// from zibao_params, whose values are parsed from strings.
    /// </summary>
    void DoLocalZibao(Vector3 pos, ObjBehaviour master, BeastBase bbase, FightAttrib fight_attrib)
    {
        SceneEffect.PlayPosEffect(ZIBAO_EFFECT_PATH, pos, null);
        
        if (master == null)
        {
            return;
        }
        
        bool is_multi_attack = false;
        // This 20% bonus from the master's PetTianfu applies only to follow beasts, since the
        // damage step also checks bbase.
        if (master.PetTianfu.zibao_multi_attack_perc)
        {
            is_multi_attack = true;
        }
        
        float zibao_range = 3;
        int max_attack_amount = 4;
        float zibao_factor = 3;
        float multi_attack_perc = 0.2f;
        
        if (bbase != null && bbase.is_follow == 1)
        {
            Hashtable zibao_params = bbase.zibao_params;
            if (zibao_params.ContainsKey(ZIBAO_PARAM_RANGE))
            {
                zibao_range = float.Parse(zibao_params[ZIBAO_PARAM_RANGE].ToString());
            }
            if (zibao_params.ContainsKey(ZIBAO_PARAM_MAX_COUNT))
            {
                max_attack_amount = int.Parse(zibao_params[ZIBAO_PARAM_MAX_COUNT].ToString());
            }
            if (zibao_params.ContainsKey(ZIBAO_PARAM_FACTOR))
            {
                zibao_factor = float.Parse(zibao_params[ZIBAO_PARAM_FACTOR].ToString());
            }
        }
        
        var attack_list = PluginMM.obj.GetCircleEnemy(master, pos, zibao_range);
        if(attack_list == null)
        {
            return;
        }
        
        // Counts from 1, so with a maximum of 4 the fifth eligible enemy stops the loop. MOBA
        // towers and homes are skipped without being counted.
        int attack_amount = 1;
        foreach(var obj in attack_list)
        {
            if (ObjUtils.IsMobaTowerOrHome(obj.Data))
            {
                continue;
            }
            
            int harm = 0;
            // Scene sort 17 uses Get2v2AttackHarm and is not limited by the hit maximum.
            if (PluginMM.scene.model.scene_base.scene_sort_id == 17)
            {
                harm = FightUtils.Get2v2AttackHarm(master, obj);
            }
            else
            {
                if (attack_amount > max_attack_amount)
                {
                    break;
                }
                // With max_attack 100 and factor 3 the harm is 300, or 360 with the bonus, and it
                // is applied as -360.
                float zibao_harm = fight_attrib.max_attack * zibao_factor;
                if (bbase != null && bbase.is_follow == 1 && is_multi_attack)
                {
                    zibao_harm *= (1 + multi_attack_perc);
                }
                harm = -(int)zibao_harm;
            }
            
            // The same value goes to the object and to TollgateHarmPanel, with the master as
            // source; attack_amount grows in scene sort 17 as well.
            obj.OnFixHarm(harm);
            
            TollgateHarmPanel.CalHarm(master, obj, harm);
            
            attack_amount++;
        }
    }
}
