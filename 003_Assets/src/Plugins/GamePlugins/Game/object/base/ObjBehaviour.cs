/*
 * Part of the ObjBehaviour component: small private record types for tasks, commands, actions and
 * pending buffs, coroutine helpers, and static command handlers. The coroutines yield an int as a
 * wait in milliseconds, or null to resume on the next frame, to whatever task runner drives them.
 * The handlers each take the target object as their only argument.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class ObjBehaviour : MonoBehaviour
{
    private class TaskData
    {
        public bool             cant_interrupt;
        public ActionInfo       act_info;
    }
    private class CmdInfo
    {
        public string               name;
        public CmdType              type;
        public System.Collections.IEnumerator func;
    }
    private enum ActionBit
    {
        BACKGROUND, // 后台 (不占主命令)
    }
    private class ActionInfo
    {
        public ActionType   type;
        public ObjBehaviour obj;
        public Vector3      pos;
        public ActionBit    bit;
        public Action<ObjBehaviour> cmd;
        public ActionInfo()
        {
        }
        public ActionInfo(ActionBit bit, Action<ObjBehaviour> cmd)
        {
            this.bit = bit;
            this.cmd = cmd;
        }
        public override string ToString()
        {
            return string.Format("Action:{0}, {1}, {2}", type, obj, pos);
        }
    }
    private class ToAddBuffer
    {
        public int      buf_id;
        public long     expire;
        public long     add_time;
    }

    private IEnumerator<object> CheckEnterMaskAfterbillLoaded(System.Collections.IEnumerator e)
    {
        // Registers TryToEnterMaskMode through Task.SetLeave before handing the wrapped enumerator
        // to Task.Call, so the callback is in place before the nested routine starts.
        Task.SetLeave(this.TryToEnterMaskMode);
        Trace("set in water in CheckEnterMask");
        yield return Task.Call(e);
    }
    private IEnumerator<object> InitRandommanActCool(float sec)
    {
        // Converts seconds to a whole-millisecond wait, truncating: for example 1.5 s yields 1500
        // and 0.0004 s yields 0.
        yield return (int)(sec * 1000);
    }

    private IEnumerator<object> ApplyEffParticalOnDie(bool start_move, int partical_id)
    {
        // Never ends by itself and plays the effect twice per 500 ms cycle (220 + 240 + 40). It
        // stops only when its runner drops it. Each play rechecks Data.appear, so hiding particles
        // takes effect mid-loop.
        while (true)
        {
            yield return 220;
            if (Data.appear != null && !Data.appear.hide_partical)
                SceneEffect.PlayPosEffect(partical_id.ToString(), Data.pos);
            yield return 240;
            if (Data.appear != null && !Data.appear.hide_partical)
                SceneEffect.PlayPosEffect(partical_id.ToString(), Data.pos);
            yield return 40;
        }
    }

    private IEnumerator<object> MonsterMoveChangeState(ObjBehaviour player, ObjMoveData data)
    {
        SetBlock();
        _motion.StartMoveByServer(data);
        _motion.SpeedRate = 1;
        while (IsMoving)
        {
            var cur_cmd = PeekSimulateCmd();
            if (cur_cmd != null)
            {
                // A queued Move command ends this coroutine at once. Any other queued command
                // raises the speed to 1.1, so the current move finishes sooner. The rate is not
                // reset on exit.
                if (cur_cmd.type == CmdType.Move)
                    yield break;
                _motion.SpeedRate = 1.1f;
            }
            yield return null;
        }
    }

    private IEnumerator<object> CorrectAngle(Vector3 dir, float deg1, float speed)
    {
        Vector3 forward = transform.forward;
        float deg0 = MathUtils.XZ2Degree(forward.x, forward.z);
        // The turn time in seconds is the absolute angle difference divided by speed in degrees
        // per second; for example 90° at 180 gives 0.5 s. A zero difference exits early, which
        // also avoids dividing by zero below.
        float total = Mathf.Abs(MathUtils.DiffDegree(deg0, deg1)) / speed;
        if (total == 0)
            yield break;
        float start_time = Time.time;
        float pct;
        float orient;
        while (true)
        {
            pct = (Time.time - start_time) / total;
            // pct can pass 1 on the last frame, but Mathf.LerpAngle clamps it, so the final frame
            // lands exactly on deg1.
            orient = Mathf.LerpAngle(deg0, deg1, pct);
            transform.eulerAngles = new Vector3(0, orient, 0);
            if (pct >= 1)
                break;
            yield return null;
        }
    }

    private IEnumerator<object> ChangeHeightRelToSelf(float height0, float height1)
    {
        // Height changes at a fixed 8 units per second; for example, moving from 0 to 4 takes 0.5
        // s.
        int speed = 8;
        float total_time, start_time;
        total_time = Math.Abs(height1 - height0) / speed;
        if (total_time == 0)
            yield break;
        start_time = Time.time;
        float pct;
        float height;
        Vector3 pos;
        while (true)
        {
            pct = Mathf.Clamp01((Time.time - start_time) / total_time);
            height = Mathf.Lerp(height0, height1, pct);
            // The position is re-read from _data every frame, so x and z changes made elsewhere
            // are kept and only y is driven.
            pos = _data.pos;
            pos.y = height;
            _data.pos = pos;
            transform.position = pos;
            Notice(ObjNotice.ChangePos);
            if (pct >= 1)
                break;
            yield return null;
        }
    }

    // 名牌加载后的检查离开时: 尝试进入遮罩(水中)模式; 树里没有遮罩模式的状态, 只留下记录
    private void TryToEnterMaskMode()
    {
        Trace("try to enter mask mode");
    }

    // 原地待机: 停下当前的命令
    private static void _do_cmd_idle(ObjBehaviour obj)
    {
        obj.StopNow();
    }

    // 战斗中的对方: 显示头顶信息
    private static void _do_cmd_appear(ObjBehaviour obj)
    {
        if (obj != null)
        {
            obj.CheckTmpShowHeadInfo();
        }
    }

    // 被主角打到的对象; 树里没有更多的处理, 只留下记录
    private static void _do_cmd_destroy(ObjBehaviour obj)
    {
        if (obj != null)
        {
            obj.Trace("cmd destroy");
        }
    }
}
