/*
 * Resolves a skill hit on the client. CaculateSkillEffect branches on the skill's effect type:
 * harm and supply skills produce one ObjFightTargetInfo record per target, buffer skills apply
 * buffers directly, and relive, summon and special effects are handed to Task.Run as enumerators.
 * For each harm target, DoHarmEffect computes every combo hit through GetAttackHarm and may divert
 * part of it to a substitute beast or pet. It can also reduce the hit in some scenes when a weaker
 * player hits a stronger one, then applies the HP change locally and records parry counter-damage.
 * Damage diverted to substitutes is gathered across all targets and applied only after the main
 * loop. BufferEffect rolls each buffer's chance and checks immunity before adding it, and the
 * remaining helpers spawn traps, beasts, summoned monsters and fanned bullets through PluginMM.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using entity;
using UnityEngine;

/** 战斗工具类 */
public partial class FightUtils
{
    /**
     * 计算技能效果
     */
    [MethodImpl(MethodImplOptions.NoInlining)]
    static List<ObjFightTargetInfo> CaculateSkillEffect(int fight_number_id, object attacker, object target, List<ObjBehaviour> effectors, object skill_base, object skill_detail, Vector3 target_pos, int? action_id, object skill_config)
    {
        // Only the Harm and Supply branches add records, so Call, PayBuffer, Special and Relive
        // always return this list empty.
        List<ObjFightTargetInfo> target_info = new List<ObjFightTargetInfo>();
        // wait is the last-hit time from the skill config, or 0 without a config. BufferEffect
        // turns it into a millisecond delay, so a wait of 0.4 becomes 400.
        float wait = 0;
        if (skill_config != null)
            wait = SkillConfigManager.GetLastHitTime((BuildDefine.SkillConfig)skill_config);

        switch (((entity.SkillBase)skill_base).effect_sort_id)
        {
            case SkillBase.EffectType.Harm:
                {
                    // Self buffers go to the attacker once, before any target is processed, even
                    // if every target is later skipped.
                    BufferEffect(attacker, ((SkillDetail)skill_detail).self_buffers, wait);
                    // These two lists run in parallel: tishen_harms[i] is the damage diverted onto
                    // tishen_targets[i]. They are applied after the loop, so each substitute takes
                    // its damage after all primary hits.
                    List<ObjBehaviour> tishen_targets = new List<ObjBehaviour>();
                    List<int> tishen_harms = new List<int>();
                    foreach (ObjBehaviour effecotor in effectors)
                    {
                        if (effecotor != null && effecotor.Data != null && skill_base != null)
                        {
                            ObjBehaviour tishen_target = null;
                            int tishen_harm = 0;

                            // fenlie_num divides each hit in DoHarmEffect. For the skill below it
                            // equals the effector count, so 3 effectors and a 900 hit give 300
                            // each.
                            int fenlie_num = 1;
                            if (((entity.SkillBase)skill_base).id == 500304) //末影渊主-暗影斩
                            {
                                fenlie_num = effectors.Count;
                            }
                            ObjFightTargetInfo info = DoHarmEffect(fight_number_id, (ObjBehaviour)attacker, effecotor, (SkillBase)skill_base, (SkillDetail)skill_detail, action_id, out tishen_target, out tishen_harm, fenlie_num);
                            // A null record means the skill or target was invalid, so this
                            // effector gets no buffers and no substitute damage.
                            if (info == null)
                                continue;

                            // A substitute is queued only when some damage was actually diverted
                            // onto it.
                            if (tishen_target != null && tishen_harm != 0)
                            {
                                tishen_targets.Add(tishen_target);
                                tishen_harms.Add(tishen_harm);
                            }
                            target_info.Add(info);
                            // An attacker caught in its own skill is recorded but gets no target
                            // buffers.
                            if (effecotor == attacker)
                                continue;

                            // Warp skills give only_target_buffers to the chosen target alone;
                            // every other effector gets no buffers at all.
                            if (((SkillBase)skill_base).move_type == SkillBase.MoveType.Warp) //瞬移专用
                            {
                                if (target != null && effecotor == target)
                                    BufferEffect(effecotor, ((SkillDetail)skill_detail).only_target_buffers, wait);
                            }
                            else
                                BufferEffect(effecotor, ((SkillDetail)skill_detail).target_buffers, wait);
                        }
                    }
                    if (tishen_targets.Count > 0)
                    {
                        for (int i = 0; i < tishen_targets.Count; i++)
                        {
                            ObjBehaviour tishen_target = tishen_targets[i];
                            int tishen_harm = tishen_harms[i];
                            bool has_same = false;
                            // If the substitute was also hit directly, its diverted damage is
                            // appended to that existing record instead of creating a second one.
                            foreach (ObjFightTargetInfo info in target_info)
                            {
                                if (info.obj == tishen_target)
                                {
                                    if (info.tishen_infos == null)
                                        info.tishen_infos = new List<HitInfo>();
                                    byte tishen_hp_index = 0;
                                    // tishen_harm is passed by ref, so the value stored below is
                                    // whatever LocalChangeHp leaves in it.
                                    tishen_target.LocalChangeHp(ref tishen_harm, out tishen_hp_index, false);

                                    HitInfo tishen_info = new HitInfo();
                                    tishen_info.change_hp = tishen_harm;
                                    tishen_info.hp_index = tishen_hp_index;
                                    info.tishen_infos.Add(tishen_info);
                                    // tishen_num mirrors the list length as a byte.
                                    info.tishen_num = (byte)info.tishen_infos.Count;

                                    has_same = true;
                                    break;
                                }
                            }
                            if (!has_same)
                            {
                                // The substitute was not a direct target, so it gets a fresh
                                // record with no direct hits. The record carries only the
                                // substitute hits plus its position and current HP.
                                ObjFightTargetInfo info = new ObjFightTargetInfo();
                                info.tishen_infos = new List<HitInfo>();
                                byte tishen_hp_index = 0;
                                tishen_target.LocalChangeHp(ref tishen_harm, out tishen_hp_index, false);

                                HitInfo tishen_info = new HitInfo();
                                tishen_info.change_hp = tishen_harm;
                                tishen_info.hp_index = tishen_hp_index;
                                info.tishen_infos.Add(tishen_info);
                                info.tishen_num = (byte)info.tishen_infos.Count;

                                info.fight_number_id = fight_number_id;
                                info.idTarget = tishen_target.Data.aoi_id;
                                info.usNewX = tishen_target.Data.Pos2.x;
                                info.usNewY = tishen_target.Data.Pos2.y;
                                info.hp_now_hp = tishen_target.Data.hp;

                                info.hit_num = 0;
                                info.hit_infos = new HitInfo[0];
                                // obj is looked up again by aoi id rather than taken from
                                // tishen_target.
                                info.obj = PluginMM.obj.GetObject(info.idTarget);
                                target_info.Add(info);
                            }
                        }
                    }
                }
                break;
            case SkillBase.EffectType.Supply:
                // Supply builds one record per effector and passes only the attacker's aoi id to
                // DoSupplyEffect.
                foreach (ObjBehaviour effecotor in effectors)
                {
                    target_info.Add(DoSupplyEffect(fight_number_id, ((ObjBehaviour)attacker).Data.aoi_id, effecotor, skill_base, skill_detail));
                }
                break;
            case SkillBase.EffectType.Relive:
                {
                    // A relive skill with no effectors logs an error and returns the empty list.
                    if (effectors == null || effectors.Count == 0)
                    {
                        Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(320314));
                        return target_info;
                    }
                    // All revival work in ReliveEffect happens on its first step, so the
                    // enumerator finishes at once.
                    Task.Run(ReliveEffect(effectors));
                }
                break;
            case SkillBase.EffectType.Call://召唤物品
                // The summon launches from the attacker's current position toward target_pos.
                Task.Run(SummonEffect(attacker, skill_base, skill_detail, ((ObjBehaviour)attacker).Data.pos, target_pos));
                break;
            case SkillBase.EffectType.PayBuffer:
                {
                    foreach (ObjBehaviour effecotor in effectors)
                    {
                        // PayBuffer gives self buffers to the attacker and target buffers to every
                        // other effector, and produces no records.
                        if (effecotor == attacker)
                            BufferEffect(effecotor, ((SkillDetail)skill_detail).self_buffers, wait);
                        else
                            BufferEffect(effecotor, ((SkillDetail)skill_detail).target_buffers, wait);
                    }
                }
                break;
            case SkillBase.EffectType.Special:
                Task.Run(SpecialEffect(attacker, skill_base, skill_detail, ((ObjBehaviour)attacker).Data.pos, target_pos));
                break;
        }

        return target_info;
    }

    /**
     * 复活技能：复活死去的目标（满血）
     */
    [MethodImpl(MethodImplOptions.NoInlining)]
    static IEnumerator ReliveEffect(List<ObjBehaviour> effectors)
    {
        // Null and living effectors are skipped. Each dead one is revived through DoRelive with
        // all-zero extra arguments.
        foreach (ObjBehaviour effector in effectors)
        {
            if (effector != null && effector.IsDead)
                PluginMM.obj.DoRelive(effector, 0, 0, 0, 0);
        }
        yield break;
    }

    /**
     * 召唤物的资源参数：职业转换时按转换后的职业，否则按自己的职业
     */
    [MethodImpl(MethodImplOptions.NoInlining)]
    static string get_param_being_effected(int pro, int ything_sid, int tfsm46)
    {
        // A nonzero tfsm46 replaces pro. For example, pro 3 and ything_sid 12 give "3_12", while
        // tfsm46 5 gives "5_12".
        return (tfsm46 != 0 ? tfsm46 : pro) + "_" + ything_sid;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static IEnumerator SummonEffect(object attacker, object skill_base, object skill_detail, Vector3 self_postion, Vector3 target_pos)
    {
        // If skill_base is not a SkillBase, the summon ends before anything is loaded.
        var code = skill_base as SkillBase;
        //副本内，SkillBase是空
        if (null == code)
        {
            yield break;
        }

        var attacker_ = attacker as ObjBehaviour;       //施法者
        var skill_base_ = skill_base as SkillBase;       //技能属性
        var skill_detail_ = skill_detail as SkillDetail; //技能特效

        //首先计算下person转换职业的特殊情况
        int tfsm46 = 0;
        // tfsm46 stays 0 when the attacker has no Data.
        if (null != attacker_.Data)
        {
            tfsm46 = attacker_.PetTianfu.tfsm46;
        }

        // The pro/sid key is formatted into a template string to form the resource name of the
        // summoned object.
        var summon_target_name = string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(820), get_param_being_effected(attacker_.Data.pro, skill_detail_.ything_sid, tfsm46));

        // If the resource fails to load, nothing is spawned and no error is logged.
        var thing = ResMgr.Instance.Load<GameObject>(summon_target_name);
        if (null != thing)
        {
            //先实例化预设体
            GameObject thing_ins = MonoBehaviour.Instantiate(thing);

            //实例化ThingMain组件
            var thing_ = thing_ins.GetComponent<Thing_Main>();
            // Adding Thing_Main when the prefab lacks it guarantees the setup below always has a
            // component to configure.
            if (null == thing_)
                thing_ = thing_ins.AddComponent<Thing_Main>();

            //将技能的一些标识做为参数带进去
            thing_.attacker = attacker_;            //施法者

            //物体X轴旋转90度，摆正位置
            thing_ins.transform.localRotation = Quaternion.Euler(new Vector3(0f, attacker_.transform.localRotation.y + 90f, 0f));

            //设定物体发射位置
            thing_.setPostion(attacker_, self_postion, target_pos, Vector3.zero);

            //设定物体飞行方式
            thing_.ThingFlySort = skill_detail_.ything_sort_id;

            //设定旋转速度(度/秒)
            thing_.RotateRate = skill_detail_.ything_rotation;

            //设定飞行速度
            thing_.Speed = skill_detail_.ything_speed;

            //停留时间
            thing_.StayTime = skill_detail_.ything_duration;

            //设定技能特效
            thing_.skill_detail = skill_detail_;

            //设置召唤物的中心点
            thing_.setSummonOffset();

            //使用本游戏的人
            thing_.UseByMe = attacker_.IsMainRole;
        }
    }

    /// <summary>
    /// Loads a prefab named by the skill detail's ything_res_id and instantiates it with the
    /// attacker-based rotation. No further component or target setup is done.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static IEnumerator SpecialEffect(object attacker, object skill_base, object skill_detail, Vector3 self_postion, Vector3 target_pos)
    {
        var attacker_ = attacker as ObjBehaviour;       //施法者
        var skill_base_ = skill_base as SkillBase;       //技能属性
        var skill_detail_ = skill_detail as SkillDetail; //技能特效

        // The resource name is just the numeric id written as a string.
        var thing = ResMgr.Instance.Load<GameObject>(skill_detail_.ything_res_id.ToString());
        if (null != thing)
        {
            GameObject thing_ins = MonoBehaviour.Instantiate(thing);
            thing_ins.transform.localRotation = Quaternion.Euler(new Vector3(0f, attacker_.transform.localRotation.y + 90f, 0f));
        }
        yield break;
    }

    /// <summary>
    /// Reads the skill's scene_event table, whose type entry selects either a bullet fan or a fire
    /// path on the attacker.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckSceneEffect(SkillDetail skill_detail, ObjBehaviour attacker)
    {
        // Skills without scene events return before anything is read.
        if (skill_detail.scene_event == null || skill_detail.scene_event.Count <= 0) return;
        Hashtable dict_event = skill_detail.scene_event;
        // Convert.ToInt32 turns a missing entry (null) into 0, which matches neither case, so
        // nothing happens.
        int event_type = Convert.ToInt32(dict_event[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(39012)]);
        switch (event_type)
        {
            case 1: //弹幕
                // Bullet count, resource, HP, HP percent and spread angle are all read from the
                // same table and passed to CreateBullet.
                int bullet_num = Convert.ToInt32(dict_event[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13556)]);
                int bullet_id = Convert.ToInt32(dict_event[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22968)]);
                int bullet_hp = Convert.ToInt32(dict_event[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(19548)]);
                int bullet_hp_perc = Convert.ToInt32(dict_event[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(35758)]);
                int bullet_angle = Convert.ToInt32(dict_event[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(320388)]);
                CreateBullet(bullet_num, bullet_id, bullet_hp, bullet_hp_perc, bullet_angle, attacker);
                break;
            case 2:
                float bullet_wait = Convert.ToSingle(dict_event[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(39040)]);
                // This case sets the attacker's fire path with a fixed 10.
                attacker.SetFirePath(10f);
                break;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static void CreateTrap(int trap_id, Vector3 pos, object attacker, object skill_base, object skill_detail)
    {
        // Forwards to the model, passing 0 as the second argument along with the cast attacker and
        // skill objects.
        PluginMM.obj.model.AddLocalTrap(trap_id, 0, pos, (ObjBehaviour)attacker, (SkillBase)skill_base, (SkillDetail)skill_detail);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static void CreateBeast(int beast_id, Vector3 pos, int master_id, int duration, object master, bool is_qiyu)
    {
        PluginMM.obj.model.AddLocalBeast(beast_id, pos, master_id, duration, (ObjBehaviour)master, is_qiyu);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static void CreateMonster(int monster_id, int master_id, int number, object master)
    {
        // A number of zero or less creates no monsters. Otherwise each iteration adds one summon
        // tied to the same master.
        for (int i = 0; i < number; i++)
        {
            PluginMM.obj.model.AddLocalSummonMonster(monster_id, master_id, (ObjBehaviour)master);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateBullet(int num, int res_id, int hp, int hp_perc, int angle, ObjBehaviour master)
    {
        // Bullets alternate sides of the centre line and widen in steps of angle. With angle 15
        // and num 4, i = 0..3 give half 0,1,1,2 and angles 0, -15, 15, -30.
        int start_angle = 0;
        for (int i = 0; i < num; i++)
        {
            BulletInfo info = new BulletInfo();
            // Each bullet lives five seconds from the current Time.time and uses a fixed radius of
            // 1 and speed of 6.
            info.time_start = Time.time;
            info.time_end = Time.time + 5;
            info.radius = 1;
            info.speed = 6;
            info.res_id = res_id;
            info.hp = hp;
            info.hp_perc = hp_perc;

            int half = (i + 1) / 2;
            if (i % 2 == 0)
                start_angle = 1 * half * angle;
            else
                start_angle = -1 * half * angle;
            BulletBehaviour.CreateLineBubble(master, info, start_angle);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static void BufferEffect(object target, object buffers, float wait)
    {
        // buffers must be an ArrayList of Hashtables, each holding a buffer id and a chance
        // percent.
        foreach (object buffer in ((ArrayList)buffers))
        {
            Hashtable buffer_info = (Hashtable)buffer;

            int buffer_id = Convert.ToInt32(buffer_info[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(320402)]);

            int percent = Convert.ToInt32(buffer_info[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(320424)]);
            // Random.Range with ints returns 0..99, and the buffer applies when rand <= percent. A
            // percent of 30 therefore applies on 31 of 100 rolls, 99 or more always applies, and a
            // negative percent never does.
            int rand = UnityEngine.Random.Range(0, 100);
            bool head = rand > percent;
            if (head) //概率没中就什么都不做
                continue;

            //免疫buffer
            if (((ObjBehaviour)target).IsMianyiBuffer(buffer_id))
            {
                ((ObjBehaviour)target).ShowMianyiEffect((int)(wait * 1000));
                // An immune target shows the immunity effect after the wait delay and does not
                // receive the buffer.
                continue;
            }

            // The end time is the table duration for this buffer id plus the current game time in
            // ms.
            long end_time = DB.BufferBaseMap[buffer_id].duration + TimeUtils.GetGameTimeMs();
            ((ObjBehaviour)target).RecvAddBuffer(buffer_id, end_time, (int)(wait * 1000));
        }
    }

    /// <summary>
    /// Builds the hit record for one target. It runs lianji_num hits and returns null for an
    /// invalid skill or target.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static ObjFightTargetInfo DoHarmEffect(int fighter_number_id, ObjBehaviour attacker, ObjBehaviour target, SkillBase skill_base, SkillDetail skill_detail, int? pre_action_id, out ObjBehaviour tishen_target, out int tishen_harm, int fenlie_num = 1)
    {
        ObjFightTargetInfo info = new ObjFightTargetInfo();
        tishen_target = null;
        tishen_harm = 0;
        // Setup failures are only logged. The null check on info.obj below then rejects the
        // target.
        try
        {
            info.attack_aoi_id = attacker.Data.aoi_id;
            info.fight_number_id = fighter_number_id;
            info.idTarget = target.Data.aoi_id;
            info.obj = PluginMM.obj.GetObject(info.idTarget, true);
            Assert.AssertTrue(info.obj != null && info.obj.Data != null, null);
        }
        catch (Exception e)
        {
            Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(320436), e.Message);
        }
        if (skill_base == null) //无效目标
        {
            Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(320486));
            return null;
        }
        else if (info.obj == null || info.obj.Data == null) //无效目标
        {
            Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(320524));
            return null;
        }

        int action_id = 0;
        // The minimum of one hit is written back into the shared skill_base. The count, cast to
        // byte, sizes hit_infos.
        if (skill_base.lianji_num < 1)
            skill_base.lianji_num = 1;
        info.hit_num = (byte)skill_base.lianji_num;
        info.hit_infos = new HitInfo[info.hit_num];
        // Pet HP pools are saved before the hits so that a pool dropping to zero here can trigger
        // death buffers afterward.
        long old_pet_demage_out_hp = info.obj.Data.pet_hp_out;
        long old_pet_demage_in_hp = info.obj.Data.pet_hp_in;

        //【剥离伤害】星灵技的见闻，开始战斗前获取剥离几率和伤害
        //因之前现有的逻辑比较复杂，只能在这里显示扣除
        float tishen_harm_perc = 0;
        try
        {
            // Only player or robot targets can have damage diverted. Random.Range(1,100) yields
            // 1..99 and is compared with the chance times 100, so a chance of 0.25 succeeds on
            // rolls 1..25.
            if (ObjUtils.IsPlayerOrRobot(target.Data.aoi_type))
            {
                if (target.PetTianfu.tf_fendan_harm_perc > 0 &&
                    UnityEngine.Random.Range(1, 100) <= target.PetTianfu.tf_fendan_harm_perc * 100f)
                {
                    tishen_harm_perc = target.PetTianfu.tf_fendan_harm;
                    // The substitute is the first living one in order: movable beast, unmovable
                    // beast, then fight pet.
                    if (target.LocalMoveableBeast != null && !target.LocalMoveableBeast.IsDead)
                        tishen_target = target.LocalMoveableBeast;
                    else if (target.LocalUnMoveableBeast != null && !target.LocalUnMoveableBeast.IsDead)
                        tishen_target = target.LocalUnMoveableBeast;
                    else if (target.FightPet != null && !target.FightPet.IsDead)
                        tishen_target = target.FightPet;
                    // With no living substitute, the roll has no effect.
                    if (tishen_target == null)
                        tishen_harm_perc = 0;
                }
            }
        }
        catch (Exception e)
        {
            Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(320558), e.Message);
        }

        for (int i = 0; i < skill_base.lianji_num; i++)
        {
            // HasBeZhichan is set before the damage is computed and cleared right after the HP
            // change, so it lasts for a single hit.
            if (GetYalongSkill5_ZhiChan(attacker) > 0)
                target.HasBeZhichan = true;

            int attack_harm = GetAttackHarm(attacker, target, skill_base, skill_detail, out action_id, pre_action_id);
            // temp_harm keeps the undivided, unreduced value for the sign check below.
            int temp_harm = attack_harm;
            // Integer division truncates toward zero, so -901 split three ways gives -300.
            if (fenlie_num > 1)
                attack_harm = attack_harm / fenlie_num;

            byte hp_index = 1;
            // No diversion happens when action_id is 1. For example, a -1000 hit with
            // tishen_harm_perc 0.3 leaves -700 on the target and adds -300 to tishen_harm.
            if (tishen_harm_perc > 0 && action_id != 1)
            {
                int new_harm = (int)(attack_harm * (1 - tishen_harm_perc));
                tishen_harm += attack_harm - new_harm;
                attack_harm = new_harm;
            }

            //被攻击目标是玩家，攻击方是玩家，且战力不及被攻击
            if (PluginMM.scene.model.scene_base.scene_sort_id == SceneDefs.SCENE_SORT_ID_OUTDOOR
            || PluginMM.scene.model.scene_base.scene_sort_id == SceneDefs.SCENE_SORT_ID_SHILIAN
            || PluginMM.scene.model.scene_base.scene_sort_id == SceneDefs.SCENE_SORT_ID_OUTDOOR_TEST
            || PluginMM.scene.model.scene_base.scene_sort_id == SceneDefs.SCENE_SORT_ID_PET2KILL
            || PluginMM.scene.model.scene_base.scene_sort_id == SceneDefs.SCENE_SORT_ID_GREAT_TEST)
                if (ObjUtils.IsPlayerOrRobot(attacker.Data.aoi_type)
                    && ObjUtils.IsPlayerOrRobot(target.Data.aoi_type)
                    && (attacker.Data.fight_attrib.fight_capacity * 1.1f) < (target.Data.fight_attrib.fight_capacity))
                {
                    // Example: attacker capacity 100000 against 200000 gives (200000 - 110000) *
                    // 0.02 / 10000 = 0.18, so the hit is scaled by 0.82. The reduction is capped
                    // at 0.75.
                    float reduce_perc = (target.Data.fight_attrib.fight_capacity - attacker.Data.fight_attrib.fight_capacity * 1.1f) * 0.02f / 10000;
                    if (reduce_perc > 0.75f)
                        reduce_perc = 0.75f;//减少伤害最大百分比

                    attack_harm = (int)(attack_harm * (1 - reduce_perc));
                }

            //攻击造成的血量变化是负的
            if (temp_harm < 0 && attack_harm >= 0)
                attack_harm = -1;

            if (FightUtils.TraceFight && attacker.IsMainRole)
                Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(320608), attack_harm);
            // The HP change goes through the looked-up info.obj. hp_index reports which HP pool
            // absorbed the hit.
            info.obj.LocalChangeHp(ref attack_harm, out hp_index);
            target.HasBeZhichan = false;
            target.RefreshPetRune();

            HitInfo hit_info = new HitInfo();
            hit_info.hp_index = hp_index;
            hit_info.change_hp = attack_harm;
            info.hit_infos[i] = hit_info;
            // total_change_hp sums the per-hit values after every adjustment and after
            // LocalChangeHp.
            info.total_change_hp += attack_harm;

            //造成的是物理伤害格挡反击
            if (action_id == 2)
                if (ObjUtils.IsPlayerOrRobot(target.Data.aoi_type))
                {
                    if (target.PetTianfu.parry_fanji_attack_perc > 0)
                    {
                        if (info.fanji_harm == null)
                            info.fanji_harm = new HitInfo[skill_base.lianji_num];
                        // The counter is -(max_attack + min_attack) * perc. For example, 200 and
                        // 100 with 0.1 give -30.
                        int fanji_harm = (int)((target.Data.fight_attrib.max_attack + target.Data.fight_attrib.min_attack)
                            * target.PetTianfu.parry_fanji_attack_perc * -1);
                        HitInfo fanji_hit_info = new HitInfo();
                        fanji_hit_info.change_hp = fanji_harm;
                        info.fanji_harm[i] = fanji_hit_info;
                    }
                }
                else if (target.Data.aoi_type == AoiObjectType.AOI_OBJECT_TYPE_ID_PET)
                {
                    if (target.Master != null)
                    {
                        if (target.Master.PetTianfu.pet_parry_fanji_attack_perc > 0)
                        {
                            if (info.fanji_harm == null)
                                info.fanji_harm = new HitInfo[skill_base.lianji_num];
                            int fanji_harm = (int)((target.Data.fight_attrib.max_attack + target.Data.fight_attrib.min_attack)
                                * target.Master.PetTianfu.pet_parry_fanji_attack_perc * -1);
                            HitInfo fanji_hit_info = new HitInfo();
                            fanji_hit_info.change_hp = fanji_harm;
                            info.fanji_harm[i] = fanji_hit_info;
                        }
                    }
                }
        }
        // HP snapshots are taken after all hits have landed.
        info.hp3_now_hp = info.obj.Data.pet_hp_out;
        info.hp2_now_hp = info.obj.Data.pet_hp_in;
        info.hp_now_hp = info.obj.Data.hp;
        info.usNewX = 0;
        info.usNewY = 0;
        info.action_id = (byte)action_id;
        // obj is switched back from the looked-up object to the target that was passed in.
        info.obj = target;

        try
        {
            // A death buffer is added only for a pet pool that was above zero before this call and
            // is zero or below now.
            if (old_pet_demage_out_hp > 0 && info.hp3_now_hp <= 0)
                if (target.pet_out_attrib != null)
                    AddPetDeadBuffer(target.pet_out_attrib, target);

            if (old_pet_demage_in_hp > 0 && info.hp2_now_hp <= 0)
                if (target.pet_in_attrib != null)
                    AddPetDeadBuffer(target.pet_in_attrib, target);

            //武力星灵死亡时
            if (target.IsDead && target.Data.aoi_type == AoiObjectType.AOI_OBJECT_TYPE_ID_PET)
                if (target.Master != null && target.Master.fight_pet_attrib != null)
                    AddPetDeadBuffer(target.Master.fight_pet_attrib, target.Master);
        }
        catch (Exception e)
        {
            Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(320682), e.Message);
        }

        return info;
    }
}
