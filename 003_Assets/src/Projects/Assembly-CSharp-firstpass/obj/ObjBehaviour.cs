/*
 * Drives combat presentation and a simple moba AI loop for one object. For hits, TargetOnHit
 * decides whether to spawn a hit effect and forwards the hit to the target's OnHit, while
 * ShowFightUI sends HP changes to the fight text panel. CheckHarmInfo fills a fight result once:
 * it computes damage locally, or it takes server data from m_fight_result_dict through
 * FillHarmInfo, which consumes the entry. For AI, StartMobaFight queues an endless loop through
 * SetNextCommand in which _Moba_GuojiaplayerAi picks an enemy within 10 units and
 * _Moba_Attack_Tower moves close to it and then queues a fight action. Each AI step waits on
 * _cur_cmd and the standing state, so queued commands run one after another.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using entity;
using System.Runtime.CompilerServices;

public partial class ObjBehaviour : MonoBehaviour
{
    private void TargetOnHit(BuildDefine.SkillConfig skill_config, ObjFightResult result, BuildDefine.SkillFrameInfo frame_info, ObjBehaviour target, int change_hp, int action_id, int index)
    {
        // The flag starts true only when the frame names a hit effect and the attacker's aoi_type
        // is not 2; the checks below can only clear it.
        bool need_show_effect = string.IsNullOrEmpty(frame_info.hitEffect) == false && result.attacker.Data.aoi_type != 2;
        if (target != null)
        {
            // The target is woken whether or not any effect is shown.
            target.SetMonsterSleep(false);
        }
        // For the main role as target, the effect is kept only when the skill's is_lock is 1.
        if ((target != null) && target.IsMainRole && result.skillbase.is_lock != 1)
        {
            need_show_effect = false;
        }
        if ((target == null) || (target.Data.aoi_type == 2) || (target.Data.aoi_type == 11))
        {
            need_show_effect = false;
        }
        // IsMainRole is tested on this attacker, so effects only show for hits dealt by the main
        // role.
        if (!IsMainRole)
        {
            need_show_effect = false;
        }
        // Target is non-null here because a null target cleared the flag above.
        if (need_show_effect && BaseApp.config.show_fight_partical)
        {
            if (!frame_info.hitIsAttachToRole)
            {
                // A detached effect spawns at the target's world position; an attached one uses a
                // zero offset under the target's transform.
                BaseApp.simpleEffect.AddEffect(frame_info.hitEffect, target.Data.pos, 0, 2, null);
            }
            else
            {
                BaseApp.simpleEffect.AddEffect(frame_info.hitEffect, Vector3.zero, 0, 2, null, target.transform);
            }
        }
        // The hit reaction ignores the effect flag and config; the byte cast keeps only the low 8
        // bits of action_id.
        if (frame_info.showHitAnim && target != null)
        {
            target.OnHit(this, change_hp, (byte)action_id, frame_info.WoundType, result.skillbase, result.current_hit);
        }
    }

    public void ShowFightUI(long change_hp, int action_id, ObjBehaviour attacker)
    {
        if (!BaseApp.config.show_fight_text)
        {
            return;
        }
        // A loss without an attacker is dropped, but a gain without one is shown with
        // attacker_type 0.
        if ((attacker == null) && (change_hp < 0))
        {
            return;
        }

        byte attacker_type = 0;
        if (attacker != null)
        {
            attacker_type = attacker.Data.aoi_type;
        }

        // A zero change skips both the action remap and the try block.
        if (change_hp == 0)
        {
            PluginApp.fight_text_panel.ShowBeAttack(this, attacker_type, (int)change_hp, action_id);
            return;
        }

        // 错误保险
        try
        {
            // For example action_id 2 with change_hp -1 is shown as action 4; other -1 changes
            // keep their id.
            if ((action_id == 2) && (change_hp == -1))
            {
                action_id = 4;
            }
            PluginApp.fight_text_panel.ShowBeAttack(this, attacker_type, (int)change_hp, action_id);
        }
        catch (Exception ex)
        {
            // Panel failures are logged and not rethrown, so combat flow continues.
            Log.LogError("ShowBeAttack {0}", ex.Message);
        }
    }

    private void CheckHarmInfo(ObjFightResult result)
    {
        // has_harms_info makes this method run its work once per result.
        if (result.has_harms_info)
        {
            return;
        }

        switch (result.fight_type)
        {
            // 本地计算
            default:
                // Any fight_type other than by_server is computed locally and the result is handed
                // to the fight model.
                FightUtils.CaculateFight(result.fight_number_id, result.attacker, result.target, result.target_pos, result.skill_id, result.skill_level, result);
                PluginMM.fight.model.RecvFightResult(result);
                result.has_harms_info = true;
                break;

            // 服务器已经返回伤害数据结果
            case ObjResultType.by_server:
                // If the server data is not in the dictionary yet, the flag stays false so a later
                // call can retry.
                if (FillHarmInfo(result) == false)
                {
                    return;
                }
                result.has_harms_info = true;

                // Plays one hit effect per showHitAnim frame, up to current_hit; e.g. current_hit
                // 2 with such frames at positions 1, 3 and 4 plays frames 1 and 3.
                if (result.current_hit > 0)
                {
                    // 显示受击效果
                    int hit_left = result.current_hit;
                    foreach (var frame_info in result.skill_config.skill_phrase.partical_list)
                    {
                        if (hit_left <= 0)
                        {
                            break;
                        }
                        if (frame_info.showHitAnim)
                        {
                            PlayHitEffect(result.skill_config, result, frame_info, result.target);
                            hit_left--;
                        }
                    }
                }

                // 延迟检测免疫
                CheckIsMianyi(result);
                break;
        }
    }

    private bool FillHarmInfo(ObjFightResult result)
    {
        // Copies the stored server fields into result and removes the entry, so a second call with
        // the same fight_number_id returns false.
        if (m_fight_result_dict.ContainsKey(result.fight_number_id))
        {
            var r = m_fight_result_dict[result.fight_number_id];
            result.attacker_change_hp_info = r.attacker_change_hp_info;
            result.targets_infos = r.targets_infos;
            result.attacker_hp_now_hp = r.attacker_hp_now_hp;
            result.attacker_hp2_now_hp = r.attacker_hp2_now_hp;
            result.attacker_hp3_now_hp = r.attacker_hp3_now_hp;
            result.attacker_is_update_hp = r.attacker_is_update_hp;
            result.last_hit_time = r.last_hit_time;
            result.attacker_update_num = r.attacker_update_num;
            m_fight_result_dict.Remove(result.fight_number_id);
            return true;
        }
        return false;
    }

    private Vector3 CalPostionByAnimatCurve(Vector3 begin_postion, Vector3 direction, float distance, AnimationCurve shuipingcurve, long played_time)
    {
        Vector3 current_postion = begin_postion;
        // A zero direction returns begin_postion unchanged.
        if (direction != Vector3.zero)
        {
            // Vector3 is a struct, so normalizing does not change the caller's vector.
            direction.Normalize();

            float shuiping_duration = 0;
            float current_shuiping = 0;
            float total_shuiping = 0;
            // played_time is in milliseconds and curve time in seconds; the last key must exist to
            // bound it, e.g. 1500 ms with the last key at 1.0 clamps to 1.0.
            current_shuiping = (float)(played_time / 1000f);
            var keyframe = shuipingcurve[shuipingcurve.length - 1];
            shuiping_duration = keyframe.time;
            if (current_shuiping > shuiping_duration)
            {
                current_shuiping = shuiping_duration;
            }

            total_shuiping = shuipingcurve.Evaluate(current_shuiping);
            // The curve value is capped at distance, e.g. a value of 3 with distance 2 moves 2
            // units along direction.
            if (total_shuiping > distance)
            {
                total_shuiping = distance;
            }

            current_postion = begin_postion + (direction * total_shuiping);
        }
        return current_postion;
    }

    private void LogTestFightLog(ObjFightResult result)
    {
    }

    private void LogTestFightLog2()
    {
    }

    public void SetMonsterMobaPath(List<Vector2> path)
    {
        Assert.AssertTrue(Data.aoi_type == 5, null);
        // The list reference is stored, so later changes by the caller are shared.
        _moba_forward_path = path;
    }

    public void StartMobaFight()
    {
        // Queued as a Move command whose coroutine never ends by itself.
        SetNextCommand("StartMobaFight", CmdType.Move, _StartMobaFight());
    }

    private IEnumerator _StartMobaFight()
    {
        while (true)
        {
            yield return _Moba_GuojiaplayerAi();
        }
    }

    private IEnumerator _Moba_Attack_Tower(ObjBehaviour target)
    {
        // Waiting for the current command keeps the move below from being queued over it.
        yield return new WaitUntil(() => { return _cur_cmd == null; });

        if (target == null)
        {
            yield break;
        }

        // 站好位置
        _MoveToDistance(target.transform.position, 0, 20, true, false, true, WaitUntilCommon);

        // 等待移动完成进行攻击
        yield return new WaitUntil(() =>
        {
            // Checked every frame: once standing, arriving within 12 units ends the wait;
            // otherwise AttackTarget is set and a move to a random point 8 to 10 units from the
            // target is queued.
            if ((_cur_cmd == null) && IsCurrentState(ObjNowState.standing))
            {
                if (target == null || IsNearBy(this, target, 12))
                {
                    return true;
                }
                else
                {
                    // 强制攻击
                    Debug.Log("强制攻击:::::" + PluginMM.pinfo.AIInfo);
                    AttackTarget = target;
                    Vector3 pos = MyMath.GetRandomPos(target.transform.position, 8, 10);
                    SetNextCommand("MoveTo", CmdType.Move, _MoveTo(pos, 0.4f, false, true));
                    return false;
                }
            }

            return false;
        });

        // The target may be destroyed during the wait, which Unity reports as null.
        if (target == null)
        {
            yield break;
        }

        // 播放攻击动作
        JsonInfo.LinghunshenTarget targetData = PluginMM.attr.data.linghunshenTarget;

        string type = "PlayFightAction";
        // The target action is used only when linghunshenTarget exists and acName is not a single
        // space.
        if (targetData != null && " " != targetData.acName)
        {
            type = "PlayTargetFightAction";
        }

        // The fight command is named after the target's GameObject.
        SetNextCommand(target.gameObject.name, CmdType.Fight, _PlayAction(type, targetData, CmdType.Fight, true, false));
    }

    private float GetMobaFangshouHpPercent()
    {
        // Levels up to 60 give 0, 61 to 70 give 0.1, 71 to 80 give 0.3, 81 to 90 give 0.4 and
        // above 90 give 0.5; e.g. level 75 gives 0.3.
        float percent = 0.5f;
        int point = PluginMM.role.model.role.level;
        if (point <= 60)
        {
            percent = 0f;
        }
        else if (point <= 70)
        {
            percent = 0.1f;
        }
        else if (point <= 80)
        {
            percent = 0.3f;
        }
        else if (point <= 90)
        {
            percent = 0.4f;
        }
        return percent;
    }

    private IEnumerator _Moba_MoveToTower(ObjBehaviour tower)
    {
        while (true)
        {
            if (tower == null)
                yield break;
            // Picks a random point 4 to 10 units from the tower.
            _MoveToDistance(tower.transform.position, 4, 10);
            yield return new WaitUntil(() =>
            {
                // Standing within 15 units of the tower ends the wait; standing farther away
                // queues a move to a random point 8 to 10 units away.
                if (IsCurrentState(ObjNowState.standing))
                {
                    // 成功靠近塔，攻击塔
                    if (tower == null || IsNearBy(this, tower, 15))
                    {
                        return true;
                    }
                    else
                    {
                        // 强制靠近塔
                        Vector3 pos = MyMath.GetRandomPos(tower.transform.position, 8, 10);
                        SetNextCommand("MoveTo", CmdType.Move, _MoveTo(pos, 1));
                        return false;
                    }
                }
                return false;
            });

            // The loop stops once no enemy is within 10 units; otherwise it attacks and repeats.
            if (_Moba_MoveUpdate())
            {
                break;
            }
            // 正常
            yield return _Moba_Attack_Tower(tower);
        }
    }

    private bool _Moba_MoveUpdate()
    {
        if (_Moba_GetEnemy() == null)
        {
            return true;
        }
        return false;
    }

    private ObjBehaviour _Moba_GetEnemy()
    {
        ObjBehaviour attack_target = null;
        // A living AttackTarget within 10 units is kept; otherwise it is cleared and the nearest
        // enemy within 10 units is searched for.
        if ((AttackTarget == null) || AttackTarget.IsDead || (IsNearBy(AttackTarget, 10) == false))
        {
            AttackTarget = null;
            attack_target = PluginMM.obj.FindNearestEnemy(this, 10, false);
        }
        else
        {
            attack_target = AttackTarget;
        }
        return attack_target;
    }

    private IEnumerator _Moba_Monster_AI(entity.MonsterBase mbase)
    {
        ClampItemBase obj = new ClampItemBase();
        obj.eid = mbase.id;
        yield break;
    }

    // 国家玩家的AI: 有敌人就打, 没有就等
    private IEnumerator _Moba_GuojiaplayerAi()
    {
        ObjBehaviour enemy = _Moba_GetEnemy();
        if (enemy != null)
        {
            yield return _Moba_Attack_Tower(enemy);
        }
        else
        {
            yield return 500;
        }
    }

    // 移动结束时的检查
    private bool WaitUntilCommon()
    {
        // Movement checks pass only while the object is alive.
        return !IsDead;
    }

    // 走到离 target_pos min_distance..max_distance 的位置 (random_pos: 在环上随机取点)
    private void _MoveToDistance(Vector3 target_pos, float min_distance, float max_distance, bool random_pos = true, bool force = false, bool need_check = false, CheckHandler check = null)
    {
        // With random_pos false the exact target_pos is used; the check handler is passed only
        // when need_check is true.
        Vector3 pos = random_pos ? MyMath.GetRandomPos(target_pos, min_distance, max_distance) : target_pos;
        SetNextCommand("MoveToDistance", CmdType.Move, _MoveToPos(pos.x, pos.z, 0f, need_check ? check : null));
    }

    private IEnumerator _MoveTo(Vector3 pos, float error, bool force = false, bool need_check = false)
    {
        // Only the error tolerance is passed; no check handler runs for this move.
        yield return Task.Call(_MoveToPos(pos.x, pos.z, error, null));
    }

    // 对象现在的状态 (Data.now_state), 且没在移动
    private bool IsCurrentState(ObjNowState state)
    {
        // Both the stored state must match and the object must not be moving.
        return Data.now_state == (byte)state && !IsMoving;
    }

    private bool IsNearBy(ObjBehaviour a, ObjBehaviour b, float distance)
    {
        // Either object being null counts as not near.
        return a != null && b != null && a.IsNearBy(b, distance);
    }

    // 播放攻击动作: PlayTargetFightAction 播目标配置的动作
    private IEnumerator _PlayAction(string type, JsonInfo.LinghunshenTarget target_data, CmdType cmd_type, bool need_wait, bool loop)
    {
        // The animation name is sent only for PlayTargetFightAction; otherwise Notice receives
        // null.
        string anim = (type == "PlayTargetFightAction" && target_data != null) ? target_data.acName : null;
        Notice(ObjNotice.OnPlaySkillStart, anim);
        if (need_wait)
        {
            yield return 1000; // value not fixed by the code
        }
    }
}
