/*
 * Applies and removes timed buffers on a game object. RecvAddBuffer filters incoming buffers: it
 * drops ones already expired, unknown, resisted or repeated, and sends some to other handling. The
 * rest are either queued in _to_add_buf with a delay or applied at once by DoAddBuffer.
 * DoAddBuffer records the expiry in _buffer_map, updates _buffer_attrib, attaches visual effects
 * and may change appearance. DoRemoveBuffer reverses those steps, and ClearBuff removes either
 * every buffer or only those flagged for removal on death. _buffer_map (buffer id to expiry ms)
 * and the scratch list _tmp_remove_buf_id are shared by all these methods.
 */
using System;
using System.Collections.Generic;
using entity;
using UnityEngine;
using Object = UnityEngine.Object;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

public partial class ObjBehaviour : MonoBehaviour {

    public void RecvAddBuffer(int buf_id, long expire, int delay = 0, bool is_init = false)
    {
        long game_time_now = TimeUtils.GetGameTimeMs();
        if (game_time_now > expire)
        {
            //收到了迟来的buffer，不处理
            return;
        }
        if (!DB.BufferBaseMap.HasKey(buf_id))
        {
            Log.LogError("buffer id不存在 \"{0}\" !!!", buf_id);
            return;
        }
        var buf = DB.BufferBaseMap[buf_id];
        // Only one buffer with effect 362 is kept: the first one found in _buffer_map is removed
        // before the new one is considered, even if the new one is later rejected.
        if (buf.effect_id == 362)
        {
            //头顶旗帜buffer，不管下标，如果有一样的，需要替换掉
            var replace_buf_id = 0;
            foreach (var kv in _buffer_map)
            {
                if (DB.BufferBaseMap[kv.Key].effect_id == 362)
                {
                    replace_buf_id = kv.Key;
                    break;
                }
            }
            if (replace_buf_id > 0)
            {
                RecvDelBuffer(replace_buf_id);
            }
        }
        // Random.Range with ints excludes the upper bound, so the roll is 1..99. With
        // vertigo_dikang 0.3 the threshold is 30, so about 30 of 99 rolls discard the buffer.
        if (_is_local_ai && buf.effect_id == 303 && BufferAttrib.vertigo_dikang > 0)
        {
            var won_dikang = Random.Range(1, 100);
            if (won_dikang <= BufferAttrib.vertigo_dikang * 100)
            {
                return;
            }
        }
        // The same id with the same expiry is a resend and is ignored. A different expiry goes on
        // and refreshes the stored expiry.
        if (_buffer_map.ContainsKey(buf.id) && expire == _buffer_map[buf.id])
        {
            return;
        }
        // For the main role, effect 349 goes to SuiteBianshen instead of _buffer_map, and is
        // dropped while _play_suite is set.
        if (IsMainRole && buf.effect_id == 349)
        {
            if (!_play_suite)
            {
                SuiteBianshen(buf_id, expire);
            }
            return;
        }
        // This overrides any delay the caller passed, but only for non-player, non-robot objects
        // not driven by local AI, and not during init.
        if (!_is_local_ai && buf.effect_id == 307 && !is_init && !ObjUtils.IsPlayerOrRobot(Data.aoi_type))
        {
            delay = 1500;
        }

        // Both times are shifted by the delay: now 8000, expire 10000, delay 1500 gives add_time
        // 9500 and expire 11500.
        if (delay > 0)
        {
            var to_add = new ToAddBuffer();
            to_add.buf_id = buf_id;
            to_add.expire = expire + delay;
            to_add.add_time = TimeUtils.GetGameTimeMs() + delay;
            _to_add_buf.Add(to_add);
            return;
        }

        DoAddBuffer(buf_id, expire);
    }

    public void RecvDelBuffer(int buf_id)
    {
        
        DoRemoveBuffer(buf_id);
    }

    private void DoAddBuffer(int buff_id, long expire)
	{
        Assert.AssertTrue(ObjUtils.IsFighter(Data.aoi_type), "非战斗角色不能放技能：aoi_type=" + Data.aoi_type + "buf" + buff_id);
		var buf = DB.BufferBaseMap[buff_id];
        // Monsters ignore buffers whose level is below the monster's buffer_level.
        if (Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER)
        {
            var mon = DB.MonsterBaseMap[Data.base_id];
            if (buf.level < mon.buffer_level)
            {
                if (Application.isEditor)
                {
                    Log.LogInfo("buffer {0}({1}) level too low for {2}", buf.title, buf.id, mon.nick);
                }
                return;
            }
        }
        if (BufferAttrib.IsTouchDie && (buf.effect_id == 322 || buf.effect_id == 130))
        {
            return;
        }
        // Checked before the map is overwritten, so a refresh of an existing buffer does not show
        // the fight text again.
        bool has_buf = _buffer_map.ContainsKey(buff_id);
		_buffer_map[buff_id] = expire;
		_buffer_attrib.OnAddBuffer(buf, this);

		// The four listed resource ids are attached even when attack effects are hidden. The
		// offset scales the original height by the buffer's height factor.
		if (buf.attach_res_id != 0 && SceneEffect.IsNeedShowAttackEffect(this, _scene_behavior))
		{
            AddAttachment(string.Format("body/e_{0}/e_{0}", buf.attach_res_id), buf.attach_res_id.ToString(), new Vector3(0, _ori_height * buf.height, 0), 1, false);
		}
        else if (buf.attach_res_id == 34040613 || buf.attach_res_id == 34040614
            || buf.attach_res_id == 34040615 || buf.attach_res_id == 34040616)
        {
            AddAttachment(string.Format("body/e_{0}/e_{0}", buf.attach_res_id), buf.attach_res_id.ToString(), new Vector3(0, _ori_height * buf.height, 0), 1, false);
        }

        // A transform resource from _buffer_attrib replaces the appearance only when it differs,
        // so OnChangeAppearData is not called repeatedly.
        if (_buffer_attrib.BianshenResID > 0 && _data.appear.res_id != _buffer_attrib.BianshenResID)
        {
            _data.appear.res_id = _buffer_attrib.BianshenResID;
            OnChangeAppearData();
        }

        if (!has_buf)
        {
            PluginApp.fight_text_panel.ShowBuff(this, buf);
        }

        if (buf.model_times != 0)
        {
            _buff_change_has_model_times = true;
        }

        // Only effect 323 continues: it resets movement speed and removes every 322 or 130 buffer.
        if (buf.effect_id != 323)
        {
            return;
        }
        _motion.ResetSpeed();
        if (FightPet != null)
        {
            FightPet._motion.ResetSpeed();
        }
        if (_buffer_map.Count > 0)
        {
            // Ids are gathered first because DoRemoveBuffer changes _buffer_map, which would break
            // the running enumeration.
            foreach (var kv in _buffer_map)
            {
                var other_buf = DB.BufferBaseMap[kv.Key];
                if (other_buf.effect_id == 322 || other_buf.effect_id == 130)
                {
                    _tmp_remove_buf_id.Add(kv.Key);
                }
            }
            foreach (var buf_id in _tmp_remove_buf_id)
            {
                DoRemoveBuffer(buf_id);
            }
            _tmp_remove_buf_id.Clear();
        }
	}

    private void DoRemoveBuffer(int buff_id)
	{
        // Unknown ids return early, so removing twice or removing a never-added buffer does
        // nothing.
        if (!_buffer_map.ContainsKey(buff_id))
        {
            return;
        }
        _buffer_map.Remove(buff_id);
		var buf = DB.BufferBaseMap[buff_id];
		_buffer_attrib.OnRemoveBuffer(buf, this);
        if (buf.attach_res_id != 0)
        {
            RemoveAttachment(string.Format("body/e_{0}/e_{0}", buf.attach_res_id));
        }
        if (buf.model_times != 0)
        {
            _buff_change_has_model_times = true;
        }
    }

    public void ClearAllBuffer()
	{
        ClearBuff(true);
    }

    private void ClearBuff(bool clear_all)
    {
        _tmp_remove_buf_id.Clear();
        // A full clear goes through DoRemoveBuffer for each id so attributes and attachments are
        // undone, then resets BuffModelTimes to 1.
        if (clear_all)
        {
            if (_buffer_map.Count > 0)
            {
                foreach (var kv in _buffer_map)
                {
                    _tmp_remove_buf_id.Add(kv.Key);
                }
                foreach (var buf_id in _tmp_remove_buf_id)
                {
                    DoRemoveBuffer(buf_id);
                }
                _tmp_remove_buf_id.Clear();
                _buffer_map.Clear();
            }
            BuffModelTimes = 1;
            return;
        }

        // Otherwise only buffers with is_dead_del == 1 are removed; the list is created only when
        // one is found.
        List<int> remove_list = null;
        foreach (var kv in _buffer_map)
        {
            var buf = DB.BufferBaseMap[kv.Key];
            if (buf.is_dead_del == 1)
            {
                if (remove_list == null)
                {
                    remove_list = new List<int>();
                }
                remove_list.Add(kv.Key);
            }
        }
        if (remove_list != null)
        {
            foreach (var buf_id in remove_list)
            {
                DoRemoveBuffer(buf_id);
            }
        }
        UpdateBuffModelTimes();
    }
}
