/*
 * Runs an object's buffs, stun, stop commands, hit-point refill, fight attribute setup and
 * fixed-damage handling. Each tick UpdateBuff applies queued buffs whose start time has come,
 * drops expired ones, recomputes the body-size multiplier when flagged, and lets the buff
 * attribute block update for locally simulated objects. Stun and stop requests go through the main
 * task: a stun interrupts it with a two-second coroutine that clears the flag, and stops queue an
 * idle command through SetNextCommand. Many paths act only when _is_local_ai or _is_client is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using entity;


//物体表现脚本

public partial class ObjBehaviour : MonoBehaviour
{
    #region buff

    //刷新buuf
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void UpdateBuff()
    {
        if (IsDead)
            return;

        // One timestamp is read per tick so that every add and expiry check below compares against
        // the same instant.
        long cur_time = TimeUtils.GetGameTimeMs();

        //添加
        if (_to_add_buf.Count > 0)
        {
            // Due entries are gathered into _tmp_check_buf_list and removed after the loop,
            // because removing from _to_add_buf while enumerating it would throw.
            foreach (var v in _to_add_buf)
            {
                // The check is inclusive, so a buff whose add_time equals the current time is
                // applied on this tick.
                if (v.add_time <= cur_time)
                {
                    DoAddBuffer(v.buf_id, v.expire);
                    _tmp_check_buf_list.Add(v);
                }
            }

            //检查添加的属性
            if (_tmp_check_buf_list.Count > 0)
            {
                foreach (var v in _tmp_check_buf_list)
                {
                    _to_add_buf.Remove(v);
                }
                _tmp_check_buf_list.Clear();
            }
        }

        //失效
        if (_buffer_map.Count > 0)
        {
            // Values in _buffer_map are expiry times; the comparison is strict, so a buff expiring
            // exactly at cur_time survives one more tick.
            foreach (var kv in _buffer_map)
            {
                if (kv.Value < cur_time)
                {
                    _tmp_remove_buf_id.Add(kv.Key);
                }
            }

            // Ids are removed in a second pass for the same reason as above: DoRemoveBuffer cannot
            // change _buffer_map while it is being enumerated.
            if (_tmp_remove_buf_id.Count > 0)
            {
                foreach (var v in _tmp_remove_buf_id)
                {
                    DoRemoveBuffer(v);
                }
                _tmp_remove_buf_id.Clear();
            }
        }

        if (_buff_change_has_model_times)
            UpdateBuffModelTimes();

        // Only locally simulated objects that still hold at least one buff run the attribute
        // update.
        if (!_is_local_ai || _buffer_map.Count <= 0)
            return;

        _buffer_attrib.Update(this);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void UpdateBuffModelTimes()
    {
        // Takes the largest positive model_times among active buffs; with buffs of 1.5 and 2.0 the
        // result is 2.0, and with none it stays 0, which the setter turns into 1.
        float model_times = 0f;
        foreach (var kv in _buffer_map)
        {
            entity.BufferBase buffer_base = DB.BufferBaseMap[kv.Key];
            if (buffer_base.model_times != 0 && buffer_base.model_times > model_times)
                model_times = buffer_base.model_times;
        }
        BuffModelTimes = model_times;
    }

    private float BuffModelTimes
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _buff_model_times; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set 
        {
            // Zero or negative means no scaling, so 1 is stored; an unchanged value returns early
            // so UpdateBodySize runs only on a real change.
            if (value <= 0)
                value = 1;
            if (_buff_model_times == value)
                return;
            _buff_model_times = value;
            UpdateBodySize();
        }
    }

    //是否免疫buff
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool IsMianyiBuffer(int buff_id)
    {
        bool ret = false;
        // Objects other than players or robots never report immunity.
        if (ObjUtils.IsPlayerOrRobot(_data.aoi_type))
            ret = _buffer_attrib.IsMianyiBuffer(buff_id);
        return ret;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ShowMianyiEffect(int delay_time)
    {
        // The task is created once and reused, so a later call restarts the same task.
        if (_mianyi_effect_task == null)
            _mianyi_effect_task = AddTask(true);
        _mianyi_effect_task.Start(ShowMianyiText(delay_time));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private IEnumerator ShowMianyiText(int delay_time)
    {
        yield return new WaitForSeconds(delay_time);
    }

    public bool IsVertigo
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _buffer_attrib.is_vertigo; }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SetVertigo()
    {
        // A stun cancels an active whirlwind state first, and for the main role also stops its
        // looping attack sound.
        if (InXuanFengzhan())
        {
            ClearXuanFengZhan();
            if (IsMainRole)
                StopAttackSound(23002);
        }

        // Objects not simulated locally keep the flag but get no timer here, so their stun stays
        // until SetVertigo(false) is called.
        if (!_is_local_ai)
            return;

        Interrupt(_main_task, VertigoInterrupt());
    }

    // 眩晕的开始/结束
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SetVertigo(bool is_vertigo)
    {
        // Passing false only clears the flag; it does not resume the main task.
        _buffer_attrib.is_vertigo = is_vertigo;
        if (is_vertigo)
            SetVertigo();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private IEnumerator VertigoInterrupt()
    {
        // The stun always lasts two seconds from the interrupt, whatever buff caused it.
        yield return new WaitForSeconds(2);

        SetVertigo(false);
    }

    #endregion

    #region 命令

    //设置阻塞与否
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SetStop(bool stop)
    {
        // Only takes effect on the client; true routes to StopForever, false just returns to idle.
        if(!_is_client)
            return;
        if(!stop)
        {
            StartIdle();
            return;
        }
        StopForever();
    }

    //阻塞
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Stop()
    {
        //已经死亡的对象不再进行静止
        if (IsDead)
        {
            Log.LogWarning (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (428750));
            return;
        }

        // Queued as an Idle command, so it waits its turn in the command flow rather than cutting
        // the current action off directly.
        SetNextCommand(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (428780), CmdType.Idle, _Stop(false));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private IEnumerator _Stop(bool forever)
    {
        _main_task.Stop();

        // With forever set, the wait of 999999 seconds (about 11.6 days) keeps this idle command
        // occupying the main task, so no other command runs until it is replaced.
        StartIdle();

        //永久阻塞
        if (forever)
        yield return new WaitForSeconds(999999f);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void StopNow()
    {
        // Unlike Stop, this acts at once without the dead check or command queue, halting both the
        // main task and movement.
        _main_task.Stop();

        StopMoveNow();
    }

    //强制彻底阻塞
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void StopForever()
    {
        //已经死亡的对象不再进行静止
        if (IsDead)
        {
            Log.LogWarning(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(428750));
            return;
        }

        SetNextCommand(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(428780), CmdType.Idle, _Stop(true));
    }

    #endregion

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void FullHp()
    {
        // Players and robots also refill the two pet-related hit-point values; other objects set
        // those to 0.
        if (ObjUtils.IsPlayerOrRobot(Data.aoi_type))
        {
            RoleAppearData data = _data.appear as RoleAppearData;
            _data.SetObjectHp(data.max_hp, data.max_hp_pet_in, data.max_hp_pet_out);
        }
        else
        {
            _data.SetObjectHp((_data.appear as FighterAppearData).max_hp, 0, 0);
        }
        // The notice and the effect follow the data change so listeners read the refilled values.
        Notice(ObjNotice.ChangeXXp);
        SceneEffect.ShowFullHp(this.gameObject);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool HasUseBianshenSkill()
    {
        return GetSkillTimeInfo().HasUseBianshenSkill();
    }

    //初始化战斗属性
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InitFight()
    {
		// The hit-point UI is built for every object, before the local AI check that ends setup
		// for remote objects.
		_ui_hp_manager = new UIHPManager();
		_ui_hp_manager.Init(this);

        //只有本地AI才会修改属性
        if (!_is_local_ai)
            return;

        if (IsMainRole)
        {
            // The main role returns here, so it skips the scene's ModifyFightAttrib step.
            Data.fight_attrib = FightAttribFunc.CreateFightAttrib(PluginMM.role.model.role);
            return;
        }

        if (Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER)
        {
			Data.fight_attrib = FightAttribFunc.CreateFightAttrib(DB.MonsterBaseMap[Data.base_id]);
        }
        else if (Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PET)
        {
            // A pet's attributes are derived from its master's, so the master must exist and be
            // initialized first; when it is missing an error is logged and the pet's attributes
            // are left as they were.
            ObjBehaviour master = PluginMM.obj.GetObject(Data.master_aoi_id, false);
            if (master == null)
            {
                Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (428794), Data.master_aoi_id);
            }
            else
            {
                entity.BeastBase data = DB.BeastBaseMap[Data.base_id];
                Data.fight_attrib = FightAttribFunc.CreateFightAttrib(data, master.Data.fight_attrib);
            }
        }

        // Monsters, pets and any other local object type reach this scene adjustment, even when no
        // attributes were assigned above.
        _scene_behavior.ModifyFightAttrib(this);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void RecvFixHarm(ObjBehaviour attacker, byte hp_index, long change_hp, long now_hp, int action_id, SkillBase skill_base = null)
    {
        if (_is_local_ai)
            RefreshPetRune();

        SetDataHp(hp_index, now_hp);
        ChangeUIHp(hp_index, change_hp, 0);

        OnHit(attacker, change_hp, action_id, 0, skill_base, 0);

        // Death happens only when the first hit-point index reaches zero; for example hp_index 2
        // dropping to 0 does not kill the object.
        if (now_hp != 0 || hp_index != 1)
            return;

        DieTime = TimeUtils.GetGameTimeMs();
        PluginMM.obj.SetObjDie(this, TimeUtils.GetGameTimeMs(), attacker);
    }
}
