/*
 * Plays a skill cast for a game object as a coroutine. DelayFightResult turns the caster toward
 * the target and plays its voice and sounds. It waits for the attack animation, then dashes the
 * caster toward result.attacker_end_pos and applies damage locally to each enemy it touches. It
 * stops when interrupted or when the skill's configured time runs out. OnFightLeave, registered
 * through SetLeave, ends the skill, and the two smaller coroutines handle the cannot-interrupt
 * wait and the touch notice.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using entity;
using BuildDefine;

//对象功能
public partial class ObjBehaviour : MonoBehaviour
{
    IEnumerator DelayFightResult(ObjFightResult result)
    {
        _is_playing_fight = true;
        // SetLeave gets a callback so that OnPlaySkillEnd runs for this result through
        // OnFightLeave, even if the coroutine exits early at the yield break lines below.
        SetLeave(() => OnFightLeave(result));
        var skill = result.skillbase;

        //播放技能开始的声音
        if (IsMainRole && Data.appear != null)
        {
            var appear = Data.appear as RoleAppearData;
            if (appear != null)
            {
                // A gender of 1 picks skill.sound_id and any other value picks female_sound_id; an
                // id of 0 or less plays nothing.
                var sound_id = appear.gender == 1 ? skill.sound_id : skill.female_sound_id;
                if (sound_id > 0)
                {
                    SoundManager.PlaySpeak(sound_id);
                }
            }
        }

        var target_pos = result.target_pos;
        _last_play_skill = skill;
        _last_play_skill_time = TimeUtils.GetGameTimeMs();
        _current_fight_result = result;
        //转向目标
        LookAt(target_pos, false);

        var skill_config = result.skill_config;
        //如果没有配置技能，打断它
        if (skill_config == null)
        {
            yield break;
        }

        var skill_phrase = skill_config.skill_phrase;
        // Polls once per frame until the attacker animation is loaded; if _appear is null the wait
        // is skipped.
        while (_appear != null && !_appear.IsAnimLoaded(skill_phrase.attacker_anim))
        {
            yield return null;
        }
        Notice(ObjNotice.OnMoveEnd);

        //计算前摇时间
        result.start_time = TimeUtils.GetGameTimeMs();
        // e_time is the hard end of the cast, for example skill_config.time 1.2 gives start_time +
        // 1200 ms.
        result.e_time = result.start_time + (int)(skill_config.time * 1000);
        // Past end_time, movement and hit checks stop and the loop only idles until e_time, an
        // interrupt, or attack speed restoration.
        var end_time = result.start_time + 666;

        Notice(ObjNotice.OnPlaySkillStart, skill_phrase.attacker_anim);
        //用于技能在程序内做
        {
            result.effect_list.Add(BaseApp.simpleEffect.AddEffect(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(433652), Vector3.zero, 0, 3, gameObject.transform.forward, transform));
        }

        var attacker_end_pos = result.attacker_end_pos;
        // Height is flattened so the distance is horizontal only, and the caster keeps the ground
        // height sampled at its start position for the whole dash.
        attacker_end_pos.y = Data.pos.y;
        var dir = (attacker_end_pos - Data.pos).normalized;
        var attacker_pmove = VectorUtils.Distance2D(Data.pos, attacker_end_pos);             //攻击时移动的总距离。
        var t_moveTime = 0.0f;
        var attacker_y = PluginMM.scene.GetHeight(Data.pos.x, Data.pos.z);

        yield return 316;

        var check_enemy_hits = new List<int>();
        var sound_played = false;
        while (true)
        {
            // Zero means no interrupt is pending; only an interrupt carrying this cast's
            // fight_number_id cancels it.
            if (_interrupt_fight_num_id != 0 && _interrupt_fight_num_id == result.fight_number_id)
            {
                OnPlaySkillInterrupt(result);
                yield break;
            }

            var time = TimeUtils.GetGameTimeMs();
            //等待动画结束
            if (time >= result.e_time)
            {
                yield break;
            }

            if (!sound_played && result.skill_config.sound_id > 0 && time - result.start_time >= 0)
            {
                if (result.skill_config != null && (IsMainRole || (IsMainRoleOrOther && Data.aoi_type == 11)))
                {
                    PlayAttackSound(result.skill_config.sound_id, false, true);
                }
                sound_played = true;
            }

            if (result.revert_attack_speed_time > 0 && time > result.revert_attack_speed_time)
            {
                ResumeAttackAnimSpeed();
                result.revert_attack_speed_time = 0;
            }

            if (time > end_time)
            {
                yield return null;
                continue;
            }

            //攻击移动
            t_moveTime += Time.deltaTime;
            // The interpolation factor grows with elapsed time over distance, for example 6 units
            // after 0.1 s gives 30*0.1/6 = 0.5; Lerp clamps it at 1.
            var pos = Vector3.Lerp(Data.pos, attacker_end_pos, 30 * (t_moveTime) / attacker_pmove);
            pos.y = attacker_y;
            SetPosAll(pos);

            //检查伤害结果
            var enemy = PluginMM.obj.GetCircleEnemy(this, Data.pos, 1f);
            var has_hit = false;
            foreach (var item in enemy)
            {
                // Each enemy, keyed by aoi_id, is damaged at most once per cast, although the
                // circle query repeats every frame.
                if (check_enemy_hits.Contains(item.Data.aoi_id))
                    continue;
                check_enemy_hits.Add(item.Data.aoi_id);

                ObjBehaviour hit_enemy = null;
                var hit = 0;
                var skill_detail = DB.SkillDetailDict[result.skill_id][result.skill_level];
                var info = FightUtils.DoHarmEffect(result.fight_number_id, this, item, result.skillbase, skill_detail, null, out hit_enemy, out hit, 1);

                var master_hit = 0L;
                var action_id = info.action_id;
                // With no hit_infos the hit is shown as 0 damage on hp bar index 1.
                var master_hp_index = (byte)1;
                if (info.hit_infos != null && info.hit_infos.Length > 0)
                {
                    master_hit = info.hit_infos[0].change_hp;
                    master_hp_index = info.hit_infos[0].hp_index;
                }
                item.OnHit(this, master_hit, action_id, WoundType.Normal, result.skillbase, 0);
                item.ChangeUIHp(master_hp_index, master_hit, 0L);
                if (item.Data.hp <= 0)
                {
                    item.DieTime = TimeUtils.GetGameTimeMs();
                    PluginMM.obj.SetObjDie(item, item.DieTime, this);
                }

                // DoHarmEffect may also report a second object hurt by the hit amount, which is
                // changed locally and may die too.
                if (hit_enemy != null)
                {
                    byte hit_enemy_hp_index;
                    hit_enemy.LocalChangeHp(ref hit, out hit_enemy_hp_index, false);
                    hit_enemy.ChangeUIHp(hit_enemy_hp_index, hit, 0L);
                    if (hit_enemy.Data.hp <= 0)
                    {
                        hit_enemy.DieTime = TimeUtils.GetGameTimeMs();
                        PluginMM.obj.SetObjDie(hit_enemy, hit_enemy.DieTime, this);
                    }
                }

                // fanji_harm is damage returned to the caster itself, and if it kills the caster
                // the touched enemy is recorded as the killer.
                if (info.fanji_harm != null && info.fanji_harm.Length > 0)
                {
                    ChangeUIHp(info.fanji_harm[0].hp_index, info.fanji_harm[0].change_hp, 0L);
                    if (Data.hp <= 0)
                    {
                        DieTime = TimeUtils.GetGameTimeMs();
                        PluginMM.obj.SetObjDie(this, TimeUtils.GetGameTimeMs(), item);
                    }
                }

                BaseApp.simpleEffect.AddEffect(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(433672), item.Data.pos, 0.0f, 2.0f);
                has_hit = true;
            }

            // The camera shakes at most once per frame, after the short yield, however many
            // enemies were hit.
            if (has_hit)
            {
                yield return 35;
                PluginMM.camera.PlayShock();
            }
            yield return null;
        }
    }

    //用于播放逻辑部分控制技能动作。
    IEnumerator CheckEnd2(ObjFightResult result, bool replay)
    {
        // Marks the object as not interruptible, then waits frame by frame while IsRestric reports
        // true.
        SetCantInterrupt();
        while (IsRestric())
        {
            yield return null;
        }
    }

    IEnumerator NoticeTouchAction()
    {
        Notice(ObjNotice.OnTouchAction);
        yield return 500;
    }

    //离开时结束技能播放
    void OnFightLeave(ObjFightResult result)
    {
        // Reached through the callback given to SetLeave when the cast began.
        OnPlaySkillEnd(result);
    }
}
