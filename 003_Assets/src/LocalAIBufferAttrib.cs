/*
 * Keeps one object's buff state as plain fields. OnAddBuffer reads a buff record's effect_id and
 * either stores its effect_value in the matching field or acts on the owning object at once.
 * OnRemoveBuffer sets the same field back to zero or false. Update, called with the owner, turns
 * the periodic fields into heals and damage ticks timed by Time.time. HasGoodBuffer and
 * IsMianyiBuffer only read the fields, and IsMianyiBuffer relies on the timestamps OnAddBuffer
 * records for effect ids 303 and 306. Each effect id maps to one field, so a second buff with the
 * same effect id overwrites the value instead of stacking, and removing either buff clears it.
 */
using UnityEngine;
using Entity = entity;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class LocalAIBufferAttrib {
    ///<summary>
    /// 覆盖当前技能
    ///</summary>
    public int BufferSkillID = 0;

    ///<summary>
    /// 变身外观ID
    ///</summary>
    public int BianshenResID = 0;
    public float BianShenModelTimes = 1f;
    //是否是封印状态
    public bool IsFengyin = false;
    //是否你不死我必亡
    public bool IsTouchDie = false;
    //是否是无敌保护期
    public bool IsWudiProtected = false;

    //斗神福文保护
    public bool IsFuwenProtected = false;

    /// <summary>
    /// True from when an effect 307 buff is added until one is removed.
    /// </summary>
    public bool InBianshen;

    /// <summary>
    /// Shared by effect ids 302 and 304, so removing either one zeroes it even while the other is
    /// still active.
    /// </summary>
    public float add_harm_percent;

    public float reduce_harm_percent;

    /// <summary>
    /// The four attack fields are set one by one by effects 102 to 105 and all together by 142;
    /// removing a 142 buff zeroes all four, including any set by 102 to 105.
    /// </summary>
    public float max_attack_phy_perc;

    public float min_attack_phy_perc;

    public float max_attack_magic_perc;

    public float min_attack_magic_perc;

    /// <summary>
    /// Set by effects 106 and 107; either being positive makes HasGoodBuffer true.
    /// </summary>
    public float defence_phy_perc;

    public float defence_magic_perc;

    /// <summary>
    /// Set by effect 802; Update adds this share of max HP to the owner about once per second.
    /// </summary>
    public float restore_max_hp_perc;

    /// <summary>
    /// Set by effects 354 or 801, only in local AI scenes; Update deals this fraction of the
    /// owner's outside max HP as damage about once per second.
    /// </summary>
    public float harm_perc_per_sec;

    /// <summary>
    /// Only stored while harm_perc_per_sec is positive, and cleared together with it when the
    /// 354/801 buff is removed.
    /// </summary>
    public float harm_perc_per_sec_yalong_desc_percent;

    /// <summary>
    /// Written only when PluginMM.scene.IsLocalAI is true, on both add and remove.
    /// </summary>
    public float rd_add_harm_perc;
    /// <summary>
    /// Set when an effect 303 buff is added, cleared when one is removed.
    /// </summary>
    public bool is_vertigo = false;
    /// <summary>
    /// Set by effects 340 and 341 respectively and zeroed when those buffs are removed.
    /// </summary>
    public float vertigo_dikang = 0.0f;
    public float chengmo_dikang = 0.0f;

    /// <summary>
    /// Set by effect 343 and zeroed on its removal.
    /// </summary>
    public float kill_add_hp_perc = 0.0f;

    /// <summary>
    /// Time.time in seconds; starts at 0, so the first heal tick can fire on the first Update once
    /// more than a second of game time has passed.
    /// </summary>
    private float _last_restor_hp_time;
    /// <summary>
    /// Game-time milliseconds from TimeUtils.GetGameTimeMs, recorded when effects 303 and 306 are
    /// added and read by IsMianyiBuffer.
    /// </summary>
    private long _last_vertigo_time = 0;
    private long _last_mabi_time = 0;

    /// <summary>
    /// Set by effect 349, which computes the start as the buffer's expire time minus its duration;
    /// cleared by effect 307 and by removing 349.
    /// </summary>
    public bool IsSuiteBianshen = false;
    public long BianshenStartTime = 0;
    public long BianshenEndTime = 0;

    /// <summary>
    /// Set by effect 351 only when no qualifying object is nearby; Update scales periodic damage by
    /// (1 - this value).
    /// </summary>
    public float target_buffer_reduce_harm = 0;
    //对附近玩家的伤害系数
    float harm_perc_nearby_player = 0;

    /// <summary>
    /// Set by effects 368 and 369 in local AI scenes only; not read in this class.
    /// </summary>
    public float harm_yalong_add = 0;
    public bool has_yalong6_jianshang = false;

    /// <summary>
    /// Set when an effect 350 buff is applied in a local AI scene, cleared on removal.
    /// </summary>
    public bool IsFruitChengmo = false;

    /// <summary>
    /// Time.time stamps for the two damage timers in Update, each starting at 0.
    /// </summary>
    private float _last_harm_perc_per_sec_time;
    private float _last_harm_perc_nearby_player_time;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CheckYaLongSkill4Effect(float desc_percent){
        if(harm_perc_per_sec > 0){
            harm_perc_per_sec_yalong_desc_percent = desc_percent;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool HasGoodBuffer(){

        bool has_zengyi = false;
        if(this.add_harm_percent > 0){
            has_zengyi = true;
        }
        if(this.reduce_harm_percent > 0){
            has_zengyi = true;
        }
        if (this.max_attack_phy_perc > 0){
            has_zengyi = true;
        }
        if (this.min_attack_phy_perc > 0){
            has_zengyi = true;
        }
        if (this.max_attack_magic_perc > 0){
            has_zengyi = true;
        }
        if (this.min_attack_magic_perc > 0){
            has_zengyi = true;
        }
        bool has_jianshang = this.defence_phy_perc > 0 || this.defence_magic_perc > 0;
        bool allow_friend_attack = (has_zengyi || has_jianshang);
        return allow_friend_attack;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update(ObjBehaviour owner) {
        if(this.restore_max_hp_perc > 0 && Time.time - _last_restor_hp_time > 1){
            _last_restor_hp_time = Time.time;
            owner.AddHpPercent(this.restore_max_hp_perc);
        }
        //中buffer掉血
        if(this.harm_perc_per_sec > 0 && Time.time - _last_harm_perc_per_sec_time > 1){
            _last_harm_perc_per_sec_time = Time.time;
            // IsTouchDie and target_buffer_reduce_harm are read through owner.BufferAttrib here,
            // not from this instance's fields directly.
            if(!owner.BufferAttrib.IsTouchDie){
                // Example: outside max HP 10000 and harm_perc_per_sec 0.02 give 200; with
                // target_buffer_reduce_harm 0.25 that becomes 150, and OnFixHarm receives -150
                // after truncation to int.
                float harm = owner.Data.GetOutSideMaxHp() * harm_perc_per_sec;
                if(owner.BufferAttrib.target_buffer_reduce_harm > 0){
                    harm *= (1 - owner.BufferAttrib.target_buffer_reduce_harm);
                }
                owner.OnFixHarm((int)(harm * -1));
            }
        }
        if(this.harm_perc_nearby_player > 0 && Time.time - _last_harm_perc_nearby_player_time > 0.5f){
            // Returns before stamping the time, so while the owner is in vertigo the check repeats
            // every frame and fires as soon as vertigo ends.
            if (owner.IsVertigo) {
                return;
            }
            _last_harm_perc_nearby_player_time = Time.time;
            // Reach is the owner's body_size plus 2.5 units around its position.
            List<ObjBehaviour> res = PluginMM.obj.GetCircleEnemy(owner, owner.Data.pos, owner.body_size+2.5f);
            if(res!=null){
                foreach(ObjBehaviour obj in res){
                    if (obj.IsDead || obj.BufferAttrib.IsTouchDie) {
                        continue;
                    }
                    // Each target takes half the percentage of its own total_max_hp; for example
                    // 0.1 of 8000 HP gives 400.
                    float total_harm = obj.Data.total_max_hp * harm_perc_nearby_player / 2;
                    // The cast binds before the negation, so the fraction is truncated first and
                    // then made negative.
                    obj.OnFixHarm((int)total_harm*-1);
                }
            }
        }
    }

    //免疫buff id
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsMianyiBuffer(int buff_id){
        // Only effect ids 306 and 303 can return true; every other buff is accepted.
        bool IsMianyi = false;
        Entity.BufferBase bdata =  DB.BufferBaseMap[buff_id];
        int effect_id = bdata.effect_id;

        // A 306 buff is refused if another 306 was applied less than 5000 ms earlier by game time.
        if(effect_id == 306){
            bool limmit = TimeUtils.GetGameTimeMs() - _last_mabi_time < 5000;
            IsMianyi = limmit;
        }else{
            IsMianyi = false;
        }
        // A 303 buff is refused for 10000 ms after the last one; the stamps start at 0, so the
        // first of each kind passes once game time exceeds the window.
        if (effect_id == 303 && TimeUtils.GetGameTimeMs() - _last_vertigo_time < 10000) {
            IsMianyi = true;
        }
        return IsMianyi;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnAddBuffer(Entity.BufferBase bbase, ObjBehaviour obj) {
        int effect_id = bbase.effect_id;
        // Trace logging only, using the nick from a FighterAppearData appearance when there is
        // one, otherwise null.
        if (PluginMM.arena.test_fighting_trace_detail) {
            string nick = null;
            if (obj != null && obj.Data.appear != null) {
                FighterAppearData fighter = obj.Data.appear as FighterAppearData;
                if (fighter != null) {
                    nick = fighter.nick;
                }
            }
            PluginMM.arena.LogTestFight(" 仙灵使用应对斗魂变异技能。玩家名：{0} Buffer_ID:{1} ,{2}", new object[] { nick, bbase.id, bbase.title });
        }
        // This buff id check runs before the effect dispatch and regardless of effect_id; it
        // passes the duration divided by 1000.
        if (bbase.id == 90000027) {
            obj.SetDrugPath(bbase.duration / 1000);
        }
        // Shared by the 323, 351 and 352 scans, which all use the same nearby-object test before
        // deciding whether to set their flag.
        bool has_boss = false;
        if (effect_id == 102) {
            this.max_attack_phy_perc = bbase.effect_value;
            return;
        }
        if (effect_id == 103) {
            this.min_attack_phy_perc = bbase.effect_value;
            return;
        }
        if (effect_id == 104) {
            this.max_attack_magic_perc = bbase.effect_value;
            return;
        }
        if (effect_id == 105) {
            this.min_attack_magic_perc = bbase.effect_value;
            return;
        }
        if (effect_id == 106) {
            this.defence_phy_perc = bbase.effect_value;
            return;
        }
        if (effect_id == 107) {
            this.defence_magic_perc = bbase.effect_value;
            return;
        }
        if (effect_id == 130) {
            if (!PluginMM.scene.IsLocalAI) {
                return;
            }
            // New speed is base speed times (1 + effect_value); for example speed 6 and 0.2 give
            // 7.2. The fight pet of a player or robot gets the same value computed from the
            // owner's speed.
            obj.ChangeSpeed(obj.Data.speed * (1f + bbase.effect_value), bbase.duration);
            if (ObjUtils.IsPlayerOrRobot(obj.Data.aoi_type) && obj.FightPet != null) {
                obj.FightPet.ChangeSpeed(obj.Data.speed * (1f + bbase.effect_value), bbase.duration);
            }
            return;
        }
        if (effect_id == 141) {
            this.reduce_harm_percent = bbase.effect_value;
            return;
        }
        if (effect_id == 142) {
            this.max_attack_phy_perc = bbase.effect_value;
            this.min_attack_phy_perc = bbase.effect_value;
            this.max_attack_magic_perc = bbase.effect_value;
            this.min_attack_magic_perc = bbase.effect_value;
            return;
        }
        if (effect_id == 302 || effect_id == 304) {
            this.add_harm_percent = bbase.effect_value;
            return;
        }
        // In local AI scenes a moving object is stopped through its own RecvStopMove with a stop
        // message built from its current position, with pos.z going into y.
        if (effect_id == 303) {
            is_vertigo = true;
            obj.SetVertigo();
            if (PluginMM.scene.IsLocalAI && obj.IsMoving) {
                ObjStopData msgStop = new ObjStopData();
                msgStop.aoi_id = obj.Data.aoi_id;
                msgStop.x = obj.Data.pos.x;
                msgStop.y = obj.Data.pos.z;
                msgStop.scene_ins_id = PluginMM.scene.model.scene_ins_id;
                obj.RecvStopMove(msgStop);
            }
            // Stamp read by IsMianyiBuffer to refuse another 303 buff within 10000 ms.
            _last_vertigo_time = TimeUtils.GetGameTimeMs();
            return;
        }
        if (effect_id == 306) {
            if (PluginMM.scene.IsLocalAI) {
                // Speed 0 is applied only in local AI scenes, but the stamp for IsMianyiBuffer is
                // recorded in every scene.
                obj.ChangeSpeed(0f, bbase.duration);
            }
            _last_mabi_time = TimeUtils.GetGameTimeMs();
            return;
        }
        if (effect_id == 307) {
            if (obj.IsMainRole) {
                PluginMM.mainRole.CheckUnderHorse();
            }
            int skill_id = 0;
            int res_id = 0;
            // Missing keys leave skill_id and res_id at 0; int.Parse and float.Parse throw on text
            // that isn't a number.
            if (bbase.effect_value_ext.ContainsKey("skill_id")) {
                skill_id = int.Parse(bbase.effect_value_ext["skill_id"].ToString());
            }
            if (bbase.effect_value_ext.ContainsKey("res_id")) {
                res_id = int.Parse(bbase.effect_value_ext["res_id"].ToString());
            }
            if (bbase.effect_value_ext.ContainsKey("model_times")) {
                // model_times is written back onto the buff record itself, not into
                // BianShenModelTimes.
                bbase.model_times = float.Parse(bbase.effect_value_ext["model_times"].ToString());
            }
            BufferSkillID = skill_id;
            InBianshen = true;
            BianshenResID = res_id;
            // Sets the appearance res_id and, for role appearances, clears horse data before the
            // appearance refresh below.
            if (obj.Data.appear != null) {
                obj.Data.appear.res_id = res_id;
                RoleAppearData rEntity = obj.Data.appear as RoleAppearData;
                if (rEntity != null) {
                    ObjUtils.ClearHorseData(rEntity);
                }
            }
            // Effect 307 turns off any 349 state both here and on the role appearance before
            // OnChangeAppearData is called.
            IsSuiteBianshen = false;
            if (obj.Data.appear != null) {
                RoleAppearData rEntity = obj.Data.appear as RoleAppearData;
                if (rEntity != null) {
                    rEntity.IsSuiteBianshen = false;
                }
                obj.CheckFootStep(false);
            }
            obj.OnChangeAppearData();
            // Only the main role, and only when scene_sort_id is not 30, gets a temporary skill
            // list holding the single BufferSkillID.
            if (obj.IsMainRole && PluginMM.scene.model.scene_base.scene_sort_id != 30) {
                List<int> skill_list = new List<int>();
                skill_list.Add(BufferSkillID);
                obj.SetTmpSkill(skill_list);
            }
            return;
        }
        if (effect_id == 309) {
            if (PluginMM.scene.IsLocalAI) {
                this.rd_add_harm_perc = bbase.effect_value;
            }
            return;
        }
        if (effect_id == 321) {
            if (!PluginMM.scene.IsLocalAI) {
                return;
            }
            if (obj.IsDead) {
                return;
            }
            // Local AI only and not when dead; the rounded effect_value is passed to MoveShenSu.
            obj.PrepareShensu();
            PluginMM.scenario.MoveShenSu(Mathf.RoundToInt(bbase.effect_value));
            return;
        }
        if(effect_id == 322){
            IsFengyin = true;
            obj.Fengyin(bbase.duration, true);
            return;
        }
        // Scans within 15 units for alive objects with aoi_type 5 whose MonsterBaseMap
        // buffer_level is above the buff's level; one match blocks IsTouchDie. Example: buff level
        // 3 against buffer_level 5 matches, against buffer_level 3 it is skipped.
        if (effect_id == 323) {
            if (!PluginMM.scene.IsLocalAI) {
                return;
            }
            List<ObjBehaviour> res = PluginMM.obj.GetCircleEnemy(obj, obj.Data.pos, 15f);
            if (res != null) {
                foreach (ObjBehaviour m in res) {
                    if (m == null || !m.IsAlive || m.Data.aoi_type != 5) {
                        continue;
                    }
                    if (bbase.level >= DB.MonsterBaseMap[m.Data.base_id].buffer_level) {
                        continue;
                    }
                    if (Application.isEditor) {
                        Log.LogInfo("{0}:{1} 来自-->{2}", bbase.title, bbase.id, DB.MonsterBaseMap[m.Data.base_id].nick);
                    }
                    has_boss = true;
                    break;
                }
            }
            if (!has_boss) {
                this.IsTouchDie = true;
            }
            return;
        }
        //攻击无效
        if(effect_id == 326){
            IsWudiProtected = true;
            return;
        }
        if (effect_id == 334){
            this.IsFuwenProtected = true;
            return;
        }
        if (effect_id == 340){
            this.vertigo_dikang = bbase.effect_value;
            return;
        }
        if (effect_id == 341){
            this.chengmo_dikang = bbase.effect_value;
            return;
        }
        if (effect_id == 343) {
            this.kill_add_hp_perc = bbase.effect_value;
            return;
        }
        if (effect_id == 349) {
            IsSuiteBianshen = true;
            // Example: expire time 50000 and duration 10000 give a start time of 40000. Both times
            // are stored before the appearance null check.
            BianshenEndTime = obj.GetBufferExpire(bbase.id);
            BianshenStartTime = BianshenEndTime - bbase.duration;
            if (obj.Data.appear == null) {
                return;
            }
            RoleAppearData rEntity = obj.Data.appear as RoleAppearData;
            if (rEntity != null) {
                rEntity.IsSuiteBianshen = true;
            }
            obj.OnChangeAppearData();
            return;
        }
        if (effect_id == 350) {
            if (!PluginMM.scene.IsLocalAI) {
                return;
            }
            IsFruitChengmo = true;
            // The buff duration divided by 1000 is passed to LocalChengMo.
            obj.LocalChengMo(bbase.duration / 1000, 0, true);
            return;
        }
        if (effect_id == 351) {
            if (!PluginMM.scene.IsLocalAI) {
                return;
            }
            // Same nearby scan as effect 323, but a clear area sets target_buffer_reduce_harm,
            // which Update then applies to periodic damage.
            List<ObjBehaviour> res = PluginMM.obj.GetCircleEnemy(obj, obj.Data.pos, 15f);
            if (res != null) {
                foreach (ObjBehaviour m in res) {
                    if (m == null || !m.IsAlive || m.Data.aoi_type != 5) {
                        continue;
                    }
                    if (bbase.level >= DB.MonsterBaseMap[m.Data.base_id].buffer_level) {
                        continue;
                    }
                    if (Application.isEditor) {
                        Log.LogInfo("{0}:{1} 来自-->{2}", bbase.title, bbase.id, DB.MonsterBaseMap[m.Data.base_id].nick);
                    }
                    has_boss = true;
                    break;
                }
            }
            if (!has_boss) {
                this.target_buffer_reduce_harm = bbase.effect_value;
            }
            return;
        }
        if (effect_id == 352) {
            // Same scan again, but without the local AI check, so it runs in every scene.
            List<ObjBehaviour> res = PluginMM.obj.GetCircleEnemy(obj, obj.Data.pos, 15f);
            if (res != null) {
                foreach (ObjBehaviour m in res) {
                    if (m == null || !m.IsAlive || m.Data.aoi_type != 5) {
                        continue;
                    }
                    if (bbase.level >= DB.MonsterBaseMap[m.Data.base_id].buffer_level) {
                        continue;
                    }
                    if (Application.isEditor) {
                        Log.LogInfo("{0}:{1} 来自-->{2}", bbase.title, bbase.id, DB.MonsterBaseMap[m.Data.base_id].nick);
                    }
                    has_boss = true;
                    break;
                }
            }
            if (!has_boss) {
                this.IsWudiProtected = true;
            }
            return;
        }
        if (effect_id == 353) {
            if (!PluginMM.scene.IsLocalAI) {
                return;
            }
            this.harm_perc_nearby_player = bbase.effect_value;
            return;
        }
        if (effect_id == 354 || effect_id == 801) {
            if (!PluginMM.scene.IsLocalAI) {
                return;
            }
            this.harm_perc_per_sec = bbase.effect_value;
            return;
        }
        if (effect_id == 355){
            // Clears all buffers on the object; this class gets no further call from this branch.
            obj.ClearAllBuffer();
            return;
        }
        if (effect_id == 356)
        {
            if (obj.Data.appear == null) {
                return;
            }
            RoleAppearData rEntity = obj.Data.appear as RoleAppearData;
            if (rEntity == null) {
                return;
            }
            // effect_value is truncated to int; a resulting 0 is still applied and refreshed, and
            // only then logged as an error.
            rEntity.tmp_avatar_id = (int)bbase.effect_value;
            obj.OnChangeAppearData();
            if (rEntity.tmp_avatar_id == 0) {
                Log.LogError("tmp_avatar_id is 0");
            }
            return;
        }
        if (effect_id == 368) {
            if (!PluginMM.scene.IsLocalAI) {
                return;
            }
            this.harm_yalong_add = bbase.effect_value;
            return;
        }
        if (effect_id == 369) {
            if (!PluginMM.scene.IsLocalAI) {
                return;
            }
            this.has_yalong6_jianshang = true;
            return;
        }
        if (effect_id == 403) {
            // Plays the effect at the object's position and kills all monsters through
            // LocalAI_KillAllMonsters.
            SceneEffect.PlayPosEffect("FX/Particles/LocalAI/skill/stop", obj.Data.pos, null);
            PluginMM.obj.LocalAI_KillAllMonsters(false, 0);
            return;
        }
        if (effect_id == 802) {
            this.restore_max_hp_perc = bbase.effect_value;
            return;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnRemoveBuffer(Entity.BufferBase bbase, ObjBehaviour obj) {
        if (PluginMM.arena.test_fighting_trace_detail) {
            string nick = null;
            if (obj != null && obj.Data.appear != null) {
                FighterAppearData fighter = obj.Data.appear as FighterAppearData;
                if (fighter != null) {
                    nick = fighter.nick;
                }
            }
            PluginMM.arena.LogTestFight("移除Buffer。玩家名：{0} Buffer_ID:{1} ,{2}", new object[] { nick, bbase.id, bbase.title });
        }
        int effect_id = bbase.effect_id;
        if (effect_id == 102) {
            this.max_attack_phy_perc = 0.0f;
            return;
        }
        if (effect_id == 103) {
            this.min_attack_phy_perc = 0.0f;
            return;
        }
        if (effect_id == 104) {
            this.max_attack_magic_perc = 0.0f;
            return;
        }
        if (effect_id == 105) {
            this.min_attack_magic_perc = 0.0f;
            return;
        }
        if (effect_id == 106) {
            this.defence_phy_perc = 0.0f;
            return;
        }
        if (effect_id == 107) {
            this.defence_magic_perc = 0.0f;
            return;
        }
        if (effect_id == 141) {
            this.reduce_harm_percent = 0.0f;
            return;
        }
        if (effect_id == 142) {
            this.max_attack_phy_perc = 0.0f;
            this.min_attack_phy_perc = 0.0f;
            this.max_attack_magic_perc = 0.0f;
            this.min_attack_magic_perc = 0.0f;
            return;
        }
        if (effect_id == 302 || effect_id == 304) {
            this.add_harm_percent = 0.0f;
            return;
        }
        if (effect_id == 303) {
            this.is_vertigo = false;
            return;
        }
        if (effect_id == 307) {
            BufferSkillID = 0;
            InBianshen = false;
            this.BianshenResID = 0;
            // The skill and res fields are reset before this null check, so they are cleared even
            // when no appearance is left to restore.
            if (obj == null || obj.Data == null || obj.Data.appear == null) {
                return;
            }
            // Restores the appearance from the object's base id; for the main role it also drops
            // the temporary skills and the cached skill data so they are rebuilt.
            obj.Data.appear.SetBaseId(obj.Data.base_id);
            obj.OnChangeAppearData();
            if (!obj.IsMainRole) {
                return;
            }
            obj.ClearNormalAttack(true);
            PluginMM.skill.model.ResetTmpSkill();
            obj._skills = null;
            obj.Data._cache_skill_data = null;
            return;
        }
        if (effect_id == 309) {
            if (!PluginMM.scene.IsLocalAI) {
                return;
            }
            this.rd_add_harm_perc = 0.0f;
            return;
        }
        if (effect_id == 322){
            IsFengyin = false;
            return;
        }
        // Outside local AI scenes IsTouchDie is not cleared here.
        if (effect_id == 323) {
            if (!PluginMM.scene.IsLocalAI) {
                return;
            }
            this.IsTouchDie = false;
            return;
        }
        if (effect_id == 326){
            IsWudiProtected = false;
            return;
        }
        if (effect_id == 334){
            this.IsFuwenProtected = false;
            return;
        }
        if (effect_id == 340){
            this.vertigo_dikang = 0.0f;
            return;
        }
        if (effect_id == 341){
            this.chengmo_dikang = 0.0f;
            return;
        }
        if (effect_id == 343) {
            this.kill_add_hp_perc = 0.0f;
            return;
        }
        if (effect_id == 349) {
            IsSuiteBianshen = false;
            // The footstep check runs even when there is no appearance to refresh.
            if (obj.Data.appear != null) {
                RoleAppearData rEntity = obj.Data.appear as RoleAppearData;
                if (rEntity != null) {
                    rEntity.IsSuiteBianshen = false;
                }
                obj.OnChangeAppearData();
            }
            obj.CheckFootStep(false);
            return;
        }
        if (effect_id == 350) {
            if (!PluginMM.scene.IsLocalAI) {
                return;
            }
            IsFruitChengmo = false;
            return;
        }
        if (effect_id == 351) {
            if (!PluginMM.scene.IsLocalAI) {
                return;
            }
            this.target_buffer_reduce_harm = 0f;
            return;
        }
        if (effect_id == 352) {
            IsWudiProtected = false;
            return;
        }
        if (effect_id == 353) {
            if (!PluginMM.scene.IsLocalAI) {
                return;
            }
            this.harm_perc_nearby_player = 0.0f;
            return;
        }
        if (effect_id == 354 || effect_id == 801) {
            if (!PluginMM.scene.IsLocalAI) {
                return;
            }
            this.harm_perc_per_sec = 0.0f;
            // The extra value passed to CheckYaLongSkill4Effect is cleared too, so a later 354/801
            // buff starts without it.
            this.harm_perc_per_sec_yalong_desc_percent = 0.0f;
            return;
        }
        if (effect_id == 356) {
            if (obj.Data.appear == null) {
                return;
            }
            RoleAppearData targetEntity = obj.Data.appear as RoleAppearData;
            if (targetEntity == null) {
                return;
            }
            // Setting tmp_avatar_id to 0 and refreshing removes the temporary avatar set by effect
            // 356.
            targetEntity.tmp_avatar_id = 0;
            obj.OnChangeAppearData();
            return;
        }
        if (effect_id == 368) {
            if (!PluginMM.scene.IsLocalAI) {
                return;
            }
            this.harm_yalong_add = 0f;
            return;
        }
        if (effect_id == 369) {
            if (!PluginMM.scene.IsLocalAI) {
                return;
            }
            this.has_yalong6_jianshang = false;
            return;
        }
        if (effect_id == 802) {
            this.restore_max_hp_perc = 0.0f;
            return;
        }
    }
}
